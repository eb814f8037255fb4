// The game host: does the engine's part. It loads scene 0, then runs frames on commands typed on
// standard input, one a line (see README): frames N, touch ID X Y, lift ID, send OBJECT METHOD [ARG],
// show. End of input ends it.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Invariant culture makes float.Parse read "touch 1 960.5 540" with a dot as the decimal
		// point, and makes the vectors and "F2" numbers printed by show use dots, whatever the
		// machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Points streamingAssetsPath at a StreamingAssets folder beside the built program, before
		// any scene is loaded.
		Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		// Scene 0 has to be registered with its builder before LoadScene(0) can build it.
		SceneZero.Register();
		Engine.LoadScene(0);
		Console.WriteLine("scene 0 loaded; 1920x1080, 1/60 s a frame");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splitting on spaces and tabs and dropping empty pieces lets "  lift   2" give the
			// two words "lift" and "2".
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			// A missing argument (IndexOutOfRangeException) or a number that does not parse
			// (FormatException) prints "? " and the line, and reading goes on; any other exception
			// is not caught here.
			try { Run(w); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line.Trim()); }
		}
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "frames": Engine.Frames(int.Parse(w[1])); break;
			case "touch": Engine.Touch(int.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])); break;
			case "lift": Engine.Lift(int.Parse(w[1])); break;
			case "send":
				// Find only reaches active objects, hence the wording of the reply below.
				GameObject go = GameObject.Find(w[1]);
				if (go == null) { Console.WriteLine("no active object " + w[1]); break; }
				int number;
				// Every word after the method name is joined back with single spaces into one
				// argument. So "send X M 3" passes the int 3, "send X M 1 2" passes the string "1
				// 2", and "send X M" passes nothing.
				string text = w.Length > 3 ? string.Join(" ", w.Skip(3)) : null;
				if (text == null) go.SendMessage(w[2]);
				else if (int.TryParse(text, out number)) go.SendMessage(w[2], number);
				else go.SendMessage(w[2], text);
				break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("? " + string.Join(" ", w)); break;
		}
	}

	/// <summary>What the screen holds, as text.</summary>
	public static string Show()
	{
		Refs r = Refs.Instance;
		var s = new System.Text.StringBuilder();
		string[] menus = { "Main", "SelectMenu1", "PauseMenu", "MenuBackground", "World", "Perejimas", "KickBar", "PauseBtn" };
		// Each name is listed only while Find sees it, that is, while it is active.
		s.AppendLine("active: " + string.Join(" ", menus.Where(m => GameObject.Find(m) != null)));
		// The two score texts are joined with no separator, so scores 2 and 1 print "21".
		s.AppendLine("clock: \"" + Text("Laikas") + "\"  score: \"" + Text("Score1") + Text("Score2") + "\"");
		// The result image is PostWindow's first child, ResultImage as SceneZero builds it; its
		// sprite name shows only while it is switched on itself.
		GameObject result = r.postWindowOBJ.transform.GetChild(0).gameObject;
		s.AppendLine("result: " + (result.activeSelf ? result.GetComponent<Image>().sprite.name : "-"));
		s.AppendLine("player: " + Pose(r.playerOBJ) + "  opponent: " + Pose(r.opponentOBJ));
		Transform carrier = r.ballOBJ.transform.parent;
		// A ball with a parent is reported as carried by that parent.
		s.AppendLine("ball: " + r.ballOBJ.transform.position + " " + (carrier == null ? "loose" : "carried by " + carrier.name));
		s.AppendLine("keepers z: " + r.keeper1OBJ.transform.position.z.ToString("F2") + " " + r.keeper2OBJ.transform.position.z.ToString("F2"));
		s.AppendLine("kick power: " + r.playerOBJ.GetComponent<PlayerMovement>().spyrioGreitis + " / " + r.opponentOBJ.GetComponent<PlayerTwo>().spyrioGreitis
			+ "  bar: " + r.KickBar.transform.GetChild(0).GetChild(1).localScale.x.ToString("F2"));
		s.AppendLine("cup: " + Tags.worldcup + " step " + Tags.step + "  overtime: " + Tags.overtime + "  duel: " + r.gameControllerOBJ.GetComponent<KeepersMove>().duel);
		Transform cam = Camera.main.transform;
		s.AppendLine("camera: " + cam.position + " rot " + cam.eulerAngles);
		return s.ToString();
	}

	/// <summary>
	/// A tag with no object found gives an empty string, not an error.
	/// </summary>
	static string Text(string tag) { GameObject go = GameObject.FindGameObjectWithTag(tag); return go == null ? "" : go.GetComponent<TextMesh>().text; }

	static string Pose(GameObject go)
	{
		// Gives the position and the yaw rounded to whole degrees, or "hidden" while the object
		// itself is off (activeSelf ignores its parents).
		return go.activeSelf ? go.transform.position + " facing " + go.transform.eulerAngles.y.ToString("F0") : "hidden";
	}
}
