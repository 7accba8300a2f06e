/*
 * The start, the spin and its paytable, the bet buttons, the paytable view and what a restart
 * brings back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SpinTests : GameTest
{
	private List<string> ReelLines()
	{
		// Each reel item on screen is listed as Reel_machine_reel_index followed by its sprite in
		// brackets.
		return Scene.ScreenLines().Where(l => l.StartsWith("Reel_")).ToList();
	}

	[Fact]
	public void StartShowsSixMachinesAtTheirSavedPositionsAndTheCounters()
	{
		Open();

		// No save yet: every machine stands at 2|10|6, the evidence symbol on each reel.
		List<string> reels = ReelLines();
		// Six machines of three reels each make 18 lines.
		Assert.Equal(18, reels.Count);
		for (int m = 0; m < 6; m++)
		{
			// Each machine draws its own sprite set, so symbol 6 on machine m is item_6_(m+1).
			Assert.Contains("Reel_" + m + "_0_2 [item_6_" + (m + 1) + "]", reels);
			Assert.Contains("Reel_" + m + "_1_10 [item_6_" + (m + 1) + "]", reels);
			Assert.Contains("Reel_" + m + "_2_6 [item_6_" + (m + 1) + "]", reels);
		}
		Assert.Equal("1,000", TextOf("creditNumber"));
		Assert.Equal("3", TextOf("betNumber"));
		Assert.Equal("0", TextOf("winNumber"));
		Assert.True(Social.localUser.authenticated);
		Assert.True(Advertisement.isInitialized);
		Assert.Equal(1, SecurityPlayerPrefs.GetInt("OpenCount", 0));
	}

	[Fact]
	public void SpinStopsTheReelsOnTheDrawnSymbolsAndCountsTheWinUp()
	{
		Open();
		UnityEngine.Random.InitState(1);
		Click("bt_spin");
		// 18 credits go at the click, at the start bet of 3: 1,000 - 18 = 982.
		Assert.Equal("982", TextOf("creditNumber"));
		// The win is known at the click, before any reel stops.
		int win = Get<int>("win");
		Assert.True(win > 0);

		FinishSpin();
		int[][] drawn = Get<int[][]>("reel_index");
		for (int m = 0; m < 6; m++)
		{
			for (int c = 0; c < 3; c++)
			{
				// The item at index 2 is the one on the line, and y 0 means it has come to rest
				// there.
				GameObject middle = (GameObject)GameObject.Find("Reel_" + m + "_" + c).GetComponent<Reel>().items[2];
				Assert.Equal(drawn[m][c], middle.GetComponent<Item>().GetIndex());
				Assert.Equal(0f, middle.transform.localPosition.y);
				Assert.Contains(middle.name + " [", string.Join("\n", ReelLines()));
			}
		}
		// The format adds thousands separators, so for example 1250 shows as "1,250".
		Assert.Equal(string.Format("{0:#,###0}", 982 + win), TextOf("creditNumber"));
		Assert.Equal(string.Format("{0:#,###0}", win), TextOf("winNumber"));
		Assert.Equal(982 + win, SecurityPlayerPrefs.GetInt("Credit", 0));
		Assert.Equal(1, SecurityPlayerPrefs.GetInt("SpinCount", 0));
	}

	[Fact]
	public void AWinLightsItsLineAndMachineAndShowsItsTitleForAWhile()
	{
		Open();
		UnityEngine.Random.InitState(59);
		Click("bt_spin");
		// At most 600 frames of 1/60 s, ten seconds, waiting for the line effect to start.
		for (int i = 0; i < 600 && !Get<bool>("isRunLineEffect"); i++) Engine.Frame(1f / 60);
		Engine.Run(0.3f);

		// Machine 5 has a triple 7 on its line.
		Assert.True(OnScreen("effect [machine_cover_on]"));
		Assert.True(OnScreen("effect [item_2_on]"));
		Assert.True(OnScreen("[txt_triple]"));
		// 2.5 s later both the highlight and the title are gone.
		Engine.Run(2.5f);
		Assert.False(OnScreen("effect [machine_cover_on]"));
		Assert.False(OnScreen("[txt_triple]"));
	}

	/// <summary>
	/// The columns are the three middle symbols, the bet, the win, the win type and the evidences
	/// counted. Symbol 1 is wild, so for example one wild in a triple 7 at bet 2 pays 480, or 80 x
	/// 2 x 3.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 1, 1, 1000, 1, 0)]    // the wild symbol's jackpot, by bet
	[InlineData(1, 1, 1, 2, 2500, 1, 0)]
	[InlineData(1, 1, 1, 3, 5000, 1, 0)]
	[InlineData(2, 2, 2, 1, 80, 2, 0)]      // triple 7
	[InlineData(2, 1, 2, 2, 480, 2, 0)]     // each wild triples the pay
	[InlineData(3, 3, 3, 1, 40, 3, 0)]      // triple 3bar
	[InlineData(4, 1, 4, 1, 75, 4, 0)]      // triple 2bar
	[InlineData(5, 5, 5, 3, 30, 5, 0)]      // triple 1bar
	[InlineData(3, 4, 5, 1, 5, 7, 0)]       // any bar
	[InlineData(6, 6, 6, 1, 10, 6, 3)]      // three evidences
	[InlineData(6, 1, 6, 1, 30, 6, 2)]
	[InlineData(6, 0, 6, 2, 10, 8, 2)]      // two evidences
	[InlineData(0, 6, 3, 1, 2, 9, 1)]       // one evidence
	[InlineData(2, 3, 4, 3, 0, 100, 0)]     // no win
	public void PaytablePaysTheMiddleLine(int p0, int p1, int p2, int bet, int win, int winType, int evidences)
	{
		Open();
		int[][] line = { new[] { 0, p0, 0 }, new[] { 0, p1, 0 }, new[] { 0, p2, 0 } };
		// The array is kept so that the win type getWin writes into args[2][0] can be read after
		// the call.
		object[] args = { line, new int[1][], new int[1], 1, bet };
		Assert.Equal(win, Call("getWin", args));
		Assert.Equal(winType, ((int[])args[2])[0]);
		// getWin also sets the evidences field.
		Assert.Equal(evidences, Get<int>("evidences"));
	}

	[Fact]
	public void IdenticalMachinesMultiplyTheirWins()
	{
		Open();
		UnityEngine.Random.InitState(29);
		Click("bt_spin");

		List<int[]> identicals = Get<List<int[]>>("identicals");
		// One identical pair only: machines 2 and 4.
		Assert.Equal(new[] { 2, 4 }, identicals.Single());
		int[][][] items = Get<int[][][]>("reel_item");
		int[] machineWin = Get<int[]>("machine_win");
		Assert.Equal(machineWin.Sum(), Get<int>("win"));
		foreach (int m in identicals.Single())
		{
			// Each machine's win on its own, at bet 3, which its pair doubles.
			int single = (int)Call("getWin", new object[] { items[m], new int[1][], new int[1], 1, 3 });
			Assert.Equal(single * 2, machineWin[m]);
		}
	}

	[Fact]
	public void TooFewCreditsOpensTheFreeCreditsViewInsteadOfASpin()
	{
		// 17 credits is fewer than the 18 a spin at bet 3 takes.
		SecurityPlayerPrefs.SetInt("Credit", 17);
		Open();
		// The view does not open by itself at the start.
		Assert.False(OnScreen("[popup_freecredits]"));

		Click("bt_spin");
		Assert.True(OnScreen("[popup_freecredits]"));
		Assert.False(Get<bool>("isSpinning"));
		Assert.Equal("17", TextOf("creditNumber"));
	}

	[Fact]
	public void BetOneCyclesAndBetMaxBetsThreeAndSpins()
	{
		Open();
		List<string> bets = new List<string>();
		for (int i = 0; i < 4; i++)
		{
			Click("bt_betone");
			bets.Add(TextOf("betNumber"));
		}
		// Bet One goes from 3 up to 1, 2, 3 and wraps back to 1.
		Assert.Equal(new[] { "1", "2", "3", "1" }, bets);

		Click("bt_betmax");
		Assert.Equal("3", TextOf("betNumber"));
		Assert.True(Get<bool>("isSpinning"));
		// Bet Max spins at once and takes the same 18 as a spin at bet 3.
		Assert.Equal("982", TextOf("creditNumber"));
	}

	[Fact]
	public void UpDownShowsAndHidesThePaytable()
	{
		Open();
		Click("UpDown");
		Assert.True(OnScreen("[paytable]"));
		Assert.True(OnScreen("UpDown [bt_up]"));

		Click("UpDown");
		Assert.False(OnScreen("[paytable]"));
		Assert.True(OnScreen("UpDown [bt_down]"));
	}

	[Fact]
	public void ARestartBringsBackCreditsBetAndReels()
	{
		Open();
		// From the starting 3, one press sets the bet to 1, which the restart must bring back.
		Click("bt_betone");
		Click("bt_spin");
		FinishSpin();
		string credits = TextOf("creditNumber");
		List<string> reels = ReelLines();

		Open();
		Assert.Equal(credits, TextOf("creditNumber"));
		Assert.Equal("1", TextOf("betNumber"));
		// The same reel items, in the same order, as before the restart.
		Assert.Equal(reels, ReelLines());
		// Two opens counted.
		Assert.Equal(2, SecurityPlayerPrefs.GetInt("OpenCount", 0));
	}
}
