/*
 * Makes a button blink: while running, its image swaps between its own sprite and another one at a
 * steady pace. Pausing puts its own sprite back.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour {
	const float interval = 0.5f;

	private Sprite ownSprite;
	private Sprite blinkSprite;
	private bool isBlinking = false;
	private float timer = 0;

	public void startBlink (string sprite)
	{
		ownSprite = GetComponent<Image> ().sprite;
		blinkSprite = Resources.Load<Sprite> (sprite);
		timer = 0;
		isBlinking = true;
	}

	public void pauseBlink ()
	{
		if (!isBlinking)
			return;
		isBlinking = false;
		GetComponent<Image> ().sprite = ownSprite;
	}

	public void resumeBlink ()
	{
		isBlinking = true;
	}

	// Update is called once per frame
	void Update () {
		if (!isBlinking)
			return;
		timer += Time.deltaTime;
		if (timer < interval)
			return;
		timer -= interval;
		Image image = GetComponent<Image> ();
		image.sprite = (image.sprite == blinkSprite) ? ownSprite : blinkSprite;
	}
}
