/*
 * Scrolls one column of symbol items downward, moving the lowest item back to the top as it goes.
 * After stopReel names a symbol, FixedUpdate slows the column and snaps that symbol into place,
 * and startAdjust can then shift the column by whole slots. Each stage reports machine*10 + reel
 * to the scene object named GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Reel : MonoBehaviour {
	const float ITEM_HEIGHT = 80;
	const float ITEM_TIME = 0.03f;
	private bool isSpinning = false;
	private bool isAdjusting = false;
	private float speed;
	private int _machine;
	private int _index;
	private int _stop;
	private int _adjust;
	/// <summary>
	/// Ordered bottom to top; the item at index 2 is the one checked against the stop symbol.
	/// </summary>
	public ArrayList items;

	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// items[m] starts at y = (m-1)*80 holding symbol (shift-1+m) mod length. For example, with 10
	/// symbols and shift 0, items[0] shows symbol 9 at -80.
	/// </summary>
	public void initReel(int machine, int column, int[] reel, int shift=0)
	{
		_machine = machine;
		_index = column;
		_adjust = 0;
		items = new ArrayList ();
		for (int k = shift-1; k < reel.Length+shift-1; k++)
		{
			int l = (k+reel.Length)%reel.Length;
			string desc = (reel [l] == 6) ? "_" + (_machine+1) : string.Empty;
			GameObject item = new GameObject (name + "_" + l);
			item.AddComponent<Item> ().SetIndex(l);
			item.GetComponent<Item> ().SetType (reel [l], _machine+1);
			item.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/item_" + reel [l] + desc);
			item.GetComponent<Image> ().SetNativeSize ();
			item.transform.SetParent (transform, false);
			item.transform.localPosition = new Vector3 (0, ((k - shift + 1 + reel.Length) % reel.Length - 1) * ITEM_HEIGHT, 0);
			items.Add (item);
		}
		isSpinning = false;
		isAdjusting = false;
	}

	public void spinReel(float delay)
	{
		_stop = -1;
		StartCoroutine (startReel (delay));
	}

	public void stopReel(float delay, int index)
	{
		StartCoroutine (breakReel (delay, index));
	}

	IEnumerator startReel(float delay)
	{
		yield return new WaitForSeconds (delay);
		stopEffect ();
		isSpinning = true;
		// Negative speed makes MoveTowards push items away from their targets, giving a brief
		// upward kick of about 0.11 s while acceleration brings the speed to zero.
		speed = -600;
	}

	IEnumerator breakReel(float delay, int index)
	{
		yield return new WaitForSeconds (delay);
		_stop = index; 
		// gap counts the slots left to scroll. The report packs gap*100 + machine*10 + reel, so
		// gap 5 on machine 1, reel 2 sends 512.
		int gap = (_stop-((GameObject)items[2]).GetComponent<Item>().GetIndex()+items.Count)%items.Count;
		GameObject.Find("GameObject").SendMessage("onReelBroke", gap*100 + (_machine) * 10 + _index);
	}

	/// <summary>
	/// Once settled, items[i] rests at (i+_adjust-2)*80, so the chosen item is the one at y =
	/// adjust*80.
	/// </summary>
	public void runEffect(int adjust = 0)
	{
		if (isSpinning || isAdjusting)
			return;
		((GameObject)items [2 - _adjust + adjust]).GetComponent<Item> ().runEffect ();	// setIndex 한 다음에 call
	}

	public void stopEffect(int adjust = 0)
	{
		((GameObject)items [2 - _adjust + adjust]).GetComponent<Item> ().stopEffect ();	// setIndex 한 다음에 call
	}

	public void startAdjust(int adjust)
	{
		if (isSpinning)
			return;
		_adjust = adjust;
		isAdjusting = true;
	}

	// Update is called once per frame
	void FixedUpdate ()
	{
		float deltaTime = Time.deltaTime;
		// move all items
		if (isSpinning) {
			// Each recycle brings the next symbol into items[2]. With stop 7 and items[2] showing
			// 4, gap runs 3 (full speed), then 2 and 1 (slowing toward 160), then 0 (snap); with
			// no stop, gap equals the item count.
			int gap = (_stop < 0)? items.Count : (_stop-((GameObject)items[2]).GetComponent<Item>().GetIndex()+items.Count)%items.Count;
			if (gap == 1 || gap == 2) {	// stopping phase
				speed = Mathf.MoveTowards(speed, 160f, 2666.6667f*2 * deltaTime);

				// move items
				for (int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject)items [i];
					Vector3 target = new Vector3 (item.transform.localPosition.x, (i - 3) * ITEM_HEIGHT);
					item.transform.localPosition = Vector3.MoveTowards (item.transform.localPosition, target, deltaTime * speed);
				}
			} 
			else if (gap == 0) {
				for (int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject)items [i];
					// The stop symbol, now items[2], lands exactly at y = 0.
					item.transform.localPosition = new Vector3 (item.transform.localPosition.x, (i - 2) * ITEM_HEIGHT);
				}
				isSpinning = false;
				_stop = -1;
				_adjust = 0;
				GameObject.Find("GameObject").SendMessage("onReelStopped", _machine * 10 + _index);
			} else {	// spinning phase
				speed = Mathf.MoveTowards (speed, 2666.6667f, 2666.6667f*2 * deltaTime);

				// move items
				for (int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject)items [i];
					Vector3 target = new Vector3 (item.transform.localPosition.x, (i - 3) * ITEM_HEIGHT);
					item.transform.localPosition = Vector3.MoveTowards (item.transform.localPosition, target, deltaTime * speed);
				}
			}
			
			if (gap == 0)// check the endpoint
				return;
			GameObject item1 = (GameObject)items [0];
			GameObject item2 = (GameObject)items [items.Count - 1];
			
			// if item1 passes the endpoint, append item1 to the end of items
			if (item1.transform.localPosition.y <= -ITEM_HEIGHT*3)
			{
				items.Remove (item1);
				items.Add (item1);
				// move item1 under item2
				item1.transform.localPosition = new Vector3 (item1.transform.localPosition.x, item2.transform.localPosition.y + ITEM_HEIGHT);
			}
		} 
		else if (isAdjusting) {
			for (int i = 0; i < items.Count; i++) {
				GameObject item = (GameObject)items [i];
				Vector3 target = new Vector3 (item.transform.localPosition.x, (i + _adjust - 2) * ITEM_HEIGHT);
				// Moves one slot per 0.3 s. MoveTowards lands exactly on its target, which is what
				// lets the equality test below end the adjustment.
				item.transform.localPosition = Vector3.MoveTowards (item.transform.localPosition, target, deltaTime * ITEM_HEIGHT / 0.3f);
			}
			if (((GameObject)items[0]).transform.localPosition.y == (_adjust-2)*ITEM_HEIGHT)
			{
				isAdjusting = false;
				GameObject.Find("GameObject").SendMessage("onReelAdjusted", _machine * 10 + _index);
			}
		}
	}
}
