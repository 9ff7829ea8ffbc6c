// The host's part: builds the Home, Garage or Sample screen as its scene would hold it, runs Start,
// then plays the commands read from standard input, a frame after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
	public static void Main(string[] args)
	{
		if (Array.IndexOf(args, "Android") >= 0)
			Application.platform = RuntimePlatform.Android;
		Load(Array.Find(args, arg => arg != "Android") ?? "Home");
		string line;
		while ((line = Console.ReadLine()) != null)
			Play(line);
	}

	/// <summary>Builds the screen in place of the old one and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Host.Clear();
		if (scene == "Sample")
			new GameObject("SampleInfo").AddComponent<SampleInfo>();
		else
		{
			AudioSource buttonClick = new GameObject("buttonClick").AddComponent<AudioSource>();
			GameObject loadingWindow = new GameObject("loadingWindow");
			new GameObject("admobPrefab").AddComponent<AdmobTestUI>();
			Texture2D normal = new Texture2D { name = "normal" };
			Texture2D selected = new Texture2D { name = "selected" };
			if (scene == "Home")
			{
				new GameObject("bgSound").AddComponent<AudioSource>();
				new GameObject("menuWindow");
				new GameObject("carMenuWindow");
				GUIText infoText = new GameObject("infoWindow").AddComponent<GUIText>();
				new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
				new GameObject("LBAndAchScript").AddComponent<LBAndAchScript>();
				foreach (MainMenuButtons.HomeUIBtn role in Enum.GetValues<MainMenuButtons.HomeUIBtn>())
				{
					MainMenuButtons button = Button(role.ToString()).AddComponent<MainMenuButtons>();
					button.btns = role;
					button.normal_texture = normal;
					button.selectr_texture = selected;
					button._buttonClick = "buttonClick";
					button._bgSound = "bgSound";
					button._windowOwned = "menuWindow";
					button._otherWindow = role == MainMenuButtons.HomeUIBtn.StartGame ? "infoWindow" : "carMenuWindow";
					button._loadingWindow = "loadingWindow";
					button._infoText = infoText;
				}
			}
			else
			{
				GameObject showRoom = new GameObject("showRoomWindow");
				GameObject inventory = new GameObject("inventoryWindow");
				AudioClip click = new AudioClip { name = "click" };
				foreach (GarageButtons.GarageUIBtn role in Enum.GetValues<GarageButtons.GarageUIBtn>())
				{
					GarageButtons button = Button(role.ToString()).AddComponent<GarageButtons>();
					button.btns = role;
					button.normal_texture = normal;
					button.selectr_texture = selected;
					button.soundClip = click;
					button.audio_Source = buttonClick;
					button.windowOwned = showRoom;
					button.otherWindow = inventory;
					button.loadingWindow = loadingWindow;
				}
			}
		}
		Host.Frame();
	}

	/// <summary>A button object with a screen rectangle of its own.</summary>
	static GameObject Button(string name)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 40 * Host.objects.Count, 100, 40);
		return button;
	}

	/// <summary>
	/// Plays one command, then a frame: click NAME, touch NAME [off], key KEY, wait SECONDS,
	/// pref KEY VALUE, send OBJECT METHOD. Loads Home or Garage when the game asked for it.
	/// </summary>
	public static void Play(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ');
		GameObject target = Host.objects.Find(o => o.name == words[1]);
		switch (words[0])
		{
			case "click":
				if (target == null)
					Host.pressed = words[1];
				else
				{
					target.SendMessage("OnMouseEnter");
					target.SendMessage("OnMouseUp");
					target.SendMessage("OnMouseExit");
				}
				break;
			case "touch":
				Rect rect = target.GetComponent<GUITexture>().pixelInset;
				Vector2 over = new Vector2(rect.x + 1, rect.y + 1);
				Host.touches = new[] { new Touch { phase = TouchPhase.Began, position = over } };
				Host.Frame();
				Vector2 end = words.Length > 2 ? new Vector2(-1, -1) : over;
				Host.touches = new[] { new Touch { phase = TouchPhase.Ended, position = end } };
				break;
			case "key":
				Host.keys.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				Host.time += float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "send":
				target.SendMessage(words[2]);
				break;
		}
		Host.Frame();
		string scene = Host.loading;
		Host.loading = null;
		if (scene == "Home" || scene == "Garage")
			Load(scene);
	}
}
