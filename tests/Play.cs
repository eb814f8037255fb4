// Drives the game as the host does: scene 0 from the host's builder, real frames and touches.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public const float OriginX = 0.18f * 1920, OriginY = 0.17f * 1080;

	public static Refs R { get { return Refs.Instance; } }
	public static PlayerMovement P1 { get { return R.playerOBJ.GetComponent<PlayerMovement>(); } }
	public static OpponentMovement Cpu { get { return R.opponentOBJ.GetComponent<OpponentMovement>(); } }
	public static HandleScore Score { get { return GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>(); } }
	public static HandleTime Clock { get { return R.laikasOBJ.GetComponent<HandleTime>(); } }
	public static GameObject TheBall { get { return R.ballOBJ; } }

	// A new game: everything the last test left is gone; statics the scene does not reset are set back.
	public static void Start(int seed = 1, int adsNumber = 0)
	{
		Engine.Echo = false;
		Engine.Reset(seed);
		CameraLerp.LerpCamera = CameraLerp.ChangeCam = false;
		MenuAnimationsController.next = playNext.current = null;
		Refs.selectHero1 = Refs.selectMultipleHero1 = 0;
		Refs.selectMultipleHero2 = 1;
		Tags.badLuck = AMenu.isFirst = false;
		StandIn.Android.Decode.Number = adsNumber;
		SceneZero.Register();
		Engine.LoadScene(0);
		Engine.Frame();
	}

	public static void Send(string name, string method, object arg = null) { GameObject.Find(name).SendMessage(method, arg); }

	public static bool Until(Func<bool> done, int frames = 1500)
	{
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
		return done();
	}

	public static bool KickedOff() { return P1.enabled && !R.perejimasOBJ.activeSelf; }

	public static void Duel()
	{
		Start();
		Send("btn_twoplayers", "twoplayers");
		Send("MainMenu", "openNext");
		Assert.True(Until(KickedOff));
		Engine.Frame();
	}

	// The cup with hero number (1..6), the computer opponent held still unless told otherwise.
	public static void Cup(int hero = 1, bool cpuMoves = false)
	{
		Start();
		Send("btn_worldcup", "worldcup");
		Send("MainMenu", "openNext");
		for (int i = 1; i < hero; i++) Send("btn_toggleHeroOne", "toggle", 1);
		Send("btn_play", "play");
		Assert.True(Until(KickedOff));
		Cpu.enabled = cpuMoves;
		Engine.Frame();
	}

	// Runs the clock out at goals1-goals2; true once the result shows.
	public static bool EndMatch(int goals1, int goals2)
	{
		Score.score1 = goals1;
		Score.score2 = goals2;
		Clock.laikas = 0.6f;
		return Until(() => Result() != null, 60);
	}

	// A cup draw, until play goes on in overtime.
	public static bool Overtime() { return EndMatch(0, 0) && Until(() => P1.enabled && Tags.overtime, 600); }

	// True once scene 0 has been loaded again.
	public static bool Reloaded()
	{
		Refs first = R;
		return Until(() => R != first, 500);
	}

	public static void Tap(float x, float y)
	{
		Engine.Touch(9, x, y);
		Engine.Frame();
		Engine.Lift(9);
		Engine.Frame();
	}

	// The loose ball put at a spot, still.
	public static void BallAt(Vector3 at)
	{
		TheBall.transform.position = at;
		TheBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	// Player 1 at a spot, turned to a facing, takes the ball, charges a full kick and shoots.
	public static void ShotAt(Vector3 spot, float facing)
	{
		R.playerOBJ.transform.position = spot;
		R.playerOBJ.transform.localEulerAngles = new Vector3(0, facing, 0);
		BallAt(spot + new Vector3(0.4f, -0.25f, 0));
		Assert.True(Until(() => TheBall.transform.parent != null, 5));
		Engine.Touch(3, 1800, 200);
		Engine.Frames(40);
		Engine.Lift(3);
		Engine.Frame();
	}

	public static bool Printed(string text) { return Engine.Lines.Any(l => l.Contains(text)); }
	public static int Count(string text) { return Engine.Lines.Count(l => l.Contains(text)); }
	public static AudioSource Sound(int i) { return Sounds.manager.GetComponents<AudioSource>()[i]; }
	public static string Result()
	{
		GameObject image = R.postWindowOBJ.transform.GetChild(0).gameObject;
		return image.activeSelf ? image.GetComponent<UnityEngine.UI.Image>().sprite.name : null;
	}
}
