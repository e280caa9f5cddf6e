// The start: does the host's part for the scripts in src/. It builds the scene they expect (no
// scene file is written), runs the frames and reads one command a line; see README.md.
using System;
using System.Linq;
using UnityEngine;

public static class Scene {
	static GameObject player;

	static void Main () {
		Build();
		for (string line; (line = Console.ReadLine()) != null;) {
			// An exception from a command, such as float.Parse on a bad number or args[0] when a
			// command needs an argument and has none, is caught below. Only its message is
			// printed, and the next line is still read.
			try {
				string output = Run(line);
				// Most commands reply with an empty string, so they print nothing at all.
				if (output != "")
					Console.WriteLine(output);
			}
			catch (Exception e) {
				Console.WriteLine(e.Message);
			}
		}
	}

	/// <summary>
	/// x, y and z are local to parent when one is given, and world coordinates for a root object.
	/// Every scene object below is made here, with the tag the scripts look it up by.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		var gameObject = new GameObject(name) { tag = tag };
		if (parent != null)
			gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	/// <summary>
	/// Textures are told apart only by name, which Show prints after "texture" and the tests match
	/// against.
	/// </summary>
	static Texture2D Art (string name) {
		return new Texture2D(64, 64) { name = name };
	}

	/// <summary>
	/// Each buyable item gets a child named UpgradePrice two units up, whose TextMesh holds the
	/// price. An empty text is left for the item's script to fill, as the tests later read "$5000"
	/// on WallArt and "$500" on a student.
	/// </summary>
	static void Label (GameObject parent, string text) {
		Make("UpgradePrice", parent, 0, 2).AddComponent<TextMesh>().text = text;
	}

	// The scene, with the values its inspector holds; loaded by one frame.
	public static void Build () {
		// Build runs again before every test and once inside a test, so the whole scene, player
		// field included, is made anew on each call.
		Engine.Reset();
		player = Make("Player", tag: "Player");
		player.AddComponent<Collider>();
		// The camera starts at z -10 and follows the player along z at followDist -10. After "move
		// 0 0 5" the tests find it at z 5 + (-10) = -5, with x and y left at 0 and 5.
		GameObject camera = Make("Main Camera", null, 0, 5, -10, "MainCamera");
		camera.AddComponent<Camera>();
		var track = camera.AddComponent<CamOnTrack>();
		track.camTarget = player.transform;
		track.axisXYZ = "z";
		track.followDist = -10;
		// Three room volumes stand at x 0, 18 and 33.5. Entering one moves the camera's x to that
		// room's x, as the tests check.
		foreach (var (room, x) in new[] { ("Classroom01", 0f), ("Hallway", 18f), ("Office", 33.5f) }) {
			GameObject volume = Make(room, null, x);
			volume.AddComponent<Collider>();
			volume.AddComponent<CamTriggers>();
		}
		// Wall01 has a collider but no script; the tests point at it as an object that hides the
		// PDA's info.
		Make("Wall01", null, 33.5f, 0, 12).AddComponent<Collider>();
		GameObject money = Make("MoneyManager");
		money.AddComponent<GUIText>();
		money.AddComponent<MoneyManager>();

		GameObject pda = Make("PDA");
		// The PDA tree is PDA with the children Info and Hints, and NextHint under Hints.
		// PDAscript gets the three GUITexts through its fields, not by lookup.
		pda.AddComponent<GUITexture>().texture = Art("PDA");
		var pdaScript = pda.AddComponent<PDAscript>();
		pdaScript.info = Make("Info", pda).AddComponent<GUIText>();
		GameObject hints = Make("Hints", pda);
		pdaScript.hints = hints.AddComponent<GUIText>();
		var hintsScript = hints.AddComponent<Hints>();
		GameObject next = Make("NextHint", hints);
		pdaScript.nextHint = next.AddComponent<GUIText>();
		pdaScript.nextHint.text = "Next";
		// NextHint carries its own Hints script, whose ranks field is never set here; only the
		// Hints script on Hints is linked to the board below.
		next.AddComponent<Hints>();

		GameObject teacher = Make("Teacher", null, 0, 0, 9, "Teacher");
		teacher.AddComponent<Collider>();
		teacher.AddComponent<Motivator>();
		// The teacher's price reads $25,000. The starting $100 plus the 25000 that "keys h a x"
		// adds pays for it and leaves 100.
		Label(teacher, "$25,000");
		Make("Bowtie", teacher, 0, 1.5f);

		GameObject wallArt = Make("WallArt", null, 5, 2, 10, "WallArt");
		wallArt.AddComponent<Collider>();
		wallArt.AddComponent<Renderer>().material = new Material { name = "WallDisplay" };
		var artScript = wallArt.AddComponent<Motivator>();
		artScript.upgradePrice = 5000;
		artScript.art = Art("StudentArt");
		Label(wallArt, "");
		Make("Highlight", wallArt);

		GameObject internship = Make("Internship", null, 33.5f, 0, 5, "Internship");
		internship.AddComponent<Collider>();
		// This is the only Motivator given a company. The tests expect "Ubisoft Internship" in the
		// info and the Ubisoft texture on the cursor after buying it.
		internship.AddComponent<Motivator>().company = "Ubisoft";
		Make("Highlight", internship);
		// The internship's price text is a root object, not a child of Internship, so show lists
		// it on its own.
		Make("InternshipPrice", null, 33.5f, 2, 5).AddComponent<TextMesh>().text = "$10,000";
		GameObject cursor = Make("InternshipCursor");
		cursor.AddComponent<GUITexture>();
		var logos = cursor.AddComponent<Internship>();
		logos.nextLevel = Art("NextLevel");
		logos.suckerPunch = Art("SuckerPunch");
		logos.ubisoft = Art("Ubisoft");
		logos.unityStudios = Art("UnityStudios");
		logos.dimeRocker = Art("DimeRocker");

		// The board's rows hang below it, so its position fixes every row's world position.
		GameObject board = Make("Ranks", null, 56, 30, 12);
		var ranks = board.AddComponent<Ranks>();
		hintsScript.ranks = ranks;
		ranks.teacher = teacher;
		ranks.textBlack = new Material { name = "TextBlack" };
		ranks.textRed = new Material { name = "TextRed" };
		// Sparkle starts at world (56 - 22.75, 30 - 31, 12 - 1) = (33.25, -1, 11). The tests later
		// find it at y 5 and y 18.5, so its y is what changes with the rank.
		ranks.rankSparkle = Make("Sparkle", board, -22.75f, -31, -1);
		string[] schools = { "1. ???", "2. Digipen", "3. Drexel", "4. Becker", "5. OBSAVIK" };
		var rows = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Row i sits at local (-20, -6i - 5), which puts row 1 at world (36, 25, 12) and row 5
			// at (36, 1, 12), six units apart. The rows are named 1 to 5 so that Find reaches them
			// as Ranks/3. The school starts in row 5, the only red row.
			rows[i] = Make("" + (i + 1), board, -20, -6 * i - 5);
			rows[i].AddComponent<TextMesh>().text = schools[i];
			rows[i].AddComponent<Renderer>().material = i == 4 ? ranks.textRed : ranks.textBlack;
			rows[i].AddComponent<Collider>();
		}
		(ranks.rank1, ranks.rank2, ranks.rank3, ranks.rank4, ranks.rank5) = (rows[0], rows[1], rows[2], rows[3], rows[4]);

		// The coin prefab stays out of the scene.
		GameObject coin = Make("Coin");
		coin.AddComponent<Rigidbody>();
		coin.AddComponent<Renderer>().material = new Material { name = "Coin" };
		coin.AddComponent<Collider>();
		var collectible = coin.AddComponent<Collectible>();
		collectible.value = 100;
		GameObject effect = Make("CollectionEffect", coin, 0, 1);
		effect.AddComponent<TextMesh>().text = "+$100";
		effect.AddComponent<Score>();
		collectible.collectionEffect = effect.transform;
		// The prefab is removed only once it is fully built. The emitters below keep the
		// reference, and their clones come out named Coin(Clone), which the touch command picks up
		// by their Collectible.
		Engine.Remove(coin);

		var logoFilled = new Material { name = "LogoFilled" };
		for (int i = 1; i <= 6; i++) {
			// Students stand at x = 2.5i - 9, from -6.5 for Student1 to 6 for Student6, all at z
			// 3. All six share one LogoFilled material.
			GameObject student = Make("Student" + i, null, 2.5f * i - 9, 0, 3, "Student");
			student.AddComponent<Collider>();
			student.AddComponent<Student>().logoFilled = logoFilled;
			Make("Brand", student, 0, 2).AddComponent<Renderer>().material = new Material { name = "Logo" };
			Make("Emitter", student, 0, 1, -1).AddComponent<Emitter>().emitted = coin;
			GameObject computer = Make("Computer", student, 0.5f, 1, 1, "Computer");
			computer.AddComponent<Collider>();
			computer.AddComponent<Motivator>();
			Label(computer, "");
			// The value light starts black with full alpha, RGBA(0, 0, 0, 1), the colour the tests
			// read before any upgrade.
			Make("ValueLight", computer, 0, 1).AddComponent<Light>().color = new Color(0, 0, 0, 1);
		}
		Engine.Frame();
	}

	// A root object by name, or a path below it such as Student1/Computer.
	static GameObject Find (string path) {
		// The split stops at the first slash: "PDA/Hints/NextHint" gives the root PDA and the rest
		// Hints/NextHint, which Transform.Find walks part by part. The root is matched by name
		// among all parentless objects, inactive ones too, unlike GameObject.Find, so show still
		// reaches hidden objects. A missing root or child gives null.
		string[] names = path.Split('/', 2);
		GameObject root = Engine.objects.FirstOrDefault(o => o.name == names[0] && o.transform.parent == null);
		return names.Length == 1 || root == null ? root : root.transform.Find(names[1])?.gameObject;
	}

	// Runs one command; each but show runs at least one frame.
	public static string Run (string line) {
		// Runs of spaces are dropped. A blank line therefore gives no words, and a path with
		// doubled spaces is joined back with single ones.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string[] args = words.Skip(1).ToArray();
		// A path may hold spaces, as "Main Camera" does, but point's ends before X Y.
		GameObject target = args.Length > 0 ? Find(words[0] == "point" ? args[0] : string.Join(" ", args)) : null;
		// A blank line returns here with no reply. In the check below, && binds tighter than ||,
		// so point needs a target only when it has arguments, while enter and show always need
		// one. A bare show replies "no such object: " with nothing after it.
		if (words.Length == 0)
			return "";
		// enter and show need a path; point without one is over nothing.
		if (target == null && (args.Length > 0 && words[0] == "point" || words[0] == "enter" || words[0] == "show"))
			return "no such object: " + args.FirstOrDefault();
		switch (words[0]) {
		case "wait":
			// Seconds become frames by rounding seconds / deltaTime, with at least one frame, so
			// "wait 0" still runs one. Math.Round sends halves to the even number.
			for (int i = 0; i < Math.Max(1, (int)Math.Round(float.Parse(args[0]) / Engine.deltaTime)); i++)
				Engine.Frame();
			return "";
		case "point":
			// Hover stays until the next point. The mouse position changes only when X and Y are
			// given, so a later bare point keeps the last one.
			Engine.hover = target;
			if (args.Length == 3)
				Input.mousePosition = new Vector3(float.Parse(args[1]), float.Parse(args[2]), 0);
			break;
		case "click":
			// The click is set for this one frame only, and no extra frame follows.
			Engine.Frame(true);
			return "";
		case "keys":
			Engine.Frame(keys: args);
			return "";
		case "move":
			player.transform.position = new Vector3(float.Parse(args[0]), float.Parse(args[1]), float.Parse(args[2]));
			break;
		case "enter":
			// Only the player's contact with the target is made; other contacts come only through
			// touch.
			Engine.Frame(contacts: () => Engine.Touch(player, target));
			return "";
		case "touch":
			Engine.Frame(contacts: () => {
				// ToList copies the matches first, so the loop does not run over Engine.objects
				// itself while touches change the scene.
				foreach (GameObject coin in Engine.objects.Where(o => o.GetComponent<Collectible>() != null).ToList())
					Engine.Touch(player, coin);
			});
			return "";
		case "show":
			// Show runs no frame, so it reports the state the last command left.
			return Show(target, "");
		default:
			return "unknown command: " + words[0];
		}
		// Only point and move fall through to here; each gets one frame after its change.
		Engine.Frame();
		return "";
	}

	// An object and its children as the screen shows them.
	static string Show (GameObject gameObject, string indent) {
		// The position printed is the world position. "(inactive)" reflects only this object's own
		// flag, so a child of a hidden object can still read as active.
		string shown = indent + gameObject.name + (gameObject.active ? "" : " (inactive)") + " at " + gameObject.transform.position;
		// Rotation is printed only when the y angle is not zero, the angle the coin test reads.
		if (gameObject.transform.eulerAngles.y != 0)
			shown += " turned " + gameObject.transform.eulerAngles;
		var text = gameObject.GetComponent<GUIText>();
		// A GUIText counts as shown only when it is enabled and its own object is active.
		// Otherwise only "text hidden" is printed, without the text.
		if (text != null)
			shown += text.enabled && gameObject.active ? " text \"" + text.text + "\" at " + text.pixelOffset : " text hidden";
		var mesh = gameObject.GetComponent<TextMesh>();
		if (mesh != null)
			shown += " mesh \"" + mesh.text + "\"";
		Renderer renderer = gameObject.renderer;
		// The material's name and colour are printed even when the renderer is disabled, marked by
		// the word hidden.
		if (renderer != null)
			shown += (renderer.enabled ? " material " : " hidden material ") + renderer.material.name + " " + renderer.material.color + (renderer.material.mainTexture == null ? "" : " texture " + renderer.material.mainTexture.name);
		if (gameObject.light != null)
			shown += " light " + gameObject.light.color;
		var gui = gameObject.GetComponent<GUITexture>();
		// A missing texture prints as an empty name.
		if (gui != null)
			shown += " texture " + gui.texture?.name + " inset " + gui.pixelInset;
		// Children follow, each on its own line and indented two more spaces.
		foreach (Transform child in gameObject.transform.children)
			shown += "\n" + Show(child.gameObject, indent + "  ");
		return shown;
	}
}
