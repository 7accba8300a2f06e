/*
 * Draws one reel symbol and, on request, lays a lit copy of its sprite over it. The symbol's scale
 * and the copy's opacity pulse for half a second, then the copy is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour {
	const float normalScale = 1;

	private int index;
	private int type;
	private int _machine;
	private float timerEffect = 0;
	private bool isRunningEffect = false;
	private GameObject cover;

	public void SetIndex(int i)
	{
		index = i;
	}

	public void SetType(int i, int machine=0)
	{
		this.type = i;
		_machine = machine;
	}

	public int GetIndex ()
	{
		return index;
	}

	public void runEffect ()
	{
		// Restarting destroys any running cover first, so overlays never stack.
		if (isRunningEffect || !cover)
			stopEffect ();
		cover = new GameObject ("effect");
		// Only type 6 sprites carry the machine number in their file name.
		string desc = (type == 6) ? "_" + _machine : string.Empty;
		cover.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/item_" + type + desc + "_on");
		cover.GetComponent<Image> ().SetNativeSize ();
		cover.transform.SetParent (transform, false);
		timerEffect = 0;
		isRunningEffect = true;
	}

	public void stopEffect ()
	{
		if (!isRunningEffect)
			return;
		Destroy (cover);
		cover = null;
		transform.localScale = Vector3.one * normalScale;
		timerEffect = 0;
		isRunningEffect = false;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!isRunningEffect)
			return;
		if (timerEffect > 0.5f) {
			stopEffect ();
			return;
		}
		timerEffect += Time.deltaTime;

		const float zoomSpeed = 0.25f;
		const float zoomAmount = 0.05f;
		// t/0.25 ping-pongs 0→1→0 over 0.5 s. At t = 0.25 the scale peaks at 1.05 and alpha at
		// 0.5, and by t = 0.5 they are back to 1 and 0.
		float scale = normalScale + Mathf.PingPong (timerEffect / zoomSpeed, 1) * zoomAmount;
		transform.localScale = Vector3.one * scale;

		float alpha = Mathf.PingPong (timerEffect / zoomSpeed, 1) * 0.5f;
		cover.GetComponent<Image>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}
}
