/*
 * Local notifications on pause and resume, and the review dialog, through the notification
 * plug-in's stand-in.
 */
using System;
using System.Linq;
using com.fenvonix.utilities;
using UnityEngine;
using Xunit;

public class DeviceTests : GameTest
{
	[Fact]
	public void PauseSchedulesRewardsRemindersAndHolidaysStillAhead()
	{
		// With the hourly time a minute in the past, notification 2 lands 59 to 60 minutes from
		// now.
		SecurityPlayerPrefs.SetString("hourly", DateTime.UtcNow.AddMinutes(-1).ToString());
		Open();
		Engine.Pause(true);

		// Exactly these ids. Id 1 is not among them here, unlike after the plain open in the next
		// test.
		int[] ids = { 2, 3, 4, 5, 6, 7, 8, 101, 102, 103, 104, 105, 106, 107 };
		Assert.Equal(ids, UnityNotification.scheduled.Keys.OrderBy(id => id));
		Assert.InRange(UnityNotification.scheduled[2].Key, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(60));
		Assert.InRange(UnityNotification.scheduled[3].Key, DateTime.Now.AddDays(3).AddSeconds(-1), DateTime.Now.AddDays(3));
		foreach (int id in ids.Where(id => id > 100))
		{
			// Every holiday, ids above 100, falls between today and a year and a day ahead.
			Assert.InRange(UnityNotification.scheduled[id].Key, DateTime.Today, DateTime.Today.AddYears(1).AddDays(1));
		}
		// New Year's day has passed this year, so it comes next year.
		if (DateTime.Now.DayOfYear > 1) Assert.Equal(DateTime.Now.Year + 1, UnityNotification.scheduled[101].Key.Year);

		// A second pause replaces, by id, what the first scheduled.
		Assert.Contains("Notification 3 at ", Printed(() => Engine.Pause(true)));
		Assert.Equal(ids, UnityNotification.scheduled.Keys.OrderBy(id => id));
	}

	[Fact]
	public void ResumeCancelsTheRewardNotifications()
	{
		Open();
		Engine.Pause(true);
		Assert.Contains(1, UnityNotification.scheduled.Keys);

		// Resume removes ids 1 and 2, but id 3 stays scheduled.
		Assert.Contains("Notification 1 cancelled", Printed(() => Engine.Pause(false)));
		Assert.DoesNotContain(1, UnityNotification.scheduled.Keys);
		Assert.DoesNotContain(2, UnityNotification.scheduled.Keys);
		Assert.Contains(3, UnityNotification.scheduled.Keys);
	}

	/// <summary>A winning spin past the thirtieth that brings the dialog.</summary>
	private void SpinToDialog()
	{
		SecurityPlayerPrefs.SetInt("SpinCount", 31);
		SecurityPlayerPrefs.SetInt("Credit", 1000);
		Open();
		// Seeded after Open, so whatever Open draws does not change the spin's draws.
		UnityEngine.Random.InitState(104);
		Click("bt_spin");
		FinishSpin();
	}

	[Fact]
	public void ReviewOpensTheStoreAndTheDialogNeverComesAgain()
	{
		SpinToDialog();
		// The "Later" label stands for the dialog being on screen.
		Assert.True(OnScreen("\"Later\""));
		Assert.Contains("OpenURL: market://details?id=com.fenvonix.crimescene", Printed(() => Click("Review")));
		Engine.Frame(0);
		Assert.False(OnScreen("\"Later\""));

		// The data folder lasts for the whole test, so what Review saved survives the reopen even
		// though SpinCount is set again.
		SpinToDialog();
		Assert.False(OnScreen("\"Later\""));
	}

	[Fact]
	public void LaterOnlyClosesTheDialog()
	{
		SpinToDialog();
		Assert.DoesNotContain("OpenURL", Printed(() => Click("Later")));
		Engine.Frame(0);
		Assert.False(OnScreen("\"Later\""));

		SpinToDialog();
		// After Later, the next spin that qualifies brings the dialog again.
		Assert.True(OnScreen("\"Later\""));
	}
}
