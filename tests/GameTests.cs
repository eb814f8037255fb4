// What the game does, one test each, from scene 0 as the host builds it.
using System.Collections.Generic;
using System.Linq;
using Prime31;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

/// <summary>
/// Each test starts from a scene set up by Start, Cup or Duel and drives it only through sends,
/// touches and frames. It then checks shared static state such as R, Tags, Score and PlayerPrefs.
/// </summary>
public class GameTests
{
	[Fact]
	public void SceneStartSetsUpAndAReloadKeepsOneMusicAndBridge()
	{
		Start();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.True(AMenu.ads_ctr);
		Assert.NotNull(R);
		Assert.Same(GameObject.Find("Sounds"), Sounds.manager);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Particles"));
		GameObject music = GameObject.FindGameObjectWithTag("CB");
		AMenu bridge = AMenu.mInstance;
		Refs first = R;

		// Reloading scene 0 and running two frames must rebuild R while the music object and the
		// bridge survive. The counts below catch any duplicates the reload could leave behind.
		SceneManager.LoadScene(0);
		Engine.Frames(2);
		Assert.NotSame(first, R);
		Assert.Same(music, GameObject.FindGameObjectWithTag("CB"));
		Assert.Same(bridge, AMenu.mInstance);
		Assert.Single(Object.FindObjectsOfType(typeof(NoDestroyCB)));
		Assert.Single(Object.FindObjectsOfType(typeof(NoDestroyCross)));
		Assert.Equal(3, Object.FindObjectsOfType(typeof(NoDestroy)).Length);
		Assert.Single(Object.FindObjectsOfType(typeof(AMenu)));
	}

	[Fact]
	public void TwoPlayersStartsTheDuelOncePerMenuVisit()
	{
		Start();
		Send("btn_twoplayers", "twoplayers");
		Assert.True(Printed("Flurry: btn_twoplayers"));
		Assert.True(Sound(0).isPlaying);
		Assert.Equal("title_player2", R.MainMenu.GetComponent<blinkPrevention>().secondTitle.sprite.name);
		Assert.True(R.gameControllerOBJ.GetComponent<KeepersMove>().duel);
		Assert.False(Tags.worldcup);
		int lines = Engine.Lines.Count;
		// A second press in the same menu visit must print nothing, so the line count is compared
		// rather than the text.
		Send("btn_twoplayers", "twoplayers");
		Assert.Equal(lines, Engine.Lines.Count);

		Send("MainMenu", "openNext");
		Assert.Equal("QuickPlay", playNext.current);
		Assert.True(Until(() => R.perejimasOBJ.activeSelf));
		Assert.Equal(new Vector3(0, 14.5f, 0), Camera.main.transform.position);
		Assert.True(R.h1.activeSelf && R.oh2.activeSelf && R.playerOBJ.activeSelf);
		// Play stays locked through the 170-frame intro and must kick off within 20 frames after
		// it.
		Assert.False(P1.enabled);
		Engine.Frames(170);
		Assert.False(P1.enabled);
		Assert.True(Until(KickedOff, 20));
		Assert.True(R.joystick1OBJ.GetComponent<Player1Joystick>().enabled && R.joystick2OBJ.GetComponent<Player2Joystick>().enabled);
		Assert.True(R.opponentOBJ.GetComponent<PlayerTwo>().enabled);
		Assert.False(Cpu.enabled);
		Assert.True(Clock.enabled);
	}

	[Fact]
	public void WorldCupPlaysTheChosenHeroAgainstTheStagesOpponent()
	{
		Start();
		Send("btn_worldcup", "worldcup");
		Assert.True(Tags.worldcup);
		Assert.False(R.gameControllerOBJ.GetComponent<KeepersMove>().duel);
		Send("MainMenu", "openNext");
		Assert.True(R.SelectMenu1.activeSelf);
		// Toggle direction 0 gives 5 and two steps of direction 1 then give 1, so the hero index
		// wraps between 5 and its low end.
		Send("btn_toggleHeroOne", "toggle", 0);
		Assert.Equal(5, Refs.selectHero1);
		Send("btn_toggleHeroOne", "toggle", 1);
		Send("btn_toggleHeroOne", "toggle", 1);
		Assert.Equal(1, Refs.selectHero1);
		Assert.Equal("chickenpants", GameObject.Find("HeroImage").GetComponent<UnityEngine.UI.Image>().sprite.name);

		Send("btn_play", "play");
		Assert.True(Until(KickedOff));
		Assert.Equal(2, Tags.number1);
		// Hero names carry an @ suffix because they prefix clip names, as in ironpants@v_stovi1
		// further down.
		Assert.Equal("chickenpants@", GameObject.Find("Tags").GetComponent<Tags>().whichHero);
		Assert.True(R.h2.activeSelf && R.oh1.activeSelf && !R.oh2.activeSelf);
		Assert.Equal("ironpants@", GameObject.Find("Tags").GetComponent<Tags>().whichHero1);
		Assert.True(Cpu.enabled);
		Assert.False(R.joystick2OBJ.GetComponent<Player2Joystick>().enabled);
	}

	[Fact]
	public void PlayerOneJoystickMovesAndTurnsThePlayer()
	{
		Cup();
		Vector3 from = R.playerOBJ.transform.position;
		// A touch 100 px straight above the joystick origin must read as h 0, v 1 and leave the
		// player facing yaw 0.
		Engine.Touch(1, OriginX, OriginY + 100);
		Engine.Frame();
		Assert.Equal(0f, P1.h, 3);
		Assert.Equal(1f, P1.v, 3);
		Engine.Frames(30);
		// The expected z assumes 3 units per second over 30 frames of 1/60 s, which is 1.5 units
		// forward.
		Assert.Equal(from.z + 30 * 3f / 60, R.playerOBJ.transform.position.z, 2);
		Assert.Equal(0f, R.playerOBJ.transform.eulerAngles.y, 1);
		Engine.Lift(1);
		Engine.Frame();
		Assert.Equal(0f, P1.v);
		// Started just inside the corner and pushed diagonally for a second, the player must stop
		// exactly at x 8, z 6.
		R.playerOBJ.transform.position = new Vector3(7.9f, 0.5f, 5.9f);
		Engine.Touch(1, OriginX + 20, OriginY + 20);
		Engine.Frames(60);
		Engine.Lift(1);
		Engine.Frames(2);
		Assert.Equal(new Vector3(8, 0.5f, 6), R.playerOBJ.transform.position);
	}

	[Fact]
	public void PlayerTwoJoystickMovesPlayerTwo()
	{
		Duel();
		Vector3 from = R.opponentOBJ.transform.position;
		// The touch is 100 px left of the point at 90% of the 1920-pixel width, and it must read
		// as full left, h -1.
		Engine.Touch(2, 0.9f * 1920 - 100, OriginY);
		Engine.Frames(30);
		PlayerTwo two = R.opponentOBJ.GetComponent<PlayerTwo>();
		Assert.Equal(-1f, two.h, 3);
		// This is the same 1.5-unit run as player one's. The lower bound of 1.4 leaves room for up
		// to two frames of 0.05 units less.
		Assert.InRange(from.x - R.opponentOBJ.transform.position.x, 1.4f, 1.5f);
		Engine.Lift(2);
		Engine.Frame();
		Assert.Equal(0f, two.h);
	}

	[Fact]
	public void RunningOntoTheBallPicksItUp()
	{
		Cup();
		BallAt(new Vector3(-3.5f, 0.25f, 0));
		Engine.Touch(1, OriginX + 100, OriginY);
		Assert.True(Until(() => TheBall.transform.parent != null, 60));
		Assert.Same(R.playerOBJ.transform, TheBall.transform.parent);
		// A held ball is parented to the player at local (0, -0.25, 0.35) with its rigidbody
		// kinematic, and the ring, the arrow and the kick bar appear.
		Assert.Equal(new Vector3(0, -0.25f, 0.35f), TheBall.transform.localPosition);
		Assert.True(TheBall.GetComponent<Rigidbody>().isKinematic);
		Assert.True(R.ziedas1OBJ.GetComponent<Renderer>().enabled && R.rodykle1OBJ.GetComponent<Renderer>().enabled);
		Assert.True(R.KickBar.activeSelf);
	}

	[Fact]
	public void HoldingTheKickZoneChargesAndLiftingKicks()
	{
		Cup();
		// Placed at x -4.6, the ball must be picked up within 5 frames without any touch.
		BallAt(new Vector3(-4.6f, 0.25f, 0));
		Assert.True(Until(() => TheBall.transform.parent != null, 5));
		// Touch 3 at (1800, 200), lower right of the 1920×1080 screen, is the kick zone. Forty
		// frames of holding reach the cap: speed 60, arrow scale 450 and a full bar.
		Engine.Touch(3, 1800, 200);
		Engine.Frames(40);
		Assert.Equal(60f, P1.spyrioGreitis);
		Assert.Equal(450f, R.rodykle1OBJ.transform.localScale.x);
		Assert.Equal(1f, R.KickBar.transform.GetChild(0).GetChild(1).localScale.x);
		UnityEngine.UI.Image fill = R.KickBar.transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>();
		bool shown = fill.enabled;
		// At full charge the bar fill blinks, flipping its enabled state within 7 frames.
		Assert.True(Until(() => fill.enabled != shown, 7));
		Engine.Lift(3);
		Engine.Frame();
		Assert.Null(TheBall.transform.parent);
		Vector3 v = TheBall.GetComponent<Rigidbody>().velocity;
		// Kick speed is spyrioGreitis / 0.05 × 0.02, so 60 / 0.05 × 0.02 = 24, aimed along the
		// player's forward.
		Assert.Equal(60f / 0.05f * 0.02f, v.magnitude, 2);
		Assert.True(Vector3.Distance(v.normalized, R.playerOBJ.transform.forward) < 0.01f);
		Assert.False(R.KickBar.activeSelf);
		Engine.Frame();
		// One frame after the kick the charge resets to 30 and the arrow to 195. Reopening the bar
		// must show the fill even if a blink had turned it off.
		Assert.Equal(30f, P1.spyrioGreitis);
		Assert.Equal(195f, R.rodykle1OBJ.transform.localScale.x);
		R.KickBar.SetActive(true);
		Engine.Frame();
		Assert.True(fill.enabled);
	}

	[Fact]
	public void TackleKnocksTheCarrierDownAndCountsTheSteal()
	{
		Cup(1, true);
		Assert.True(Until(() => TheBall.transform.parent == R.opponentOBJ.transform));
		// Starting at 9 makes this tackle the tenth steal, which must unlock the ten-steal
		// achievement and submit 1 to fb_tt.
		P1.steals = 9;
		Engine.Touch(3, 1800, 200);
		Engine.Frame();
		// The player is moved between press and release, so the release finds the carrier 1.2
		// units away along x.
		R.playerOBJ.transform.position = R.opponentOBJ.transform.position + new Vector3(1.2f, 0, 0);
		Engine.Lift(3);
		Engine.Frame();
		Assert.True(Cpu.isDown);
		Assert.Null(TheBall.transform.parent);
		Assert.Equal(10, P1.steals);
		Assert.True(Printed("unlockAchievement ACHIEVEMENT_ID_STEALS_10"));
		Assert.True(Printed("submitScore fb_tt 1"));
		Assert.True(P1.garsai[3].isPlaying);
		// The carrier stays down for at least 59 frames after the tackle and must get up within
		// the next 5.
		Engine.Frames(58);
		Assert.True(Cpu.isDown);
		Assert.True(Until(() => !Cpu.isDown, 5));
	}

	[Fact]
	public void TheComputerCarriesToItsSpotAndShootsUnlessBlocked()
	{
		Cup(1, true);
		Assert.True(Until(() => Cpu.preShoot));
		Vector3 spot = R.opponentOBJ.transform.position;
		// The computer's shooting spot lies between x -5.01 and -3.99, and its shot later goes
		// toward negative x.
		Assert.InRange(spot.x, -5.01f, -3.99f);
		Assert.Same(R.opponentOBJ.transform, TheBall.transform.parent);
		Engine.Frame();
		Animation clip = R.opponentOBJ.GetComponentInChildren<Animation>();
		// Exactly one of the three idle clips, named whichHero1 + stovi + 1 to 3, must be playing,
		// and the same one must keep playing for ten frames.
		string idle = Enumerable.Range(1, 3).Select(i => GameObject.Find("Tags").GetComponent<Tags>().whichHero1 + "stovi" + i).Single(clip.IsPlaying);
		for (int i = 0; i < 10; i++, Engine.Frame()) Assert.True(clip.IsPlaying(idle));
		// With the player standing on spyrisOBJ's position, the computer must leave its pre-shoot
		// state yet keep the ball.
		R.playerOBJ.transform.position = R.spyrisOBJ.transform.position;
		Engine.Frames(3);
		Assert.False(Cpu.preShoot);
		Assert.Same(R.opponentOBJ.transform, TheBall.transform.parent);

		R.playerOBJ.transform.position = new Vector3(5, 0.5f, 5);
		Assert.True(Until(() => TheBall.transform.parent == null));
		Vector3 v = TheBall.GetComponent<Rigidbody>().velocity;
		// Once unblocked it shoots toward negative x at 50 / 0.05 × 0.02 = 20 or more, less 0.01
		// for rounding.
		Assert.True(v.x < 0 && v.magnitude >= 50f / 0.05f * 0.02f - 0.01f);
	}

	[Fact]
	public void KeepersFollowTheBallInTheirHalfAndBump()
	{
		Cup();
		KeepersMove keepers = R.gameControllerOBJ.GetComponent<KeepersMove>();
		// The exact keeper positions below are asserted with both of these fields set to -1.
		keepers.dummyKeeper1Posibility = keepers.dummyKeeper2Posibility = -1;
		BallAt(new Vector3(-3, 0.25f, 1));
		Engine.Frames(60);
		// Keeper 1 matches a ball at z 1 but stops at -1.7 for a ball at z -4. With the ball in
		// the other half it returns to z 0 while keeper 2 takes z 1.
		Assert.Equal(1f, R.keeper1OBJ.transform.position.z, 2);
		BallAt(new Vector3(-3, 0.25f, -4));
		Engine.Frames(60);
		Assert.Equal(-1.7f, R.keeper1OBJ.transform.position.z, 2);
		Animation clip = R.keeper1OBJ.GetComponentInChildren<Animation>();
		Assert.Contains(new[] { 1, 2, 3 }, i => clip.IsPlaying("ironpants@v_stovi" + i));
		BallAt(new Vector3(3, 0.25f, 1));
		Engine.Frames(60);
		Assert.Equal(0f, R.keeper1OBJ.transform.position.z, 2);
		Assert.Equal(1f, R.keeper2OBJ.transform.position.z, 2);
		// A shot at keeper 2 must bounce back with negative x velocity and play the keeper's
		// sound. The score must stay at 0 and the ball must end inside x 0 to 7.75.
		ShotAt(new Vector3(5, 0.5f, 1), 90);
		Assert.True(Until(() => TheBall.GetComponent<Rigidbody>().velocity.x < 0, 30));
		Assert.True(R.keeper2OBJ.GetComponent<AudioSource>().isPlaying);
		Engine.Frames(60);
		Assert.Equal(0, Score.score1);
		Assert.InRange(TheBall.transform.position.x, 0f, 7.75f);
	}

	[Fact]
	public void AGoalCountsAndLeadsToTheNextKickoff()
	{
		Cup();
		ShotAt(new Vector3(5.2f, 0.5f, -1.5f), 45);
		// A goal within 30 frames of the shot must raise score1 to exactly 1, fire sound 1, the
		// particles, the result sprite and the tracking lines, and stop the clock.
		Assert.True(Until(() => Score.score1 > 0, 30));
		Assert.Equal(1, Score.score1);
		Assert.True(Sound(1).isPlaying);
		Assert.True(GameObject.FindGameObjectWithTag("Particles").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal("you_score", Result());
		Assert.True(Printed("Flurry: Goal P1"));
		Assert.True(Printed("submitScore fb_tg 1"));
		Assert.False(Clock.enabled);
		Assert.Equal(4f, R.opponentOBJ.GetComponent<OpponentMovement>().speed);
		// Within 310 frames the transition starts, with the result cleared and the opponent and
		// ball on their kickoff spots. Play then resumes within 190 more frames.
		Assert.True(Until(() => R.perejimasOBJ.activeSelf, 310));
		Assert.Null(Result());
		Assert.Equal(new Vector3(2, 0.5f, 0), R.opponentOBJ.transform.position);
		Assert.Equal(new Vector3(0, 0.25f, 0), TheBall.transform.position);
		Assert.True(Until(KickedOff, 190));
		Assert.True(Clock.enabled);
	}

	[Fact]
	public void TheClockRunsDownAndTheDuelEndsBackAtTheMenu()
	{
		Duel();
		Engine.Frame();
		Assert.Equal("60", GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text);
		// Setting laikas to 7.2 must show 07, so the clock pads to two digits, while the score1
		// text carries a trailing dash.
		Clock.laikas = 7.2f;
		Score.score1 = 2;
		Score.score2 = 1;
		Engine.Frame();
		Assert.Equal("07", GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text);
		Assert.Equal("2-", GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text);
		Assert.Equal("1", GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text);
		// This is set to 3 so that the reset to 0 after the reload is visible.
		Refs.selectHero1 = 3;
		Assert.True(Until(() => Result() != null, 500));
		Assert.Equal("player1_wins", Result());
		Assert.True(Printed("submitScore fb_t 1"));
		Assert.True(Sound(1).isPlaying && Sound(3).isPlaying);
		Assert.True(Reloaded());
		Assert.Equal(new Vector3(0, 12.5f, -7.7f), Camera.main.transform.position);
		Assert.True(Printed("Heyzap: interstitial shown"));
		Assert.Equal(0, Refs.selectHero1);
		Assert.True(R.Main.activeSelf);
	}

	[Fact]
	public void ACupDrawGoesToOvertimeAndAGoldenGoalOpensTheNextStage()
	{
		Cup();
		Clock.laikas = 0.6f;
		// A drawn cup match with 0.6 seconds left must go to overtime within 60 frames rather than
		// end, and player one stays locked until the next kickoff.
		Assert.True(Until(() => Tags.overtime, 60));
		Assert.Equal("overtime", Result());
		Assert.False(P1.enabled);
		Assert.True(Until(() => R.perejimasOBJ.activeSelf, 310));
		Assert.True(Until(() => P1.enabled, 190));
		Assert.True(R.schemeOBJ.activeSelf);
		Assert.Null(Result());

		// In overtime a ball at x 8.5 ends the match at once with you_win. The world map then
		// leads into stage 2 with the scores and overtime reset and the clock back at 60.
		BallAt(new Vector3(8.5f, 0.25f, 0));
		Engine.Frame();
		Assert.Equal("you_win", Result());
		Assert.True(Until(() => R.worldOBJ.activeSelf, 310));
		Assert.Equal(2, Tags.step);
		Assert.True(Until(KickedOff));
		Assert.False(Tags.overtime);
		Assert.Equal(0, Score.score1 + Score.score2);
		// Stage 2 brings opponent number 3, shown as oh3 in place of oh2.
		Assert.Equal(3, Tags.number2);
		Assert.True(R.oh3.activeSelf && !R.oh2.activeSelf);
		Assert.True(R.playerOBJ.activeSelf && R.keeper1OBJ.activeSelf);
		Engine.Frame();
		Assert.Equal("60", GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TappingPauseFreezesPlayAndOpensThePauseMenu()
	{
		Duel();
		Engine.Frames(10);
		// Touch 5 at (960, 1050) is top centre, and the GUI stub flips it to y 30 from the top
		// when testing the pause button's rect.
		Engine.Touch(5, 960, 1050);
		Engine.Frame();
		Engine.Lift(5);
		Engine.Frame();
		AudioSource music = GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		Assert.True(music.mute);
		Assert.True(R.pauseBtnOBJ.GetComponent<AudioSource>().isPlaying);
		// Pausing disables play, the clock and the ball, and hides player two's joystick. The
		// clock text must stay frozen until the pause menu opens.
		Assert.False(P1.enabled || Clock.enabled || TheBall.GetComponent<Ball>().enabled);
		Assert.False(R.opponentOBJ.GetComponent<PlayerTwo>().enabled || R.joystick2OBJ.activeSelf);
		Assert.True(Printed("android: showIAd 4,0"));
		Assert.True(Printed("android: hideBanner"));
		string clock = GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text;
		Assert.True(Until(() => R.PauseMenu.activeSelf, 200));
		Assert.Equal(new Vector3(0, 12.5f, -7.7f), Camera.main.transform.position);
		Assert.Equal("MenuPauseAppear", R.MainMenu.GetComponent<Animator>().state);
		Assert.Equal(clock, GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheAddTimeButtonAsksForAVideoWhoseRewardAddsTenSeconds()
	{
		Cup();
		Engine.Frames(10);
		float before = Clock.laikas;
		// The tap at (1590, 970) hits the add-time button. The expected value adds 10 seconds and
		// takes off three frame steps of countdown.
		Tap(1590, 970);
		Assert.True(Printed("android: showVideoAd 6,0"));
		Engine.Frame();
		Assert.Equal(before + 10 - 3 * Engine.FrameStep, Clock.laikas, 3);
		// A later reward message must not add time a second time.
		Send("AMenu", "onAdReward", "0,5,1");
		Assert.Equal(before + 10 - 3 * Engine.FrameStep, Clock.laikas, 3);
	}

	[Fact]
	public void APurchaseIsAskedForAndOnlyAPaidAnswerGrantsNoAds()
	{
		Start();
		string noAds = null;
		// The first SKU reported by the inventory query is taken as the no-ads product id.
		System.Action<List<GooglePurchase>, List<GoogleSkuInfo>> seeSkus = (p, skus) => noAds = skus[0].productId;
		GoogleIABManager.queryInventorySucceededEvent += seeSkus;
		GoogleIABManager.billingSupportedEvent();
		GoogleIABManager.queryInventorySucceededEvent -= seeSkus;
		Assert.Equal(0, PlayerPrefs.GetInt("ads"));

		Send("btn_noads", "buyInApp", noAds);
		Assert.True(Sound(0).isPlaying);
		Assert.True(Printed("Flurry: In-app buy phase"));
		Assert.True(Printed("GoogleIAB: purchaseProduct " + noAds));
		Assert.Equal(0, PlayerPrefs.GetInt("ads"));

		// A consumable purchase is consumed and leaves ads at 0; only the no-ads product sets it
		// to 1.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "coins" });
		Assert.True(Printed("GoogleIAB: consumeProduct coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("ads"));
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = noAds });
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));

		PlayerPrefs.SetInt("ads", 0);
		// An inventory that lists the no-ads purchase must restore the flag after it was cleared.
		GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase> { new GooglePurchase { productId = noAds } }, new List<GoogleSkuInfo>());
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
	}

	[Fact]
	public void TheBridgeReachesTheAndroidSide()
	{
		Start();
		AMenu bridge = AMenu.mInstance;
		bridge.showDialogBuyGem("com.iap.money400");
		Assert.True(Printed("android: pay com.iap.money400,12,2500钻石"));
		bridge.onPaySuccess("com.iap.money800");
		Assert.True(Printed("toast: 获得5500钻石"));
		bridge.login();
		// A second login call must not reach the Android side again.
		bridge.login();
		Assert.Equal(1, Count("android: login"));
		bridge.showExit();
		bridge.showBanner(1, 2);
		bridge.hideBanner();
		bridge.showIconAd();
		bridge.showMoreGame2();
		bridge.showInterstitial(3, 4);
		foreach (string call in new[] { "exit", "initBanner 1,2", "hideBanner", "showIconAd", "showMoreGame2", "showIAd 3,4" })
			Assert.True(Printed("android: " + call), call);
		Engine.Frame();
		// After one frame, no patchOrder line may be printed, while some E/hawk line must be.
		Assert.True(Printed("android: patchOrder") == false && Printed("E/hawk: "));
	}

	[Fact]
	public void SoundsPlayStopAndResumeUnlessMuted()
	{
		Start();
		Sounds sounds = Sounds.manager.GetComponent<Sounds>();
		AudioSource music = GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>();
		sounds.PlayOnce(Sound(0));
		sounds.PlayOncePitch(Sound(1));
		Assert.True(Sound(0).isPlaying && Sound(1).isPlaying);
		// PlayOncePitch varies the pitch within 5% of 1.
		Assert.InRange(Sound(1).pitch, 0.95f, 1.05f);
		sounds.StopAllSounds();
		Assert.False(music.isPlaying || Sound(0).isPlaying);
		// StopAllSounds stops and mutes what was playing but leaves sound 2, which never played,
		// unmuted. Resume restarts only those sounds, and ResumeMiniaSound unmutes just the music.
		Assert.True(music.mute && Sound(0).mute && !Sound(2).mute);
		sounds.ResumeAllSounds();
		Assert.True(music.isPlaying && Sound(0).isPlaying && !Sound(2).isPlaying);
		sounds.ResumeMiniaSound();
		Assert.False(music.mute);
		Assert.True(Sound(0).mute);

		// With mute set to 1, StopAllSounds leaves the music playing and one-shot sounds do not
		// start.
		PlayerPrefs.SetInt("mute", 1);
		sounds.StopAllSounds();
		sounds.PlayOnce(Sound(2));
		sounds.PlayOncePitch(Sound(3));
		Assert.True(music.isPlaying);
		Assert.False(Sound(2).isPlaying || Sound(3).isPlaying);
	}

	[Fact]
	public void AnInterstitialFreezesTimeAndMutesTheMusicWhileShown()
	{
		Start();
		AudioSource music = GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>();
		AdsManager.showInterstitial();
		// The interstitial pauses time and mutes the music only until the next frame. With mute
		// set to 1, the music stays muted afterwards.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(music.mute);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(music.mute);

		PlayerPrefs.SetInt("mute", 1);
		AdsManager.showInterstitial();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.mute);
	}

	[Fact]
	public void TheSceneryMoves()
	{
		Cup();
		System.Func<string, int, bool> anyPlaying = (clip, count) => System.Linq.Enumerable.Range(1, count).Any(i => GameObject.Find(clip == "z1" ? "Crowd1" : "Crowd2").GetComponent<Animation>().IsPlaying(clip + "_anim" + i));
		// For 200 frames each crowd must keep one of its clips playing: one of four for Crowd1 and
		// one of three for Crowd2.
		for (int i = 0; i < 200; i++, Engine.Frame()) Assert.True(anyPlaying("z1", 4) && anyPlaying("z2", 3));
		Assert.True(Until(() => GameObject.Find("Blic1").GetComponent<Animation>().IsPlaying("blic"), 300));
		Transform photographer = GameObject.Find("Fotografas1").transform;
		Vector3 away = photographer.position - TheBall.transform.position;
		// The photographer's right axis must point from him toward the ball, and the billboard
		// must face the same way as the camera.
		Assert.True(Vector3.Distance(photographer.rotation * Vector3.right, -away.normalized) < 0.01f);
		Transform board = GameObject.Find("Billboard1").transform, cam = Camera.main.transform;
		Assert.True(Vector3.Distance(board.forward, cam.forward) < 0.01f);
		Transform shadow = R.playerOBJ.transform.GetChild(0);
		Vector3 offset = R.playerOBJ.transform.position - shadow.position;
		R.playerOBJ.transform.position = new Vector3(2, 0.5f, 3);
		R.playerOBJ.transform.Rotate(Vector3.up, 45);
		Engine.Frame();
		// After the player is moved and turned, the shadow child keeps its world offset and stays
		// unrotated.
		Assert.Equal(offset, R.playerOBJ.transform.position - shadow.position);
		Assert.Equal(Quaternion.identity, shadow.rotation);
		Transform back = R.js1OBJ.transform;
		// The joystick backing's x scale is its y scale divided by the 1920/1080 aspect, so y 1
		// gives x 0.5625.
		Assert.Equal(back.localScale.y / (1920f / 1080f), back.localScale.x, 4);
		Tags tags = GameObject.Find("Tags").GetComponent<Tags>();
		float y = R.b1OBJ.transform.localPosition.y;
		tags.upState(R.b1OBJ);
		// upState lifts the button by 0.2 and downState puts it back.
		Assert.Equal(y + 0.2f, R.b1OBJ.transform.localPosition.y, 4);
		tags.downState(R.b1OBJ);
		Assert.Equal(y, R.b1OBJ.transform.localPosition.y, 4);
		Assert.NotNull(GameObject.Find("Fireworks(Clone)"));
	}
}
