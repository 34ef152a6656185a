// The engine's part for the game's scripts, and no more: builds the scenes in code as their scene files
// would, loads the Menu scene, runs frames and reads one command a line:
//   <Object>.<Method> [arg]   taps the button wired to that handler (an int or a string argument)
//   hit <Object> <Other>      <Other>'s collider enters the trigger of <Object>'s scripts
//   wait <seconds>            lets time pass frame by frame
//   show <Object>             prints the active objects under it
// After each command it prints "[<scene>] <active pages>". The first argument names the prefs file.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>The object that stands for a handler's button where the scripts hide it or switch it off, by "Object.Method" or "Object.Method arg".</summary>
	static Dictionary<string, GameObject> wired = new Dictionary<string, GameObject> ();
	/// <summary>Arrays sized as the scripts index them.</summary>
	static Dictionary<string, int> sizes = new Dictionary<string, int> { { "vids", 25 }, { "lockrs", 5 }, { "bikes", 5 }, { "vtext", 5 }, { "allNewUI", 2 } };

	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? args [0] : "playerprefs.txt");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start (string prefsFile)
	{
		PlayerPrefs.FilePath = prefsFile;
		Engine.scenes ["Menu"] = () => BuildUI (UIManager.DefaultPage.showMenu);
		Engine.scenes ["Help"] = () => Fill (new GameObject ("Help").AddComponent<Help> (), null, null);
		for (int n = 1; n <= 25; n++)
			Engine.scenes ["Level " + n] = BuildLevel;
		new GameObject ("GirlGameConfigs").AddComponent<GirlGameConfigs> ();
		Application.LoadLevel ("Menu");
		Frame ();
		PrintPages ();
	}

	public static void Run (string line)
	{
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (w.Length == 0)
			return;
		if (w [0] == "wait" && w.Length == 2 && float.TryParse (w [1], out seconds)) {
			for (int i = (int)Math.Round (seconds / Engine.frameTime); i > 0; i--)
				Engine.Frame ();
		} else if (w [0] == "show" && w.Length == 2) {
			GameObject go = Find (w [1]);
			if (go == null)
				Console.WriteLine ("no active " + w [1]);
			else
				Show (go.transform, "");
		} else if (w [0] == "hit" && w.Length == 3) {
			Hit (w [1], w [2]);
			Frame ();
		} else if (w [0].Contains (".") && w.Length <= 2) {
			Tap (w [0], w.Length == 2 ? w [1] : null);
			Frame ();
		} else {
			Console.WriteLine ("unknown command: " + line);
		}
		PrintPages ();
	}

	/// <summary>The frame of a tap; where it loads a scene, the next one too, whose Start runs before anything is seen.</summary>
	static void Frame ()
	{
		bool loading = Engine.loading;
		Engine.Frame ();
		if (loading)
			Engine.Frame ();
	}

	static void PrintPages ()
	{
		string pages = string.Empty;
		GameObject ui = Find ("UIManager");
		for (int i = 0; ui != null && i < ui.transform.childCount; i++)
			if (ui.transform.GetChild (i).gameObject.activeSelf)
				pages += " " + ui.transform.GetChild (i).name;
		Console.WriteLine ("[" + Application.loadedLevelName + "]" + pages);
	}

	static GameObject Find (string name)
	{
		foreach (GameObject root in Engine.roots.ToArray ()) {
			GameObject go = Find (root.transform, name);
			if (go != null)
				return go;
		}
		return null;
	}

	static GameObject Find (Transform t, string name)
	{
		if (!t.gameObject.activeInHierarchy)
			return null;
		if (t.name == name)
			return t.gameObject;
		for (int i = 0; i < t.childCount; i++) {
			GameObject go = Find (t.GetChild (i), name);
			if (go != null)
				return go;
		}
		return null;
	}

	static void Tap (string handler, string arg)
	{
		string[] om = handler.Split ('.');
		GameObject button;
		if (wired.TryGetValue (handler + " " + arg, out button) || wired.TryGetValue (handler, out button)) {
			Button b = button.GetComponent<Button> ();
			if (!button.activeInHierarchy || (b != null && !b.interactable)) {
				Console.WriteLine (handler + (arg == null ? "" : " " + arg) + ": its button is " + (button.activeInHierarchy ? "off" : "not shown"));
				return;
			}
		}
		foreach (MonoBehaviour s in Engine.Behaviours ()) {
			MethodInfo m = s.GetType ().GetMethod (om [om.Length - 1]);
			if (s.GetType ().Name != om [0] || !s.gameObject.activeInHierarchy || m == null)
				continue;
			ParameterInfo[] p = m.GetParameters ();
			int n;
			if (p.Length == 0 && arg == null)
				Engine.Send (s, m.Name);
			else if (p.Length == 1 && p [0].ParameterType == typeof(int) && int.TryParse (arg, out n))
				Engine.Send (s, m.Name, n);
			else if (p.Length == 1 && p [0].ParameterType == typeof(string) && arg != null)
				Engine.Send (s, m.Name, arg);
			else
				continue;
			return;
		}
		Console.WriteLine ("nothing to tap for " + handler + (arg == null ? "" : " " + arg));
	}

	static void Hit (string target, string other)
	{
		GameObject a = Find (target), b = Find (other);
		Collider c = b == null ? null : b.GetComponent<Collider> ();
		if (a == null || c == null) {
			Console.WriteLine ("no active " + (a == null ? target : other + " collider"));
			return;
		}
		foreach (MonoBehaviour s in Engine.Behaviours ())
			if (s.gameObject == a)
				Engine.Send (s, "OnTriggerEnter", c);
	}

	/// <summary>An active object and its active children, indented, with a Text's text, an Image's sprite, (off) for a Button not interactable, a playing sound and a local position not zero.</summary>
	static void Show (Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		string line = indent + t.name;
		Text text = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		Button button = t.GetComponent<Button> ();
		AudioSource sound = t.GetComponent<AudioSource> ();
		Vector3 p = t.localPosition;
		if (text != null)
			line += " \"" + text.text + "\"";
		if (image != null && image.sprite != null)
			line += " [" + image.sprite.name + "]";
		if (button != null && !button.interactable)
			line += " (off)";
		if (sound != null && sound.isPlaying)
			line += " playing " + sound.clip.name;
		if (p.x != 0 || p.y != 0 || p.z != 0)
			line += " at " + p;
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++)
			Show (t.GetChild (i), indent + "  ");
	}

	static void Wire (GameObject button, params string[] handlers)
	{
		foreach (string h in handlers)
			wired [h] = button;
	}

	/// <summary>Fills the script's unset public fields (those named in fields, or all) with blank placeholders named after them, made under parent or the script's object.</summary>
	static void Fill (MonoBehaviour script, Transform parent, string fields)
	{
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Array array = f.GetValue (script) as Array;
			if ((f.GetValue (script) != null && (array == null || array.Length > 0)) || (fields != null && Array.IndexOf (fields.Split (' '), f.Name) < 0))
				continue;
			Transform under = parent ?? script.transform;
			if (f.FieldType.IsArray) {
				int n;
				sizes.TryGetValue (f.Name, out n);
				array = Array.CreateInstance (f.FieldType.GetElementType (), n);
				for (int i = 0; i < n; i++)
					array.SetValue (Make (f.FieldType.GetElementType (), f.Name + (i + 1), under), i);
				f.SetValue (script, array);
			} else if (Make (f.FieldType, f.Name, under) is object v) {
				f.SetValue (script, v);
			}
		}
	}

	static object Make (Type type, string name, Transform parent)
	{
		if (type == typeof(Sprite))
			return new Sprite { name = name, rect = new Rect (0, 0, 120, 120) };
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		if (type == typeof(Material))
			return new Material { name = name };
		if (type != typeof(GameObject) && type != typeof(Text) && type != typeof(Image) && type != typeof(Button))
			return null;
		GameObject go = Child (parent, name);
		if (type == typeof(Text))
			return go.AddComponent<Text> ();
		if (type == typeof(Image))
			return go.AddComponent<Image> ();
		if (type == typeof(Button))
			return go.AddComponent<Button> ();
		return go;
	}

	/// <summary>A child of a UI object is a UI object.</summary>
	static GameObject Child (Transform parent, string name)
	{
		GameObject go = parent is RectTransform ? new GameObject (name, typeof(RectTransform)) : new GameObject (name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>NewUI and RPlayer, then UIManager with its pages, as in both the Menu and the level scenes.</summary>
	static void BuildUI (UIManager.DefaultPage page)
	{
		Fill (new GameObject ("NewUI").AddComponent<NewUI> (), null, null);
		Fill (new GameObject ("RPlayer").AddComponent<RPlayer> (), null, null);
		UIManager ui = new GameObject ("UIManager", typeof(RectTransform)).AddComponent<UIManager> ();
		ui.showingpage = page;
		Fill (ui, null, null);

		Menu menu = ui.Menu.AddComponent<Menu> ();
		Fill (menu, null, null);
		Wire (menu.OnBtn, "Menu.On_Click");
		Wire (menu.OffBtn, "Menu.Off_Click");
		Setting setting = ui.Setting.AddComponent<Setting> ();
		Fill (setting, null, null);
		Wire (setting.OnBtn, "Setting.On_Click");
		Wire (setting.OffBtn, "Setting.Off_Click");

		Shop shop = ui.Shop.AddComponent<Shop> ();
		Fill (shop, null, null);
		GameObject[] icons = { shop.icn1, shop.icn2, shop.icn3, shop.icn4 };
		string[] buys = { "OnNoAdsClick", "OnUnlockBikesClick", "OnUnlockLevelsClick", "OnUnlockBikesnLevelsClick" };
		for (int i = 0; i < 4; i++) {
			icons [i].AddComponent<Button> ();
			for (int c = 0; c < 3; c++)
				Child (icons [i].transform, "part" + c);
			Wire (icons [i], "Shop." + buys [i]);
		}

		SelectLevel levels = ui.LevelSelection.AddComponent<SelectLevel> ();
		Fill (levels, null, null);
		for (int n = 1; n <= 25; n++) {
			GameObject icon = Child (levels.LRoot.transform, "Level" + n);
			icon.AddComponent<Image> ();
			icon.AddComponent<Button> ();
			Child (icon.transform, "lock");
			Wire (icon, "SelectLevel.OnIconClick " + n);
			Child (Child (levels.vids [n - 1].transform, "video").transform, "count").AddComponent<Text> ();
			Wire (levels.vids [n - 1], "SelectLevel.OnVidClick " + n);
		}
		levels.vids [0].SetActive (false);
		Wire (levels.unlockbtn.gameObject, "SelectLevel.UnlockALlLevels");

		Upgrade garage = ui.Upgrade.AddComponent<Upgrade> ();
		Fill (garage, null, null);
		for (int n = 1; n <= 5; n++) {
			GameObject locked = Child (garage.lockrs [n - 1].transform, "locked");
			garage.vtext [n - 1].transform.parent = locked.transform;
			Wire (locked, "Upgrade.OnBuyClick " + n, "Upgrade.WatchVideoUnlock " + n);
			Wire (Child (garage.lockrs [n - 1].transform, "open"), "Upgrade.UsingBike " + n);
		}
		Wire (garage.lockrs [1].transform.GetChild (0).gameObject, "Upgrade.ShareSecondBike");
		Wire (garage.lockrs [3].transform.GetChild (0).gameObject, "Upgrade.ShareFourthBike");
		Wire (garage.nxt.gameObject, "Upgrade.OnNextBikeClick");
		Wire (garage.prev.gameObject, "Upgrade.OnPrevBikeClick");
		Wire (garage.unlockall.gameObject, "Upgrade.UnlockAllBikes");

		ui.Pause.AddComponent<Pause> ();
		Fail fail = ui.Fail.AddComponent<Fail> ();
		Fill (fail, null, "instantpage failpage");
		Fill (fail, fail.instantpage.transform, "_closetimer crashtxt crashvid watchVideoBtn FreeResumesBtn ResumeNow");
		Fill (fail, fail.failpage.transform, null);
		Wire (fail.instantpage, "Fail.OnCloseIns");
		Wire (fail.watchVideoBtn, "Fail.ResumeOnVideoInsClick");
		Wire (fail.FreeResumesBtn, "Fail.FreeResumes");
		Wire (fail.ResumeNow, "Fail.resumeGameDone");
		Wire (fail.homebtn, "Fail.OnHomeClick");
		Wire (fail.replaybtn, "Fail.OnReplayClick");
		Wire (fail.vid2, "Fail.WatchVideo_200coinsClick");
	}

	/// <summary>A level: the UI, the rider with its checkpoints, the finish, the plane and the bike's material.</summary>
	static void BuildLevel ()
	{
		BuildUI (UIManager.DefaultPage.None);
		GameObject rider = new GameObject ("char_anim");
		rider.AddComponent<Collider> ();
		CheckPointController checkpoints = rider.AddComponent<CheckPointController> ();
		Child (rider.transform, "collider_03").AddComponent<Collider> ();
		checkpoints.checkpoints = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			checkpoints.checkpoints [i] = new GameObject ("CheckPoint" + (i + 1));
			checkpoints.checkpoints [i].AddComponent<Collider> ();
			checkpoints.checkpoints [i].transform.position = new Vector3 (400 * (i + 1), 0, 0);
		}
		GameObject finish = new GameObject ("Finish");
		finish.AddComponent<Collider> ();
		finish.AddComponent<LCCheck> ();
		GameObject zone = new GameObject ("PlaneZone");
		zone.AddComponent<Collider> ();
		zone.AddComponent<PlaneController> ();
		BezierController plane = Child (zone.transform, "Plane").AddComponent<BezierController> ();
		plane.p0 = plane.transform.position = new Vector3 (0, 100, 0);
		plane.p1 = new Vector3 (300, 200, 0);
		plane.p2 = new Vector3 (600, 200, 0);
		plane.p3 = new Vector3 (900, 100, 0);
		UpgradeColors bike = new GameObject ("Bike").AddComponent<UpgradeColors> ();
		Fill (bike, null, null);
		bike.col1 = new Color (1, 0, 0);
		bike.col2 = new Color (0, 0, 1);
		bike.col3 = new Color (0, 1, 0);
		bike.col4 = new Color (1, 1, 0);
		bike.col5 = new Color (0, 0, 0);
	}
}
