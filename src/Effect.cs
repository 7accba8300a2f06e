/*
 * Lays a lit sprite over a whole machine and pulses its opacity, as Item does for one symbol, then
 * destroys it by itself after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect : MonoBehaviour {
	const float duration = 2.0f;

	private float timerEffect = 0;
	private GameObject cover;

	public void runEffect (string sprite)
	{
		// Restarting destroys any running cover first, so overlays never stack.
		if (cover)
			Destroy (cover);
		cover = new GameObject ("effect");
		cover.AddComponent<Image> ().sprite = Resources.Load<Sprite> (sprite);
		cover.GetComponent<Image> ().SetNativeSize ();
		cover.transform.SetParent (transform, false);
		timerEffect = 0;
	}

	// Update is called once per frame
	void Update () {
		if (!cover)
			return;
		if (timerEffect > duration) {
			Destroy (cover);
			cover = null;
			return;
		}
		timerEffect += Time.deltaTime;

		// Alpha ping-pongs 0→1→0 every half second.
		float alpha = Mathf.PingPong (timerEffect / 0.25f, 1);
		cover.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}
}
