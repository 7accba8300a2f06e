/*
 * The start: does the engine's part and no more. It builds the scene the game expects, runs Awake
 * and Start, then runs frames in real time and reads commands from standard input, one a line:
 * click NAME, wait SECONDS, screen, pause, resume, quit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>The Unity Ads game id that the scene's inspector gives Game.</summary>
	public const string AndroidGameId = "1000000";

	/// <summary>A canvas holding the four views, drawn in this order, and "GameObject" carrying
	/// Game and GoogleMobileAdsScript, with Game's inspector fields filled; then Awake and
	/// Start.</summary>
	public static Game Build(string androidGameId = AndroidGameId)
	{
		GameObject canvas = new GameObject("Canvas");
		foreach (string view in new[] { "GameView", "FreeView", "InfoView", "BannerView" })
		{
			new GameObject(view).transform.SetParent(canvas.transform, false);
		}
		GameObject main = new GameObject("GameObject");
		main.SetActive(false);
		Game game = main.AddComponent<Game>();
		game.buttonSound = Resources.Load<AudioClip>("Sounds/button");
		game.stopSound = Resources.Load<AudioClip>("Sounds/stop");
		game.winSound = Resources.Load<AudioClip>("Sounds/win");
		game.loseSound = Resources.Load<AudioClip>("Sounds/lose");
		game.adjustSound = Resources.Load<AudioClip>("Sounds/adjust");
		game.creditSound = Resources.Load<AudioClip>("Sounds/credit");
		game.reelSound = new[] { Resources.Load<AudioClip>("Sounds/reel_1"), Resources.Load<AudioClip>("Sounds/reel_2") };
		typeof(Game).GetField("androidGameId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, androidGameId);
		main.AddComponent<GoogleMobileAdsScript>();
		main.SetActive(true);
		Engine.Frame(0);
		return game;
	}

	/// <summary>Active objects inside the screen, in drawing order; a child of a RectMask2D only
	/// inside the mask's rect.</summary>
	public static List<GameObject> OnScreen()
	{
		List<GameObject> shown = new List<GameObject>();
		Rect screen = new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
		foreach (GameObject root in Engine.roots) Walk(root.transform, screen, shown);
		return shown;
	}

	private static void Walk(Transform t, Rect clip, List<GameObject> shown)
	{
		if (!t.gameObject.activeSelf) return;
		if (clip.Contains(t.position) && t.lossyScale.x != 0 && t.lossyScale.y != 0) shown.Add(t.gameObject);
		if (t.GetComponent<RectMask2D>() != null)
		{
			Rect own = ((RectTransform)t).rect;
			Vector3 p = t.position;
			Vector3 s = t.lossyScale;
			float xMin = Math.Max(clip.x, p.x + own.x * s.x), yMin = Math.Max(clip.y, p.y + own.y * s.y);
			float xMax = Math.Min(clip.x + clip.width, p.x + (own.x + own.width) * s.x);
			float yMax = Math.Min(clip.y + clip.height, p.y + (own.y + own.height) * s.y);
			clip = new Rect(xMin, yMin, Math.Max(0, xMax - xMin), Math.Max(0, yMax - yMin));
		}
		for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), clip, shown);
	}

	/// <summary>What is on screen: the sprite of each shown image, behind its object's name
	/// where it has one, and each shown text in quotes.</summary>
	public static List<string> ScreenLines()
	{
		List<string> lines = new List<string>();
		foreach (GameObject obj in OnScreen())
		{
			string name = obj.name == "New Game Object" ? string.Empty : obj.name + " ";
			Image image = obj.GetComponent<Image>();
			if (image != null && image.enabled && image.sprite != null)
			{
				// A sprite made from a downloaded texture has no name: its size stands for it.
				Sprite sprite = image.sprite;
				lines.Add(name + "[" + (string.IsNullOrEmpty(sprite.name) ? sprite.rect.width + "x" + sprite.rect.height : sprite.name) + "]");
			}
			Text text = obj.GetComponent<Text>();
			if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) lines.Add("\"" + text.text + "\"");
		}
		return lines;
	}

	/// <summary>Clicks the topmost shown button whose object name, sprite name (a blinking
	/// button's own one too) or label is name, and tells what happened.</summary>
	public static string Click(string name)
	{
		Button button = OnScreen().Select(o => o.GetComponent<Button>()).LastOrDefault(b => b != null && b.isActiveAndEnabled && Names(b).Contains(name));
		if (button == null) return "no button " + name + " on screen";
		if (!button.interactable) return name + " is not interactable";
		button.onClick.Invoke();
		return "clicked " + name;
	}

	private static List<string> Names(Button button)
	{
		List<string> names = new List<string> { button.name };
		Image image = button.GetComponent<Image>();
		if (image != null && image.sprite != null) names.Add(image.sprite.name);
		// A blinking button answers to its own sprite too, whichever one it shows.
		Blink blink = button.GetComponent<Blink>();
		if (blink != null) names.Add(((Sprite)typeof(Blink).GetField("ownSprite", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(blink)).name);
		for (int i = 0; i < button.transform.childCount; i++)
		{
			Text label = button.transform.GetChild(i).GetComponent<Text>();
			if (label != null) names.Add(label.text);
		}
		return names;
	}

	public static void Main()
	{
		Build();
		BlockingCollection<string> input = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) input.Add(line);
			input.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		Stopwatch clock = Stopwatch.StartNew();
		// The first command comes after the app's first second, as a person's would.
		double last = 0, waitUntil = 1;
		while (true)
		{
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame((float)(now - last));
			last = now;
			string command;
			if (now >= waitUntil && input.TryTake(out command))
			{
				if (!Run(command.Trim(), now, ref waitUntil)) return;
			}
			else if (now >= waitUntil && input.IsCompleted) return;
			Thread.Sleep(1000 / 60);
		}
	}

	private static bool Run(string command, double now, ref double waitUntil)
	{
		if (command.Length == 0) return true;
		Console.WriteLine("> " + command);
		string[] words = command.Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "click":
				Console.WriteLine(Click(argument));
				break;
			case "wait":
				double seconds;
				if (double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) waitUntil = now + seconds;
				else Console.WriteLine("wait takes a number of seconds");
				break;
			case "screen":
				foreach (string line in ScreenLines()) Console.WriteLine("  " + line);
				break;
			case "pause":
				Engine.Pause(true);
				break;
			case "resume":
				Engine.Pause(false);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + command + " (click NAME, wait SECONDS, screen, pause, resume, quit)");
				break;
		}
		return true;
	}
}
