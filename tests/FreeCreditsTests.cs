/*
 * The free-credits popup, the hourly, daily and video rewards with their countdowns, and the
 * blinking free button.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class FreeCreditsTests : GameTest
{
	private string FreeButtonSprite()
	{
		// The free button's sprite name. A blink swaps it between bt_free and bt_free_fire.
		return Get<GameObject>("freeCredit").GetComponent<Image>().sprite.name;
	}

	[Fact]
	public void FreeCreditsShowsTheCreditsWithAnInterstitialAndCloses()
	{
		Open();
		Engine.Run(0.6f);
		// With no saved times, the button shows its fire sprite after 0.6 s of frames.
		Assert.Equal("bt_free_fire", FreeButtonSprite());
		Assert.Contains("interstitial ad ran", Printed(() => Click("bt_free")));
		Assert.True(OnScreen("[popup_freecredits]"));
		// The 1,000 credits of a fresh start.
		Assert.Equal("1,000", TextOf("creditNumber_free"));

		Click("bt_close");
		Assert.False(OnScreen("[popup_freecredits]"));
	}

	[Fact]
	public void AFinishedVideoAddsItsCreditsThenCountsDown()
	{
		Open();
		Click("bt_free");
		Assert.Contains("ran to the end", Printed(() => Click("RewardAds")));

		// The video adds 250: 1,000 + 250 = 1,250, in both labels and in the saved Credit.
		Assert.Equal("1,250", TextOf("creditNumber"));
		Assert.Equal("1,250", TextOf("creditNumber_free"));
		Assert.Equal(1250, SecurityPlayerPrefs.GetInt("Credit", 0));
		// Scene.Click is called bare here: it returns this message for a button that cannot be
		// clicked, which Click would fail on.
		Assert.Equal("RewardAds is not interactable", Scene.Click("RewardAds"));
		// A five-minute wait, seen a second in.
		Assert.True(OnScreen("\"Next ad in 04:59\""));
	}

	[Theory]
	[InlineData(ShowResult.Skipped)]
	[InlineData(ShowResult.Failed)]
	public void AVideoNotFinishedAddsNothing(ShowResult result)
	{
		Open();
		Click("bt_free");
		// Calls the private handler as the ad would when it ends skipped or failed.
		Call("HandleShowResult", result);
		Assert.Equal("1,000", TextOf("creditNumber"));
		Assert.True(OnScreen("\"WATCH AD & GET 250\""));
	}

	[Fact]
	public void HourlyAndDailyPayWhenReadyAndKeepTheirCountdownsOverARestart()
	{
		Open();
		Click("bt_free");
		Assert.Equal("HourlyObject is not interactable", Scene.Click("HourlyObject"));
		Assert.Equal("DailyObject is not interactable", Scene.Click("DailyObject"));

		// Times a minute in the past, in UTC, make both rewards ready at the next open.
		SecurityPlayerPrefs.SetString("hourly", DateTime.UtcNow.AddMinutes(-1).ToString());
		SecurityPlayerPrefs.SetString("daily", DateTime.UtcNow.AddMinutes(-1).ToString());
		Open();
		Click("bt_free");
		Click("HourlyObject");
		// The hourly reward gives 500 (1,000 to 1,500) and the daily 1,000 (1,500 to 2,500).
		Assert.Equal("1,500", TextOf("creditNumber"));
		Click("DailyObject");
		Assert.Equal("2,500", TextOf("creditNumber_free"));
		// Four- and 24-hour waits. Matching only the leading 5 of the seconds allows a few seconds
		// to pass.
		Assert.StartsWith("03:59:5", Get<Text>("hourlyText").text);
		Assert.StartsWith("23:59:5", Get<Text>("dailyText").text);

		Open();
		Click("bt_free");
		Assert.Equal("2,500", TextOf("creditNumber_free"));
		// After a restart, neither reward can be taken again before its time.
		Assert.Equal("HourlyObject is not interactable", Scene.Click("HourlyObject"));
		Assert.Equal("DailyObject is not interactable", Scene.Click("DailyObject"));
		Assert.StartsWith("03:59:5", Get<Text>("hourlyText").text);
	}

	[Fact]
	public void ACountdownThatRunsOutMakesItsButtonReadyAndTheFreeButtonBlink()
	{
		SecurityPlayerPrefs.SetString("ad", DateTime.UtcNow.AddSeconds(2).ToString());
		Open();
		Click("bt_free");
		Assert.Equal("RewardAds is not interactable", Scene.Click("RewardAds"));
		Engine.Run(1);
		// No blinking while the video is not ready.
		Assert.Equal("bt_free", FreeButtonSprite());

		// The countdown goes by the clock and not by game time, so the test sleeps 3.1 s past the
		// 2 s wait.
		Thread.Sleep(3100);
		HashSet<string> sprites = new HashSet<string>();
		// Twelve runs of 0.1 s, 1.2 s in all, long enough to see both blink sprites.
		for (int i = 0; i < 12; i++)
		{
			Engine.Run(0.1f);
			sprites.Add(FreeButtonSprite());
		}
		Assert.True(OnScreen("\"WATCH AD & GET 250\""));
		Click("RewardAds");
		Assert.Equal(new HashSet<string> { "bt_free", "bt_free_fire" }, sprites);

		// The one ready reward is taken: the button stops blinking.
		Engine.Run(1);
		Assert.Equal("bt_free", FreeButtonSprite());
	}

	[Fact]
	public void WithoutAGameIdAdsDoNotStartAndTheVideoDoesNothing()
	{
		// An empty game id makes the ads service fail to start, and the game prints so.
		Assert.Contains("Failed to initialize Unity Ads", Printed(() => Open(string.Empty)));
		Click("bt_free");
		Assert.DoesNotContain("ran to the end", Printed(() => Click("RewardAds")));
		Assert.Equal("1,000", TextOf("creditNumber"));
		Assert.False(Advertisement.isInitialized);
	}
}
