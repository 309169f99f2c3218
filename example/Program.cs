/*
 * Builds the scene the scripts look up by name, runs it a frame at a time and prints what it
 * shows. Load clears Engine, stores the saved weapon, creates the menu buttons, the scope overlay,
 * the announcer, eight weapons and the crosshair, and then runs one frame so that every behaviour
 * gets Awake and Start. Main and the tests then drive the scene through Click, Wait and direct
 * field writes. The static fields let PrintState and the tests read the scene that the last Load
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene the scripts expect in code, runs frames and delivers
/// NGUI's clicks.
/// </summary>
public static class Program {

	/// <summary>
	/// Replaced by each Load and null until the first one.
	/// </summary>
	public static MapSelection menu;
	public static WeaponManager weaponManager;
	public static GameObject crosshair;
	/// <summary>
	/// Names of the objects made by "throw", in order. PrintState lists the ones still in the
	/// scene, and Load empties it.
	/// </summary>
	static readonly List<string> thrown = new List<string>();

	// dotnet run --project example -- SAVED_WEAPON COMMAND ARG ...
	public static void Main(string[] args)
	{
		// args[0] must parse as an int. The rest are command and argument pairs, so "wait 0.5"
		// takes two entries.
		Load(int.Parse(args[0]));
		for (int i = 1; i < args.Length; i += 2)
		{
			// Read before the switch, so every command needs an argument after it.
			string arg = args[i + 1];
			switch (args[i])
			{
				case "click": Click(arg); break;
				case "aim": weaponManager.SelectedWeapon.aimed = arg == "on"; break;
				// "Ownage", for example, sets the static flag isOwnage. GetField is case-sensitive
				// and gives null for a name it doesn't know, and SetValue then throws.
				case "kill": typeof(KillingSoundsEffects).GetField("is" + arg).SetValue(null, true); break;
				case "throw": new GameObject(arg).AddComponent<WaitForDestroy>(); thrown.Add(arg); break;
				case "timescale": Time.timeScale = float.Parse(arg); break;
				// Prints after every wait, so each wait in a run adds two lines of state.
				case "wait": Wait(float.Parse(arg)); PrintState(); break;
				default: throw new ArgumentException("unknown command: " + args[i]);
			}
		}
	}

	/// <summary>
	/// Clears the scene, stores the loadout the player saved before the match, builds the scene
	/// and runs its first frame.
	/// </summary>
	public static void Load(int savedWeapon)
	{
		// Without the clear, objects from an earlier load would stay in Engine.objects, and Find,
		// which returns the first match, could hit the old ones. It also resets game time and
		// timeScale.
		Engine.Clear();
		thrown.Clear();
		// Stored before the first frame, the only point where scripts get Awake and Start.
		EncryptedPlayerPrefs.SetInt("selectedWeapon", savedWeapon);

		// Every object has to exist before the Frame call at the end of Load.
		// RoomMultiplayerMenu's Awake, for example, finds zoomUi even though zoomUi is created
		// after it.
		menu = new GameObject("MapSelection").AddComponent<MapSelection>();
		menu.btnMaps = Buttons("btnMap", 3);
		// Borders are bare objects with no sprite or collider, so only their active flag shows.
		menu.borders = Enumerable.Range(1, 3).Select(i => new GameObject("border" + i)).ToArray();
		menu.btnGameModes = Buttons("btnMode", 2);
		menu.btnPlayerCount = Buttons("btnPlayers", 4);

		new GameObject("RoomMultiplayerMenu").AddComponent<RoomMultiplayerMenu>();
		new GameObject("zoomUi").AddComponent<UISprite>().alpha = 0;
		Button("btnKnifeGun");

		GameObject announcer = new GameObject("KillingSoundsEffects");
		announcer.AddComponent<AudioSource>();
		KillingSoundsEffects killingSounds = announcer.AddComponent<KillingSoundsEffects>();
		// Each AudioClip field gets a clip named after the field, so a play prints that name.
		foreach (FieldInfo field in typeof(KillingSoundsEffects).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(killingSounds, new AudioClip(field.Name));

		GameObject weapons = new GameObject("WeaponManager");
		weapons.AddComponent<AudioSource>();
		weaponManager = weapons.AddComponent<WeaponManager>();
		weaponManager.takeInAudio = new AudioClip("takeIn");
		weaponManager.allWeapons = new List<WeaponScript>();
		for (int i = 1; i <= 8; i++)
		{
			GameObject weapon = new GameObject("weapon" + i);
			// Parenting puts the weapons in the manager's hierarchy.
			weapon.transform.parent = weapons.transform;
			weaponManager.allWeapons.Add(weapon.AddComponent<WeaponScript>());
		}
		crosshair = new GameObject("crosshair");
		// allWeapons[0] is weapon1, the only weapon with a scope, and its scope deactivates the
		// crosshair.
		weaponManager.allWeapons[0].gameObject.AddComponent<SniperScope>().objectsToDeactivate = new GameObject[] { crosshair };

		// Game time goes from 0 to 0.1 s.
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// As NGUI's camera: a click reaches the button only while its Collider is enabled.
	/// </summary>
	public static void Click(string name)
	{
		// Find skips inactive objects, so a missing or inactive name gives null and the next line
		// throws.
		GameObject button = GameObject.Find(name);
		if (button.GetComponent<Collider>().enabled)
			button.SendMessage("OnClick");
	}

	// Frames of 0.1 s.
	public static void Wait(float seconds)
	{
		// The 0.001 keeps float error from adding a frame: 0.6f / 0.1f can come out just above 6,
		// and ceil(6.0000002 - 0.001) is 6. A wait of 0.05 gives one frame, and 0 gives none.
		for (int i = 0; i < Math.Ceiling(seconds / 0.1f - 0.001f); i++)
			Engine.Frame(0.1f);
	}

	static GameObject Button(string name)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<UISprite>();
		button.AddComponent<Collider>();
		return button;
	}

	static GameObject[] Buttons(string name, int count)
	{
		// For example, Buttons("btnMap", 3) gives btnMap1, btnMap2 and btnMap3.
		return Enumerable.Range(1, count).Select(i => Button(name + i)).ToArray();
	}

	static string Alphas(GameObject[] buttons)
	{
		return string.Join(" ", buttons.Select(b => b.GetComponent<UISprite>().alpha));
	}

	static string OnOff(bool on)
	{
		return on ? "on" : "off";
	}

	static void PrintState()
	{
		Console.WriteLine("menu: maps {0} | borders {1} | modes {2} | players {3}", Alphas(menu.btnMaps),
			string.Join(" ", menu.borders.Select(b => OnOff(b.activeSelf))), Alphas(menu.btnGameModes), Alphas(menu.btnPlayerCount));
		GameObject button = GameObject.Find("btnKnifeGun");
		UISprite sprite = button.GetComponent<UISprite>();
		Console.WriteLine("match: weapon {0} | active {1} | btnKnifeGun {2} {3} {4} | zoomUi {5} | slowZoom {6} | crosshair {7} | projectiles {8}",
			weaponManager.SelectedWeapon.name, string.Join(" ", weaponManager.allWeapons.Where(w => w.gameObject.activeSelf).Select(w => w.name)),
			sprite.spriteName, sprite.alpha, OnOff(button.GetComponent<Collider>().enabled), RoomMultiplayerMenu.zoomUi.alpha,
			SniperScope.slowZoom, OnOff(crosshair.activeSelf), string.Join(" ", thrown.Where(name => GameObject.Find(name) != null)));
	}
}
