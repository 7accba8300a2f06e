/*
 * Scores and achievements under the GPGames ids, the settings view and the leaderboard button.
 */
using UnityEngine;
using Xunit;

public class PlayGamesTests : GameTest
{
	private string Spin(int seed)
	{
		// Seeded right before the click, so the same seed always draws the same spin.
		UnityEngine.Random.InitState(seed);
		return Printed(() =>
		{
			Click("bt_spin");
			FinishSpin();
		});
	}

	[Fact]
	public void AWinningSpinReportsTheTotalWinsAndUnlocksItsTriple()
	{
		Open();
		// Seed 59 puts a triple 7 on machine 5, which wins 720.
		Assert.Contains("ReporotScore: Success", Spin(59));
		Assert.Equal(720, SecurityPlayerPrefs.GetInt("WinAll", 0));

		Click("bt_setting");
		// The newline means the triple 7 id ends the unlocked line, so no other id follows it.
		Assert.Contains("unlocked: " + GPGames.achievement_triple_7 + "\n", Printed(() => Click("Achievements")));
		Assert.Contains("leaderboard " + GPGames.leaderboard_total_wins + ": 720", Printed(() => Click("Leaderboard")));
	}

	[Fact]
	public void IdenticalMachinesUnlockTheirAchievement()
	{
		Open();
		// Seed 29 makes machines 2 and 4 identical.
		Spin(29);
		Click("bt_setting");
		Assert.Contains(GPGames.achievement_twins, Printed(() => Click("Achievements")));
	}

	[Fact]
	public void ALosingSpinReportsNothing()
	{
		Open();
		Assert.DoesNotContain("ReporotScore", Spin(4));
		Assert.Equal(0, SecurityPlayerPrefs.GetInt("WinAll", 0));
		// Before any win the leaderboard holds no score.
		Assert.Contains("no score", Printed(() => Click("bt_leader")));
		Click("bt_setting");
		Assert.Contains("unlocked: none", Printed(() => Click("Achievements")));
	}

	[Fact]
	public void TheSettingsViewOpensTheReviewAndCloses()
	{
		// Sign-in finishes during Open.
		Assert.Contains("HandleAuthenticated: True", Printed(() => Open()));
		// The interstitial runs before the settings view.
		Assert.Contains("interstitial ad ran", Printed(() => Click("bt_setting")));
		Assert.True(OnScreen("[popup_empty]"));
		Assert.Contains("OpenURL: market://details?id=com.fenvonix.crimescene", Printed(() => Click("Write Review")));

		Click("bt_close");
		Assert.False(OnScreen("[popup_empty]"));
		// The leaderboard button still works once the view has closed.
		Assert.Contains("leaderboard " + GPGames.leaderboard_total_wins, Printed(() => Click("bt_leader")));
	}
}
