using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: loads the scenes, runs frames at 30 a second on a 1280x720 screen and
/// passes on the commands of the example's input, one a line.
/// </summary>
public static class Host
{
	public const float FrameTime = 1f / 30f;

	/// <summary>A fresh start: the commands (such as pref) run before scene is loaded.</summary>
	public static void Start(string scene, params string[] commands)
	{
		EngineHost.Reset();
		Scenes.Register();
		foreach (string command in commands) Run(command);
		Application.LoadLevel(scene);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame(FrameTime);
	}

	/// <summary>Runs one command; returns what it prints (show alone prints).</summary>
	public static string Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#")) return "";
		switch (word[0])
		{
			case "scene": Application.LoadLevel(word[1]); break;
			case "frames": Frames(int.Parse(word[1])); break;
			case "hold": EngineHost.SetKey(Enum.Parse<KeyCode>(word[1]), true); break;
			case "release": EngineHost.SetKey(Enum.Parse<KeyCode>(word[1]), false); break;
			case "tap": Drag(word[1], 0f, 0f, 1); break;
			case "drag": Drag(word[1], float.Parse(word[2], CultureInfo.InvariantCulture), float.Parse(word[3], CultureInfo.InvariantCulture), 10); break;
			case "touch": Touch(word[1]); break;
			case "jump": DinoController.myScript.JumpFromButton(); break;
			case "pref":
				if (int.TryParse(word[2], out int number)) PlayerPrefs.SetInt(word[1], number);
				else PlayerPrefs.SetString(word[1], word[2]);
				break;
			case "show": return Show();
			default: throw new ArgumentException("unknown command: " + line);
		}
		return "";
	}

	/// <summary>Presses at the centre of the named GUITexture, moves by dx, dy pixels over steps
	/// frames, and releases a frame later.</summary>
	static void Drag(string name, float dx, float dy, int steps)
	{
		GUITexture texture = EngineHost.Objects.Where(o => o.name == name && o.GetComponent<GUITexture>() != null)
			.OrderByDescending(o => o.activeInHierarchy).First().GetComponent<GUITexture>();
		Rect r = texture.GetScreenRect();
		Vector3 at = new Vector3(r.x + r.width / 2f, r.y + r.height / 2f, 0f);
		EngineHost.SetMouse(at, true);
		Frames(1);
		for (int i = 1; i < steps; i++)
		{
			EngineHost.SetMouse(at + new Vector3(dx, dy, 0f) * i / (steps - 1), true);
			Frames(1);
		}
		EngineHost.SetMouse(Input.mousePosition, false);
		Frames(1);
	}

	/// <summary>The dino touches the first active object with tag for a frame.</summary>
	public static void Touch(string tag)
	{
		EngineHost.Contact(GameObject.FindGameObjectWithTag("Dinos"), GameObject.FindGameObjectWithTag(tag));
		Frames(1);
	}

	/// <summary>The scene's name and what the screen shows: where the dino the view follows is,
	/// and the texts and pictures drawn on it.</summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		if (Application.loadedLevelName == "City_Theme" || Application.loadedLevelName == "Forest_Final")
		{
			Transform dino = DinoController.myScript.transform;
			screen.AppendLine("dino at " + dino.position + " facing " + dino.eulerAngles.y.ToString("F0", CultureInfo.InvariantCulture));
		}
		foreach (GameObject o in EngineHost.Objects.Where(o => o.activeInHierarchy))
		{
			GUIText label = o.GetComponent<GUIText>();
			Vector3 p = o.transform.position;
			if (label != null && label.enabled && label.text != "" && label.color.a > 0f && p.x >= 0f && p.x <= 1f && p.y >= 0f && p.y <= 1f)
			{
				screen.AppendLine("text " + o.name + ": " + label.text.Replace("\n", " / "));
			}
			Text text = o.GetComponent<Text>();
			if (text != null && text.enabled && text.text != "") screen.AppendLine("text " + o.name + ": " + text.text);
			GUITexture picture = o.GetComponent<GUITexture>();
			Rect r = picture == null ? new Rect() : picture.GetScreenRect();
			if (picture != null && picture.color.a > 0f && r.width > 0f && r.x < Screen.width && r.x + r.width > 0f && r.y < Screen.height && r.y + r.height > 0f) screen.AppendLine("picture " + o.name + " " + r);
		}
		return screen.ToString();
	}
}
