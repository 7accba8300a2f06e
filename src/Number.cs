/*
 * Shows a thousands-grouped number that climbs toward a target one step at a time and plays a
 * sound on each step. When it reaches the target it sends onNumberAnimationEnded to the scene
 * object named GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Number : MonoBehaviour {
	private long _number;
	private long _current;
	private int timer = 0;
	private AudioClip soundClip;
	private AudioSource soundSource;

	// Use this for initialization
	void Start () {
	
	}

	public void SetAudio(AudioSource source, AudioClip clip)
	{
		soundSource = source;
		soundClip = clip;
	}

	public void SetNumberWithAnimation(long number)
	{
		_number = number;
		// Decreases are shown at once with no animation; only increases count up.
		if (_number < _current)
		{
			_current = _number;
			GetComponent<Text>().text = string.Format("{0:#,###0}", _current);
		}
	}

	public void SetNumber(long number)
	{
		_current = number;
		_number = number;
		GetComponent<Text>().text = string.Format("{0:#,###0}", _current);
	}

	// Update is called once per frame
	void FixedUpdate () {
	
		timer = (timer+1)%20;
		if (timer > 0)
			return;

		if (_number > _current)
		{
			// Steps shrink with the remaining gap and each is smaller than it, so the count never
			// overshoots: 12000 behind moves by 4321, while 51 behind moves by 3.
			if (_number-_current > 10000)
				_current += 4321;
			else if (_number-_current > 1000)
				_current += 321;
			else if (_number-_current > 100)
				_current += 31;
			else if (_number-_current > 50)
				_current += 3;
			else
				++_current;
			GetComponent<Text>().text = string.Format("{0:#,###0}", _current);
			if (soundSource && soundClip)
				soundSource.PlayOneShot(soundClip, 0.5f);
			if (_number == _current)
				GameObject.Find("GameObject").SendMessage("onNumberAnimationEnded");
		}
	}
}
