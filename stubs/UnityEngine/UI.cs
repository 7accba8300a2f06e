/*
 * Stand-in for Unity's UI system (UnityEngine.UI and UnityEngine.Events): images, texts, buttons and
 * masks that hold what they would draw. Nothing is drawn; the start reads them to tell what is on
 * screen and to click buttons.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}

	public class CanvasRenderer
	{
		public Color color { get; private set; } = Color.white;

		public void SetColor(Color color)
		{
			this.color = color;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }

		/// <summary>Sizes the rect to the sprite's.</summary>
		public void SetNativeSize()
		{
			if (sprite == null) return;
			rectTransform.offsetMin = new Vector2(-sprite.rect.width / 2, -sprite.rect.height / 2);
			rectTransform.offsetMax = new Vector2(sprite.rect.width / 2, sprite.rect.height / 2);
		}
	}

	public class Text : Graphic
	{
		public Font font { get; set; }
		public string text { get; set; }
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
	}

	public class Outline : MonoBehaviour
	{
		public Color effectColor { get; set; }
	}

	/// <summary>Its children show only inside its rect.</summary>
	public class RectMask2D : MonoBehaviour
	{
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
	}

	public class Selectable : MonoBehaviour
	{
		public enum Transition
		{
			None,
			SpriteSwap
		}

		public Image image { get; set; }
		public bool interactable { get; set; } = true;
		public Transition transition { get; set; }
		public SpriteState spriteState { get; set; }
	}

	public class Button : Selectable
	{
		public UnityEvent onClick { get; } = new UnityEvent();
	}
}
