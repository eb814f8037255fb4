// The rules that play rests on: branches and limits, related cases grouped.
using System;
using StandIn;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test builds its game through Play's Duel, Cup or Start, and several build a second one part
/// way through, which clears all state from the first. The engine and the scene statics are shared,
/// so the assembly turns off parallel test runs.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Reads PlayerTwo from the same object that Play.Cpu reads OpponentMovement from. The tests
	/// read P2 in duels and Cpu in the cup.
	/// </summary>
	static PlayerTwo P2 { get { return R.opponentOBJ.GetComponent<PlayerTwo>(); } }

	[Fact]
	public void JoysticksReadOnlyTheirRegionAndClampToTheirRadius()
	{
		Cup();
		// (300, 900) lies outside the cup joystick's region, so the touch moves nothing.
		Engine.Touch(1, 300, 900);
		Engine.Frame();
		Assert.Equal(0f, P1.h);
		// The offset (30, 40) has length 50, and the expected axes are 30/50 = 0.6 and 40/50 =
		// 0.8.
		Engine.Touch(1, OriginX + 30, OriginY + 40);
		Engine.Frame();
		Assert.Equal(0.6f, P1.h, 3);
		Assert.Equal(0.8f, P1.v, 3);

		Duel();
		// In a duel the cup's origin is no longer inside player one's region. A touch there, and
		// one at x = 700, both leave both sticks at zero.
		Engine.Touch(1, OriginX + 100, OriginY);
		Engine.Touch(2, 700, OriginY);
		Engine.Frame();
		Assert.Equal(0f, P1.h);
		Assert.Equal(0f, P2.h);
		// This spot is 100 pixels right of the duel origin (192, 896.4), and h clamps to exactly
		// 1.
		Engine.Touch(1, 0.1f * 1920 + 100, 0.83f * 1080);
		Engine.Frame();
		Assert.Equal(1f, P1.h, 3);
	}

	[Fact]
	public void EachPlayerChargesOnlyFromItsKickZone()
	{
		Duel();
		BallAt(R.playerOBJ.transform.position + new Vector3(0.4f, -0.25f, 0));
		Assert.True(Until(() => TheBall.transform.parent == R.playerOBJ.transform, 5));
		Assert.False(R.KickBar.activeSelf);
		// (1800, 200) is player one's kick zone in a duel. The charge reads 30 after three frames.
		Engine.Touch(3, 1800, 200);
		Engine.Frames(3);
		Assert.Equal(30f, P1.spyrioGreitis);
		// The second finger at (300, 200) is outside player one's kick zone. Over the next three
		// frames the charge rises only to 33.
		Engine.Touch(4, 300, 200);
		Engine.Frames(3);
		Assert.Equal(33f, P1.spyrioGreitis);
		Engine.Lift(3);
		Engine.Lift(4);
		Engine.Frames(30);

		// Mirrors player one's +0.4 x offset so the ball lands in the opponent's reach.
		BallAt(R.opponentOBJ.transform.position + new Vector3(-0.4f, -0.25f, 0));
		Assert.True(Until(() => TheBall.transform.parent == R.opponentOBJ.transform, 5));
		Engine.Touch(5, 1800, 900);
		Engine.Frames(40);
		// After 40 frames the charge shows 60, and the arrow scale shows 450.
		Assert.Equal(60f, P2.spyrioGreitis);
		Assert.Equal(450f, R.rodykle2OBJ.transform.localScale.x);
		Engine.Lift(5);
		Engine.Frame();
		Assert.Null(TheBall.transform.parent);
		// Worked value: 60 / 0.05 = 1200, times 0.02 gives a release speed of 24.
		Assert.Equal(60f / 0.05f * 0.02f, TheBall.GetComponent<Rigidbody>().velocity.magnitude, 2);
	}

	[Fact]
	public void ATackleNeedsRangeAndDownsWhoeverCarries()
	{
		Duel();
		BallAt(R.opponentOBJ.transform.position + new Vector3(-0.4f, -0.25f, 0));
		Assert.True(Until(() => TheBall.transform.parent == R.opponentOBJ.transform, 5));
		// The gaps sit either side of 1.48. The tackler is moved after the touch frame and before
		// the lift, so range is judged when the finger lifts: 1.6 misses and 1.3 downs player two.
		foreach (float gap in new[] { 1.6f, 1.3f })
		{
			Engine.Touch(4, 300, 200);
			Engine.Frame();
			R.playerOBJ.transform.position = R.opponentOBJ.transform.position + new Vector3(-gap, 0, 0);
			Engine.Lift(4);
			Engine.Frame();
			Assert.Equal(gap < 1.48f, P2.isDown);
		}
		// The tackle sets PlayerTwo's isDown, not OpponentMovement's. Only the tackle that landed
		// counts as a steal and takes the ball.
		Assert.False(Cpu.isDown);
		Assert.Same(R.playerOBJ.transform, TheBall.transform.parent);
		Assert.Equal(1, P1.steals);

		Engine.Frames(70);
		// At 1.2 apart, player two's zone (1800, 900) tackles back, and the carrier goes down and
		// loses the ball.
		R.opponentOBJ.transform.position = R.playerOBJ.transform.position + new Vector3(1.2f, 0, 0);
		Tap(1800, 900);
		Assert.True(P1.isDown);
		Assert.Same(R.opponentOBJ.transform, TheBall.transform.parent);

		Cup();
		// In the cup the same tap downs the computer, but it adds no steal and logs no fb_tt line.
		R.opponentOBJ.transform.position = R.playerOBJ.transform.position + new Vector3(1.2f, 0, 0);
		Tap(1800, 200);
		Assert.True(Cpu.isDown);
		Assert.Equal(0, P1.steals);
		Assert.False(Printed("fb_tt"));
	}

	[Fact]
	public void NoCatchWhileDownAfterGameOverOrJustAfterAKick()
	{
		Cup();
		// isDown is set by hand and never cleared here. The catch that follows within 20 more
		// frames shows the down state wears off by itself.
		P1.isDown = true;
		BallAt(R.playerOBJ.transform.position + new Vector3(0.4f, -0.25f, 0));
		Engine.Frames(50);
		Assert.Null(TheBall.transform.parent);
		Assert.True(Until(() => TheBall.transform.parent != null, 20));

		// Carrying the ball, a tap on the kick zone releases it. A ball put back in reach stays
		// loose for three frames but is caught within ten more.
		Tap(1800, 200);
		Assert.Null(TheBall.transform.parent);
		BallAt(R.playerOBJ.transform.position + new Vector3(0.4f, -0.25f, 0));
		Engine.Frames(3);
		Assert.Null(TheBall.transform.parent);
		Assert.True(Until(() => TheBall.transform.parent != null, 10));

		Cup();
		// With Ball.gameOver set, a ball in reach is never caught over 20 frames.
		TheBall.GetComponent<Ball>().gameOver = true;
		BallAt(R.playerOBJ.transform.position + new Vector3(0.4f, -0.25f, 0));
		Engine.Frames(20);
		Assert.Null(TheBall.transform.parent);
	}

	[Fact]
	public void TheClockRoundsAndPadsAndStopsAtHalfASecond()
	{
		Cup();
		TextMesh text = GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>();
		// FrameStep is added so one frame brings laikas back to 9.52, which rounds to 10. 9.48
		// rounds to 9 and is padded to "09".
		Clock.laikas = 9.52f + Engine.FrameStep;
		Engine.Frame();
		Assert.Equal("10", text.text);
		Clock.laikas = 9.48f + Engine.FrameStep;
		Engine.Frame();
		Assert.Equal("09", text.text);
		Clock.laikas = 0.52f;
		Engine.Frame();
		Assert.Equal("01", text.text);
		// "00" shows a frame before any result. The frame after that clears the text and opens the
		// result, and at 0-0 in the cup that is overtime.
		Engine.Frame();
		Assert.Equal("00", text.text);
		Assert.Null(Result());
		Engine.Frame();
		Assert.Equal("", text.text);
		Assert.Equal("overtime", Result());
	}

	[Fact]
	public void PauseNeedsATapBegunOnTheButtonOrAMouseClick()
	{
		Cup();
		// The touch begins at (960, 600) and is dragged to (960, 1050) before lifting. This leaves
		// the clock running, because the tap did not begin on the button.
		Engine.Touch(5, 960, 600);
		Engine.Frame();
		Engine.Touch(5, 960, 1050);
		Engine.Frame();
		Engine.Lift(5);
		Engine.Frame();
		Assert.True(Clock.enabled);
		// A mouse click on the button stops the clock, mutes the source tagged CB, and brings up
		// the pause menu within 200 frames.
		Send("PauseBtn", "OnMouseUpAsButton");
		Assert.False(Clock.enabled);
		Assert.True(GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute);
		Assert.True(Until(() => R.PauseMenu.activeSelf, 200));
	}

	[Theory]
	[InlineData(false, 2, 1, "you_win")]
	[InlineData(false, 1, 2, "you_lose")]
	[InlineData(false, 1, 1, "draw")]
	[InlineData(true, 2, 1, "player1_wins")]
	[InlineData(true, 1, 2, "player2_wins")]
	public void AMatchOutsideTheCupEndsWithTheResultForItsModeAndScore(bool duel, int goals1, int goals2, string image)
	{
		// Cup with worldcup cleared gives a single match against the computer outside the cup.
		if (duel) Duel(); else { Cup(); Tags.worldcup = false; }
		Assert.True(EndMatch(goals1, goals2));
		Assert.Equal(image, Result());
		// Only a win against the computer submits fb_wm. Duel wins do not.
		Assert.Equal(image == "you_win", Printed("submitScore fb_wm"));
		Assert.False(R.playerOBJ.activeSelf || R.KickBar.activeSelf);
		Assert.True(Reloaded());
	}

	[Fact]
	public void ACupMatchWonByTheClockOpensTheNextStageOrEndsTheCupAtFive()
	{
		Cup();
		// A 1-0 clock win at stage 1 shows the world object, moves Tags.step to 2 and kicks off
		// the next match.
		Assert.True(EndMatch(1, 0));
		Assert.True(Until(() => R.worldOBJ.activeSelf, 400));
		Assert.True(Printed("WorldCup Stage1 Won"));
		Assert.Equal(2, Tags.step);
		Assert.True(Until(KickedOff));
		Assert.True(R.oh3.activeSelf);

		Cup();
		// At stage 5 the same win ends the cup. The reload puts the step back to 1 and hides the
		// world object.
		Tags.step = 5;
		Assert.True(EndMatch(1, 0));
		Assert.Equal("world_champion", Result());
		Assert.True(Printed("unlockAchievement YOUR_ACHIEVEMENT_ID_WORLDCUP_VICTORY"));
		Assert.True(Printed("submitScore fb_w 1"));
		Assert.True(Reloaded());
		Assert.Equal(1, Tags.step);
		Assert.False(R.worldOBJ.activeSelf);
	}

	[Fact]
	public void ACupLossByTheClockOrInOvertimeGoesBackToTheMenu()
	{
		Cup();
		Assert.True(EndMatch(0, 1));
		Assert.Equal("you_lose", Result());
		Assert.True(Reloaded());
		Assert.True(Printed("WorldCup Stage1 Lost"));

		Cup();
		Assert.True(Overtime());
		// x = -8.5 is the goal the opponent scores in, so in overtime it decides the match against
		// player one.
		BallAt(new Vector3(-8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.Equal("you_lose", Result());
		Assert.True(Reloaded());
		Assert.True(R.Main.activeSelf);
	}

	[Fact]
	public void AGoldenGoalAtStageFiveWinsTheCup()
	{
		Cup();
		Tags.step = 5;
		Assert.True(Overtime());
		// The golden goal logs ACHIEVEMENT_ID_1, while the clock win at stage 5 logs a different
		// id.
		BallAt(new Vector3(8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.Equal("world_champion", Result());
		Assert.True(Printed("WorldCup Stage5 Won"));
		Assert.True(Reloaded());
		Assert.True(Printed("submitScore fb_w 1"));
		Assert.True(Printed("unlockAchievement ACHIEVEMENT_ID_1"));
	}

	[Fact]
	public void AConcededGoalShowsTheScorerAndKicksOffNearerTheCentre()
	{
		Cup();
		BallAt(new Vector3(-8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.Equal(1, Score.score2);
		Assert.Equal("opponent_scores", Result());
		Assert.True(Until(() => R.perejimasOBJ.activeSelf, 310));
		// After conceding, player one restarts at x = -2 and the opponent at x = 5, so the side
		// that conceded stands nearer the centre.
		Assert.Equal(new Vector3(-2, 0.5f, 0), R.playerOBJ.transform.position);
		Assert.Equal(new Vector3(5, 0.5f, 0), R.opponentOBJ.transform.position);

		Duel();
		BallAt(new Vector3(-8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.Equal("player2_scores", Result());
		Assert.True(Printed("Flurry: Goal P2"));
	}

	[Fact]
	public void GoalAchievementsFireOnExactCountsAndOnBadLuck()
	{
		Cup();
		// The score starts at 2, so this goal makes 3, and ACHIEVEMENT_ID_6 unlocks. The later
		// goal conceded under badLuck unlocks ID_5 and does not log ID_6 again.
		Score.score1 = 2;
		BallAt(new Vector3(8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.True(Printed("unlockAchievement ACHIEVEMENT_ID_6"));
		Assert.True(Until(KickedOff, 500));
		Tags.badLuck = true;
		BallAt(new Vector3(-8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.True(Printed("unlockAchievement ACHIEVEMENT_ID_5"));
		Assert.Equal(1, Count("ACHIEVEMENT_ID_6"));
	}

	[Theory]
	[InlineData("cup", 0.2f, 4f)]
	[InlineData("alone", 0.26f, 4.4f)]
	[InlineData("duel", 0.2f, 4f)]
	public void OnlyAGoalByPlayerOneOutsideTheCupAgainstTheComputerRaisesDifficulty(string mode, float keeperSpeed, float speed)
	{
		if (mode == "duel") Duel(); else Cup();
		if (mode == "alone") Tags.worldcup = false;
		// Speed starts from 4. Only the lone match raises it to 4.4 and the keeper's speed to
		// 0.26; the cup and the duel leave 0.2 and 4.
		Cpu.speed = 4f;
		BallAt(new Vector3(8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.Equal(keeperSpeed, R.gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2, 4);
		Assert.Equal(speed, Cpu.speed, 4);
	}

	[Fact]
	public void InTheCupTheOpponentSkipsThePlayersOwnHero()
	{
		// With hero 1 chosen, the opponent is number 2 and oh2 is shown.
		Cup(1);
		Assert.Equal(2, Tags.number2);
		Assert.True(R.oh2.activeSelf);
		Assert.Equal("chickenpants@", GameObject.Find("Tags").GetComponent<Tags>().whichHero1);
	}

	[Fact]
	public void TheBridgesTablesAndDailyChecks()
	{
		Start(1, 1);
		AMenu bridge = AMenu.mInstance;
		Assert.False(AMenu.ads_ctr);
		// The unknown id "x" still gets 300 gems but has no hint. getTrans maps Coins and returns
		// Gems unchanged.
		Assert.Equal(new[] { 6, 12, 30, 98, 6 }, Array.ConvertAll(new[] { "com.iap.money200", "com.iap.money400", "com.iap.money800", "com.iap.money1600", "com.iap.free25" }, bridge.getPrice));
		Assert.Equal(new[] { 1000, 2500, 5500, 20000, 300 }, Array.ConvertAll(new[] { "com.iap.money200", "com.iap.money400", "com.iap.money800", "com.iap.money1600", "x" }, bridge.getGemNum));
		Assert.Equal("300钻石", bridge.getHint("com.iap.free25"));
		Assert.Equal("20000钻石", bridge.getHint("com.iap.money1600"));
		Assert.Null(bridge.getHint("x"));
		Assert.Equal("30元", bridge.getPriceStr("com.iap.money800"));
		Assert.Equal("金币", bridge.getTrans("Coins"));
		Assert.Equal("Gems", bridge.getTrans("Gems"));

		string today = DateTime.Today.ToString("yyyyMMdd"), yesterday = DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
		Assert.True(AMenu.IsFreeGemAevalible());
		// The free gem is only withheld when its stored date is today.
		PlayerPrefs.SetString("free_gem_25_date", today);
		Assert.False(AMenu.IsFreeGemAevalible());
		PlayerPrefs.SetString("free_gem_25_date", yesterday);
		Assert.True(AMenu.IsFreeGemAevalible());

		// A stored date from another day resets the token count to 0 and allows the token. Under
		// today's date, a count of 4 still allows it and 5 does not.
		PlayerPrefs.SetString("free_token_1_date", yesterday);
		PlayerPrefs.SetInt("free_token_1", 5);
		Assert.True(AMenu.IsFreeToken1Aevalible());
		Assert.Equal(0, PlayerPrefs.GetInt("free_token_1"));
		PlayerPrefs.SetString("free_token_1_date", today);
		PlayerPrefs.SetInt("free_token_1", 4);
		Assert.True(AMenu.IsFreeToken1Aevalible());
		PlayerPrefs.SetInt("free_token_1", 5);
		Assert.False(AMenu.IsFreeToken1Aevalible());
	}

	[Fact]
	public void BillingAnswersUnpaidAndABuyGemDialogGrantsNothing()
	{
		Start();
		// The billing event is raised directly. A buy with any product and the buy-gem dialog
		// leave the ads pref at 0 and print no toast.
		Prime31.GoogleIABManager.billingSupportedEvent();
		Send("btn_noads", "buyInApp", "any.product");
		AMenu.mInstance.showDialogBuyGem("com.iap.money200");
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("ads"));
		Assert.False(Printed("toast:"));
	}
}
