using System;
using UnityEngine;

/// <summary>
/// The start: plays the host. Registers the scenes, loads the loading scene, then reads commands
/// from standard input, one a line, and prints the text dump after each.
/// Settings (args `key=value`, else environment variables GAME_PREFS, GAME_WIDTH, GAME_HEIGHT,
/// GAME_SETTLE): prefs (PlayerPrefs file, default ./playerprefs.txt), width, height (screen
/// pixels, default 800 x 480), settle (frames run after each command, default 60).
/// `replay` plays the host's part of the replay: the match's recording (taken at a height of 610 or
/// more) saved as JSON, read back and played from the match's first frame.
/// </summary>
public static class Program
{
	public static int Settle = 60;

	public static void Main(string[] args)
	{
		Host.PlayerPrefsPath = Setting(args, "prefs", "playerprefs.txt");
		Host.ScreenWidth = int.Parse(Setting(args, "width", "800"));
		Host.ScreenHeight = int.Parse(Setting(args, "height", "480"));
		Settle = int.Parse(Setting(args, "settle", "60"));
		Scenes.RegisterAll();
		Host.LoadScene("GameLoading");
		Host.RunFrames(Settle + 30);
		Console.Write(Host.Dump());
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			string error = Run(line);
			string dump = Host.Dump() + Match();
			Console.Write(error != null ? error + "\n" : dump.Length > 0 ? dump : "(nothing shown)\n");
		}
		if (!Host.QuitRequested)
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// In the match, where the scene is 3D and not in the text dump: the ball and the user's player.
	/// </summary>
	static string Match()
	{
		SoccerPitch pitch = SoccerPitch.GetInstance();
		if (pitch == null)
		{
			return "";
		}
		Player user = pitch.m_dSoccerPitchData.m_pMyControlPlayer.m_dMyControlePlayerData.controlPlayer;
		return "ball: " + SoccerBall.Pos() + "\nuser " + user.name + ": " + user.Pos() + "\n";
	}

	static string Setting(string[] args, string key, string fallback)
	{
		foreach (string a in args)
		{
			if (a.StartsWith(key + "="))
			{
				return a.Substring(key.Length + 1);
			}
		}
		return Environment.GetEnvironmentVariable("GAME_" + key.ToUpper()) ?? fallback;
	}

	/// <summary>
	/// Runs one command and the frames it needs; returns an error text, or null.
	/// frames N | tap OBJECT | drag X0 Y0 X1 Y1 [N] | hold OBJECT N | key NAME | send HIDE SHOW |
	/// ball X Y Z VX VY VZ | replay | quit
	/// </summary>
	public static string Run(string line)
	{
		string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w[0])
			{
			case "frames":
				Host.RunFrames(int.Parse(w[1]));
				return null;
			case "tap":
			case "hold":
				Vector2 p;
				string error = Centre(w[1], out p);
				if (error != null)
				{
					return error;
				}
				Touch(TouchPhase.Began, p, Vector2.zero);
				for (int i = w[0] == "hold" ? int.Parse(w[2]) : 0; i > 0; i--)
				{
					Touch(TouchPhase.Stationary, p, Vector2.zero);
				}
				Touch(TouchPhase.Ended, p, Vector2.zero);
				break;
			case "drag":
				Vector2 a = new Vector2(F(w[1]), F(w[2])), b = new Vector2(F(w[3]), F(w[4]));
				Touch(TouchPhase.Began, a, Vector2.zero);
				Touch(TouchPhase.Moved, b, b - a);
				for (int i = w.Length > 5 ? int.Parse(w[5]) : 0; i > 0; i--)
				{
					Touch(TouchPhase.Stationary, b, Vector2.zero);
				}
				Touch(TouchPhase.Ended, b, Vector2.zero);
				break;
			case "key":
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				break;
			case "send":
				UI_Manage.GetInstance().HandleMessage(Message(w[1]), Message(w[2]));
				break;
			case "ball":
				FootballScene.SetBall(new Vector3(F(w[1]), F(w[2]), F(w[3])), new Vector3(F(w[4]), F(w[5]), F(w[6])));
				Host.RunFrames(1);
				return null;
			case "replay":
				Test.GetInstance().WriteInputPoolToLitJson();
				Test.GetInstance().ResumeInputPool();
				SoccerPitch.isPlayingBack = true;
				Application.LoadLevelAsync("football");
				break;
			case "quit":
				Application.Quit();
				return null;
			default:
				return "unknown command: " + w[0];
			}
		}
		catch (Exception e)
		{
			return "bad command: " + line + " (" + e.Message + ")";
		}
		Host.RunFrames(Settle);
		return null;
	}

	public static void Touch(TouchPhase phase, Vector2 position, Vector2 delta)
	{
		Host.AddTouch(phase, position, delta);
		Host.RunFrames(1);
	}

	static float F(string s)
	{
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	static UI_Manage_Message Message(string name)
	{
		return (UI_Manage_Message)Enum.Parse(typeof(UI_Manage_Message), name);
	}

	/// <summary>
	/// The screen point at the centre of the object's GUITexture, drawn by its button's camera.
	/// </summary>
	public static string Centre(string name, out Vector2 p)
	{
		p = Vector2.zero;
		GameObject go = Host.Find(name);
		if (go == null || go.guiTexture == null)
		{
			return "no object with a GUITexture named " + name;
		}
		MyButton button = go.GetComponent<MyButton>();
		Rect r = go.guiTexture.GetScreenRect(button != null ? button.renderCam : null);
		p = new Vector2(r.x + r.width * 0.5f, r.y + r.height * 0.5f);
		return null;
	}
}
