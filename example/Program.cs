// The start: plays the Unity player's part. It registers a builder for each scene and prefab of the
// game (objects named after the fields that hold them, sprites without images), loads "Splash", then
// runs the commands it reads on standard input. Time passes only through commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds every scene from code when it loads: Open gives Engine a builder per scene name and
/// prefab path, and each builder makes objects with Obj and Add and fills its components' fields
/// with them. Main then passes each input line to Run until input ends or Engine.quit is set. Run
/// turns a command into input changes, direct edits or reflection: load, key, release, touch,
/// click, press, lift and send each advance one frame through Engine.Frame, wait advances many, and
/// move, turn, set, show and data run no frame. Show and Data print positions, plain component
/// values and saved data as text.
/// </summary>
public static class Program {
	/// <summary>
	/// The registered LoadingWidget prefab; every builder that sets loadingPlayerPrefs hands out
	/// this same reference, so Open assigns it before any scene is loaded.
	/// </summary>
	static GameObject loading;

	public static void Main() {
		Open();
		// Quit is tested before each read, so no further line is read once a command has quit; a
		// null from ReadLine means input has ended.
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Open() {
		loading = Engine.Prefab("LoadingWidget", () => {
			GameObject root = Obj("LoadingWidget");
			LoadingWidgetControl c = root.AddComponent<LoadingWidgetControl>();
			// All three animators know only the clips Dot and right; tk2dSpriteAnimator.Play logs
			// an error for any other name and changes nothing.
			c.animation1 = Animator("animation1", root, "Dot", "right");
			c.animation2 = Animator("animation2", root, "Dot", "right");
			c.animation3 = Animator("animation3", root, "Dot", "right");
			return root;
		});
		Engine.Prefab("Prefab/WinMenu", WinMenu);
		Engine.Scene("Splash", () => Obj("Splash").AddComponent<SplashImageControl>());
		Engine.Scene("StartSurface", StartSurface);
		Engine.Scene("Setting", Setting);
		Engine.Scene("Help", Help);
		Engine.Scene("ChooseLevel", ChooseLevel);
		// Level1 to Level6 all use the one Level builder, so every level is built from identical
		// objects.
		for (int n = 1; n <= 6; n++) Engine.Scene("Level" + n, Level);
		Engine.Scene("Loading", () => {
			GameObject root = Obj("Loading");
			root.AddComponent<changeScene>().text = Add<tk2dTextMesh>("text", root);
			root.AddComponent<LoadingWidgetInstance>().loadingPlayerPrefs = loading;
		});
		// Splash is loaded and one frame is run before Main reads the first command.
		Application.LoadLevel("Splash");
		Engine.Frame();
	}

	/// <summary>
	/// With no parent the local position is the world position, so Obj("Main Camera", null, 0, 0,
	/// -10) stands at z = -10.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.identity;
		return g;
	}

	/// <summary>
	/// Each component gets a new object of its own, named after the field it fills, which is the
	/// name Run's commands pass to GameObject.Find.
	/// </summary>
	static T Add<T>(string name, GameObject parent, float x = 0, float y = 0, float z = 0) where T : Component {
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	static tk2dUIItem Item(string name, GameObject parent, float x = 0, float y = 0) {
		return Add<tk2dUIItem>(name, parent, x, y);
	}

	static tk2dSpriteAnimator Animator(string name, GameObject parent, params string[] clips) {
		tk2dSpriteAnimator a = Add<tk2dSpriteAnimator>(name, parent);
		a.clipNames = clips;
		return a;
	}

	/// <summary>
	/// Each menu scene calls this first, which gives Camera.main a tagged, enabled camera; Level
	/// makes no Main Camera.
	/// </summary>
	static void MainCamera() {
		GameObject cam = Obj("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		AudioSource music = cam.AddComponent<AudioSource>();
		music.loop = true;
		music.Play();
	}

	static void StartSurface() {
		MainCamera();
		GameObject root = Obj("StartSurface");
		StartSurfaceControl c = root.AddComponent<StartSurfaceControl>();
		c.b_StartGame = Item("b_StartGame", root, 0, 1);
		c.b_StartGame.gameObject.AddComponent<AudioSource>();
		c.b_Help = Item("b_Help", root, 0, 0);
		c.b_MoreGame = Item("b_MoreGame", root, 0, -1);
		c.b_Setting = Item("b_Setting", root, 3, -2);
		c.loadingPlayerPrefs = loading;
		// Box and Title are roots of their own, not children of StartSurface, so "show
		// StartSurface" does not list them.
		GameObject box = Obj("Box", null, -3, 0);
		StartSurfaceButtonControl b = box.AddComponent<StartSurfaceButtonControl>();
		b.t_Pic = Add<tk2dSprite>("t_Pic", box);
		b.t_txt = Add<tk2dSprite>("t_txt", box, 0, -0.5f);
		b.animator = Animator("animator", box, "Open");
		GameObject title = Obj("Title", null, 0, 3);
		title.AddComponent<tk2dSprite>();
		title.AddComponent<Renderer>();
		title.AddComponent<FlashControl>();
		title.AddComponent<SetEnglishVersion>();
		title.AddComponent<FlashControlScale>();
	}

	static void Setting() {
		MainCamera();
		GameObject root = Obj("Setting");
		SettingControl s = root.AddComponent<SettingControl>();
		s.soundOn = Item("soundOn", root, 1, 1);
		s.soundOff = Item("soundOff", root, -1, 1);
		s.soundPointer = Add<tk2dSprite>("soundPointer", root, 0, 1);
		s.BgmOn = Item("BgmOn", root, 1, -1);
		s.BgmOff = Item("BgmOff", root, -1, -1);
		s.bgmPointer = Add<tk2dSprite>("bgmPointer", root, 0, -1);
		s.b_Goback = Item("b_Goback", root, 3, -3);
	}

	static void Help() {
		MainCamera();
		GameObject root = Obj("Help");
		HelpControl h = root.AddComponent<HelpControl>();
		h.pagesParent = Obj("pages", root);
		// Pages stand 3 units apart on x under one parent: page0 at 0, page1 at 3 and page2 at 6.
		h.helpPages = Enumerable.Range(0, 3).Select(i => Obj("page" + i, h.pagesParent, 3 * i)).ToArray();
		h.btnPrePage = Item("btnPrePage", root, -2, -3);
		h.btnNextPage = Item("btnNextPage", root, 2, -3);
		h.b_StartGame = Item("b_StartGame", root, 0, -3);
		h.b_StartGame.gameObject.AddComponent<AudioSource>();
		h.b_MoreGames = Item("b_MoreGames", root, 0, -4);
	}

	static void ChooseLevel() {
		MainCamera();
		GameObject root = Obj("ChooseLevel");
		ChooseLevelControl c = root.AddComponent<ChooseLevelControl>();
		c.pagesParent = Obj("pages", root);
		c.pages = Enumerable.Range(0, 2).Select(i => Obj("page" + i, c.pagesParent, 3 * i)).ToArray();
		for (int level = 1; level <= 6; level++) {
			// Three levels to a page: (level - 1) / 3 picks the page and (level - 1) % 3 - 1 the x
			// slot, so level 4 lands on page1 at x = -1 and level 6 on page1 at x = 1.
			tk2dUIItem item = Item("Button_" + level, c.pages[(level - 1) / 3], (level - 1) % 3 - 1);
			LevelButtonControl b = item.gameObject.AddComponent<LevelButtonControl>();
			b.button = item;
			// All six buttons have children named levelNum, lockLevel and star1 to star3, so a
			// command that names one of these reaches whichever match GameObject.Find returns.
			b.levelNum = Add<tk2dTextMesh>("levelNum", item.gameObject);
			b.lockLevel = Add<tk2dSprite>("lockLevel", item.gameObject);
			b.lockLevel.gameObject.AddComponent<Renderer>();
			b.star1 = Star("star1", item.gameObject, -0.3f);
			b.star2 = Star("star2", item.gameObject, 0);
			b.star3 = Star("star3", item.gameObject, 0.3f);
		}
		c.btnPrePage = Item("btnPrePage", root, -2, -3);
		c.btnNextPage = Item("btnNextPage", root, 2, -3);
		c.b_MainMenu = Item("b_MainMenu", root, -1, -4);
		c.b_MoreGames = Item("b_MoreGames", root, 1, -4);
		c.loadingPlayerPrefs = loading;
	}

	static tk2dSprite Star(string name, GameObject parent, float x) {
		tk2dSprite star = Add<tk2dSprite>(name, parent, x, -0.4f);
		// GetSpriteIdByName reads this list: DarkStar is 0, LightStar is 1 and any other name is
		// -1.
		star.spriteNames = new[] { "DarkStar", "LightStar" };
		return star;
	}

	static void Level() {
		Obj("Ground", null, 0, -0.5f).AddComponent<Collider>().size = new Vector3(100, 1, 100);
		GameObject carObject = Obj("Car", null, 0, 0.6f);
		Car car = carObject.AddComponent<Car>();
		carObject.AddComponent<Rigidbody>();
		carObject.AddComponent<Collider>().size = new Vector3(2, 1, 3);
		carObject.AddComponent<physicStop>();
		// Front wheels sit at z = 1.2 and back wheels at z = -1.2; left wheels are at x = -0.8.
		car.wfl = Wheel("wfl", carObject, -0.8f, 1.2f);
		car.wfr = Wheel("wfr", carObject, 0.8f, 1.2f);
		car.wbl = Wheel("wbl", carObject, -0.8f, -1.2f);
		car.wbr = Wheel("wbr", carObject, 0.8f, -1.2f);
		car.maxMoto = 50;
		car.maxSteer = 30;
		car.carBreakToque = 10;
		car.nowCarBreakToque = 10;
		// Both lights sit at z = -1.5, behind the back wheels, while fistCamera sits forward at z
		// = 0.5.
		car.leftLight = Add<Light>("leftLight", carObject, -0.7f, 0, -1.5f);
		car.rightLight = Add<Light>("rightLight", carObject, 0.7f, 0, -1.5f);
		car.motoSound = Add<AudioSource>("motoSound", carObject);
		car.fistCamera = Add<Camera>("fistCamera", carObject, 0, 0.5f, 0.5f);
		car.godPoint = Obj("godPoint", carObject, 0, 6, -6).transform;
		// Six up and six back, a 45 degree pitch about x turns godPoint's forward axis down toward
		// the car's centre.
		car.godPoint.localRotation = Quaternion.Euler(45, 0, 0);
		// GodCamera starts at (0, 10, -10), away from godPoint.
		GameObject god = Obj("GodCamera", null, 0, 10, -10);
		god.AddComponent<Camera>();

		GameObject main = Obj("GameMain");
		GameMain m = main.AddComponent<GameMain>();
		m.time = 30;
		m.Timetext = Add<tk2dTextMesh>("Timetext", main, 0, 4);
		m.gasButton = Button("gasButton", main, 4);
		m.breakeButton = Button("breakeButton", main, 2);
		m.TierodButton = Toggle("TierodButton", main, -4, -3);
		m.changeViewButton = Toggle("changeViewButton", main, 4, 3);
		m.stopButton = Toggle("stopButton", main, -4, 3);
		m.bgmSound = Add<AudioSource>("bgmSound", main);
		// The CameraFollow goes on GodCamera, so godCamera and the god view are one object.
		m.godCamera = god.AddComponent<CameraFollow>();
		m.uiManager = Obj("tk2dUIManager").AddComponent<tk2dUIManager>();
		m.loadingPlayerPrefs = loading;

		GameObject stop = Obj("StopMenu");
		m.stopMenu = stop.AddComponent<StopMenu>();
		m.stopMenu.continueButton = Item("continueButton", stop, 0, 2);
		m.stopMenu.retryButton = Item("retryButton", stop, 0, 1);
		m.stopMenu.chooseButton = Item("chooseButton", stop, 0, 0);
		m.stopMenu.backButton = Item("backButton", stop, 0, -1);
		m.stopMenu.moreGames = Item("moreGames", stop, 0, -2);
		m.stopMenu.textSprite = Add<tk2dSprite>("textSprite", stop, 0, 3);
		m.stopMenu.stopButton = m.stopButton;

		GameObject over = Obj("GameOverMenu");
		GameOverMenu o = over.AddComponent<GameOverMenu>();
		o.retryButton = Item("retryButton", over, 0, 1);
		o.chooseButton = Item("chooseButton", over, 0, 0);
		o.backButton = Item("backButton", over, 0, -1);
		o.moreGames = Item("moreGames", over, 0, -2);
		o.textSprit = Add<tk2dSprite>("textSprit", over, 0, 2);
		o.gameOverSound = Add<AudioSource>("gameOverSound", over);

		// The UI camera and the wheel stand far from the 3D scene, so their boxes never touch it.
		m.pan = Add<PanCtrl>("Pan", null, 1000, 0, 0);
		// UICamera shares the wheel's x and y and stands 10 in front of it; ScreenPointToRay
		// starts at the camera's x and y and points along +z, so a screen point within 2 units of
		// (0, 0) meets the wheel's 4 by 4 box.
		m.pan.UIcamera = Add<Camera>("UICamera", null, 1000, 0, -10);
		m.pan.gameObject.AddComponent<Collider>().size = new Vector3(4, 4, 1);
		m.pan.gameObject.AddComponent<tk2dSprite>();

		// At z = 8, cube1 and cube2 sit at world z = 7 and 9 and, 2 deep each, span z = 6 to 10
		// without a gap.
		GameObject stage = Obj("StopStage", null, 0, 0, 8);
		StopStage s = stage.AddComponent<StopStage>();
		s.cube1 = Cube("cube1", stage, -1);
		s.cube2 = Cube("cube2", stage, 1);
		// Find runs after Add has made Cone, so it reaches that object to hang hitSound under it;
		// Wall below works the same way.
		Add<DongtaiBody>("Cone", null, -5, 0.5f, 4).hitSound = Add<AudioSource>("hitSound", GameObject.Find("Cone"));
		GameObject.Find("Cone").AddComponent<Collider>();
		Add<JingtaiBody>("Wall", null, 5, 1, 4).hitSound = Add<AudioSource>("hitSound", GameObject.Find("Wall"));
		GameObject.Find("Wall").AddComponent<Collider>().size = new Vector3(1, 2, 6);

		DisplayWidgetsControl hints = Obj("Hints").AddComponent<DisplayWidgetsControl>();
		// The two arrays match index for index: widgets[i] is buttons[i].gameObject.
		hints.buttons = new[] { "Wheel", "Accelerograph", "Brake", "ShiftKnob", "CameraView" }.Select(n => Item(n, hints.gameObject)).ToArray();
		hints.widgets = hints.buttons.Select(b => b.gameObject).ToArray();
	}

	/// <summary>
	/// The collider and its wheelbang object share one position, 0.2 below the car's centre; with
	/// radius 0.3 the wheel reaches 0.5 below it.
	/// </summary>
	static WheelCollider Wheel(string name, GameObject car, float x, float z) {
		WheelCollider w = Add<WheelCollider>(name, car, x, -0.2f, z);
		w.radius = 0.3f;
		w.suspensionDistance = 0.2f;
		Add<wheelbang>(name + "Mesh", car, x, -0.2f, z).CorrespondingCollider = w;
		return w;
	}

	static tk2dButton Button(string name, GameObject parent, float x) {
		tk2dButton b = Add<tk2dButton>(name, parent, x, -3);
		b.gameObject.AddComponent<tk2dSprite>();
		return b;
	}

	static tk2dUIToggleButton Toggle(string name, GameObject parent, float x, float y) {
		// The item comes first because the toggle hooks Flip onto the tk2dUIItem's OnClick in
		// OnEnable; a click then flips IsOn.
		tk2dUIToggleButton t = Item(name, parent, x, y).gameObject.AddComponent<tk2dUIToggleButton>();
		t.onStateGO = Add<tk2dSprite>("onStateGO", t.gameObject).gameObject;
		t.offStateGO = Add<tk2dSprite>("offStateGO", t.gameObject).gameObject;
		// IsOn starts false, so this runs the setter, which shows onStateGO and hides offStateGO;
		// both must be assigned before this line.
		t.IsOn = true;
		return t;
	}

	static StopCube Cube(string name, GameObject stage, float z) {
		StopCube c = Add<StopCube>(name, stage, 0, 1, z);
		Collider box = c.gameObject.AddComponent<Collider>();
		// A trigger box 3 wide, 2 high and 2 deep.
		box.isTrigger = true;
		box.size = new Vector3(3, 2, 2);
		c.gameObject.AddComponent<Renderer>();
		return c;
	}

	static GameObject WinMenu() {
		GameObject root = Obj("WinMenu");
		GameWinMenu w = root.AddComponent<GameWinMenu>();
		w.s1 = Obj("s1", root, -1, 2);
		w.s2 = Obj("s2", root, 0, 2);
		w.s3 = Obj("s3", root, 1, 2);
		w.nextButton = Item("nextButton", root, 0, 1);
		w.resetButton = Item("resetButton", root, 0, 0);
		w.chooseButton = Item("chooseButton", root, 0, -1);
		w.backButton = Item("backButton", root, 0, -2);
		w.moreGames = Item("moreGames", root, 0, -3);
		w.starSound = Add<AudioSource>("starSound", root);
		w.winSound = Add<AudioSource>("winSound", root);
		w.loadingPlayerPrefs = loading;
		return root;
	}

	/// <summary>
	/// Runs one command line; an unknown command or object prints one line saying so.
	/// </summary>
	public static void Run(string line) {
		// Null separators split on any whitespace and empty entries are dropped, so runs of spaces
		// or tabs count as one gap.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with # do nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		// show, click, press and lift take the rest of the line as the object's name ("Main Camera").
		string name = w.Length < 2 ? null : "show click press lift".Split(' ').Contains(w[0]) ? string.Join(" ", w.Skip(1)) : w[1];
		// load and set take a scene or Type.member, so no lookup runs for them; for wait or key
		// the lookup only gives null, since those commands need no object.
		GameObject g = name != null && w[0] != "load" && w[0] != "set" ? GameObject.Find(name) : null;
		// A bare show has no name and lists every active object; a show whose name matches nothing
		// prints this line instead.
		if (g == null && name != null && "click press lift send move turn show".Split(' ').Contains(w[0])) {
			Console.WriteLine("no active object " + name);
			return;
		}
		try {
			switch (w[0]) {
			case "load": Application.LoadLevel(w[1]); Engine.Frame(); break;
			// Frames are seconds over deltaTime, rounded with halves to even: with a deltaTime of
			// 0.02, "wait 1" runs 50 frames and "wait 0.01" none.
			case "wait": for (int i = (int)Math.Round(Number(w[1]) / Time.deltaTime); i > 0 && !Engine.quit; i--) Engine.Frame(); break;
			// The key is marked held and pressed, or released, before the frame runs, so that
			// frame sees GetKeyDown or GetKeyUp.
			case "key": case "release": Input.SetKey(Enum.Parse<KeyCode>(w[1]), w[0] == "key"); Engine.Frame(); break;
			// Words are finger id, phase, x and y; SetTouch replaces any earlier touch with the
			// same finger.
			case "touch": Input.SetTouch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2]), new Vector2(Number(w[3]), Number(w[4]))); Engine.Frame(); break;
			// When Part finds no such component the ?. skips the call, but the frame still runs.
			case "click": Part<tk2dUIItem>(g)?.Click(); Engine.Frame(); break;
			case "press": Part<tk2dButton>(g)?.Press(); Engine.Frame(); break;
			case "lift": Part<tk2dButton>(g)?.Lift(); Engine.Frame(); break;
			case "send": g.SendMessage(w[2]); Engine.Frame(); break;
			// move and turn run no frame; turn keeps only the yaw and drops any pitch or roll.
			case "move": g.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
			case "turn": g.transform.rotation = Quaternion.Euler(0, Number(w[2]), 0); break;
			case "set": Set(w[1], w[2]); break;
			// Every active object under g, g included, is printed in Engine.objects order.
			case "show": foreach (GameObject o in Engine.objects.ToList()) if (o.activeInHierarchy && (g == null || Under(o.transform, g.transform))) Show(o); break;
			case "data": Data(); break;
			default: Console.WriteLine("unknown command " + w[0]); break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine("cannot read " + line.Trim());
		}
	}

	/// <summary>
	/// The invariant culture reads a dot as the decimal point; a comma counts as a thousands
	/// separator, so "3,5" reads as 35.
	/// </summary>
	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static T Part<T>(GameObject g) where T : Component {
		T c = g.GetComponent<T>();
		// Prints a line and returns null when the object lacks the component.
		if (c == null) Console.WriteLine("no " + typeof(T).Name + " on " + g.name);
		return c;
	}

	static void Set(string target, string value) {
		int dot = target.LastIndexOf('.');
		// "GameData.score" splits at the last dot into type GameData and member score; the first
		// type with that short name in those assemblies wins, and a target without a dot makes
		// Substring throw an ArgumentOutOfRangeException, which Run reports as cannot read.
		Type type = new[] { typeof(GameData), typeof(Engine), typeof(iTween) }.SelectMany(t => t.Assembly.GetTypes()).FirstOrDefault(t => t.Name == target.Substring(0, dot));
		MemberInfo m = type == null ? null : type.GetMember(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
		FieldInfo f = m as FieldInfo;
		PropertyInfo p = m as PropertyInfo;
		if (f == null && p == null) {
			Console.WriteLine("no static member " + target);
			return;
		}
		Type kind = f != null ? f.FieldType : p.PropertyType;
		// Enums parse by name; other values go through Convert, so "true" sets a bool and "1.5" a
		// float.
		object v = kind.IsEnum ? Enum.Parse(kind, value) : Convert.ChangeType(value, kind, CultureInfo.InvariantCulture);
		if (f != null) f.SetValue(null, v); else p.SetValue(null, v);
	}

	/// <summary>
	/// Counts t itself, so an object is under itself.
	/// </summary>
	static bool Under(Transform t, Transform root) {
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}

	/// <summary>
	/// Names from the root down joined by slashes, as in "Car/wfl".
	/// </summary>
	static string Path(Transform t) {
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	static string Text(object v) {
		return string.Format(CultureInfo.InvariantCulture, "{0}", v);
	}

	/// <summary>
	/// Only these types are printed; arrays and object references are left out.
	/// </summary>
	static bool Plain(Type t) {
		return t.IsEnum || t == typeof(bool) || t == typeof(int) || t == typeof(float) || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color);
	}

	static void Show(GameObject o) {
		string path = Path(o.transform);
		Console.WriteLine(path + " pos=" + o.transform.position + " rot=" + o.transform.eulerAngles + " scale=" + o.transform.localScale);
		foreach (Component c in o.GetComponents<Component>()) {
			StringBuilder s = new StringBuilder(path + " " + c.GetType().Name);
			// Walks from the concrete type up to Component, reading each layer's own public
			// members once through DeclaredOnly, so inherited values also print.
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
				BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				foreach (FieldInfo f in t.GetFields(flags)) if (Plain(f.FieldType)) s.Append(" " + f.Name + "=" + Text(f.GetValue(c)));
				foreach (PropertyInfo p in t.GetProperties(flags)) if (Plain(p.PropertyType) && p.GetIndexParameters().Length == 0) s.Append(" " + p.Name + "=" + Text(p.GetValue(c)));
			}
			Console.WriteLine(s);
		}
	}

	static void Data() {
		// GameData's public static fields come first, then saved PlayerPrefs, then the scene name.
		foreach (FieldInfo f in typeof(GameData).GetFields(BindingFlags.Public | BindingFlags.Static)) Console.WriteLine("GameData." + f.Name + "=" + Text(f.GetValue(null)));
		foreach (var pair in PlayerPrefs.saved) Console.WriteLine("PlayerPrefs." + pair.Key + "=" + Text(pair.Value));
		Console.WriteLine("scene=" + Application.loadedLevelName);
	}
}
