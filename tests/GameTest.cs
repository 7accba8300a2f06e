/*
 * Runs the game as the start joins it, on saved data of its own in a fresh folder, and reads
 * Game's private state where a test needs to compare with what it drew.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	private readonly string dataPath = Directory.CreateTempSubdirectory("game-test").FullName;
	protected Game game;

	protected GameTest()
	{
		Application.persistentDataPath = dataPath;
		// A Play Games account of its own: nothing reported or unlocked yet.
		typeof(PlayGamesPlatform).GetProperty("Instance").SetValue(null, null);
		com.fenvonix.utilities.UnityNotification.scheduled.Clear();
	}

	/// <summary>A launch of the app: a new scene, the ads service not yet initialised, Awake and
	/// Start.</summary>
	protected void Open(string androidGameId = Scene.AndroidGameId)
	{
		Engine.Clear();
		typeof(Advertisement).GetProperty("isInitialized").SetValue(null, false);
		game = Scene.Build(androidGameId);
	}

	public virtual void Dispose()
	{
		Engine.Clear();
		Directory.Delete(dataPath, true);
	}

	protected T Get<T>(string field)
	{
		return (T)typeof(Game).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
	}

	protected object Call(string method, params object[] args)
	{
		return typeof(Game).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, args);
	}

	protected string TextOf(string field)
	{
		return Get<GameObject>(field).GetComponent<Text>().text;
	}

	protected bool OnScreen(string line)
	{
		return Scene.ScreenLines().Contains(line);
	}

	protected void Click(string name)
	{
		Assert.Equal("clicked " + name, Scene.Click(name));
	}

	/// <summary>Runs frames until the spin, and the count-up of its win, is over.</summary>
	protected void FinishSpin()
	{
		for (int i = 0; i < 60 && Get<bool>("isSpinning"); i++) Engine.Run(0.5f);
		Assert.False(Get<bool>("isSpinning"));
	}

	/// <summary>What the action printed.</summary>
	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
