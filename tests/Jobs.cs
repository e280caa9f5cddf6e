// One test for each job of the game, through the example's scene.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The assembly attribute above runs the tests one at a time, because they all share the static
/// Engine and Input state that Scene.Build refills.
/// </summary>
public class Jobs {
	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts on a freshly built scene.
	/// </summary>
	public Jobs () {
		Scene.Build();
	}

	static string Do (params string[] commands) {
		// Runs the commands in order and joins their replies by line. Only show and errors give
		// text, so the result is mostly the shown text among blank lines.
		return string.Join("\n", commands.Select(Scene.Run));
	}

	static float Money () {
		// Money is the MoneyManager's text without its first character, the dollar sign: "$21600"
		// reads as 21600.
		return float.Parse(GameObject.Find("MoneyManager").GetComponent<GUIText>().text.Substring(1));
	}

	// Student1's next coin, caught in the frame it is dropped, while it still stands at the
	// emitter's x and z. The other emitters are switched off and the coins already there taken,
	// so that the player's touch meets this coin alone.
	static GameObject NextCoin (out int frames) {
		// Only Student1's emitter stays enabled; the touch that follows takes every coin already
		// in the scene.
		foreach (Emitter other in Engine.objects.Select(o => o.GetComponent<Emitter>()).Where(e => e != null))
			other.enabled = other.transform.parent.gameObject.name == "Student1";
		Do("touch");
		Vector3 emitter = GameObject.Find("Student1").transform.Find("Emitter").position;
		// Up to 1199 waits of 0.02 s are tried. frames counts the waits until the coin shows up,
		// and null comes back if none does.
		for (frames = 1; frames < 1200; frames++) {
			Do("wait 0.02");
			// A coin still at the emitter's x and z has not been tossed yet, which marks the frame
			// it was dropped.
			GameObject coin = Engine.objects.FirstOrDefault(o => o.name == "Coin(Clone)" && o.transform.position.x == emitter.x && o.transform.position.z == emitter.z);
			if (coin != null)
				return coin;
		}
		return null;
	}

	[Fact]
	public void TestingKeysAddMoneyOnlyTogether () {
		// Money starts at $100. h and x alone add nothing, while h, a and x together add 25000:
		// 100 + 25000 = 25100.
		Do("keys h x");
		Assert.Contains("text \"$100\"", Do("show MoneyManager"));
		Do("keys h a x", "wait 0.02");
		Assert.Contains("text \"$25100\"", Do("show MoneyManager"));
	}

	[Fact]
	public void MotivationSetsTheEmitInterval () {
		// The first coins come after a random delay of at least about 7 s.
		Do("wait 6");
		// After 6 s no clone exists yet.
		Assert.DoesNotContain(Engine.objects, o => o.name == "Coin(Clone)");
		// This buys the wall art with the 25000 from the keys. The first NextCoin lines up with a
		// drop, and the second counts the waits to the next one, 100 give or take one.
		Do("keys h a x", "point WallArt", "click");
		NextCoin(out _);
		NextCoin(out int frames);
		Assert.InRange(frames, 99, 101);
	}

	[Fact]
	public void CoinIsTossedHoversPaysOnceAndGoes () {
		GameObject coin = NextCoin(out _);
		Vector3 dropped = coin.transform.position;
		Do("wait 0.4");
		// About 0.4 s after the drop the coin has moved, so it has been tossed.
		Assert.NotEqual(dropped, coin.transform.position);
		Do("wait 0.5");
		Vector3 hovering = coin.transform.position;
		float angle = coin.transform.eulerAngles.y;
		Do("wait 0.5");
		// About 0.9 s in, it hovers: its position holds for 0.5 s while its y angle keeps turning.
		Assert.Equal(hovering, coin.transform.position);
		Assert.NotEqual(angle, coin.transform.eulerAngles.y);

		float money = Money();
		// Two touches in two frames pay only once: money + 100.
		Do("touch", "touch");
		Assert.Equal(money + 100, Money());
		Assert.DoesNotContain("inactive", Do("show Coin(Clone)"));
		// Right after the touch the coin is still active. It is gone between 1.9 and 2.0 s after
		// the touch.
		Do("wait 1.9");
		Assert.Contains(coin, Engine.objects);
		Do("wait 0.1");
		Assert.DoesNotContain(coin, Engine.objects);

		coin = NextCoin(out _);
		// An untouched coin lasts between 11.9 and 12.1 s.
		Do("wait 11.9");
		Assert.Contains(coin, Engine.objects);
		Do("wait 0.2");
		Assert.DoesNotContain(coin, Engine.objects);
	}

	[Fact]
	public void CollectionTextRisesAndGoes () {
		GameObject coin = NextCoin(out _);
		Do("touch");
		GameObject effect = coin.transform.Find("CollectionEffect").gameObject;
		float y = effect.transform.localPosition.y;
		// The +$100 text rises and is gone between 0.7 and 0.8 s after the touch, while the coin
		// itself stays.
		Do("wait 0.7");
		Assert.True(effect.transform.localPosition.y > y);
		Assert.Contains(effect, Engine.objects);
		Do("wait 0.1");
		Assert.DoesNotContain(effect, Engine.objects);
		Assert.Contains(coin, Engine.objects);
	}

	[Fact]
	public void ComputerUpgradesUpToMax () {
		// Without money the click buys nothing. Money stays at its starting 100, the label shows
		// $500 and the light stays black.
		Do("point Student1/Computer", "click");
		Assert.Contains("Gateway Desktop", Do("show PDA/Info"));
		Assert.Contains("mesh \"$500\"", Do("show Student1"));
		Assert.Contains("light RGBA(0, 0, 0, 1)", Do("show Student1"));
		Assert.Equal(100, Money());

		Do("keys h a x");
		string[] lights = { "(1, 1, 1, 1)", "(0, 1, 0, 1)", "(0, 0.75, 1, 1)" };
		string[] labels = { "$1000", "$2000", "MAX" };
		string[] alphas = { "0.1", "0.2", "0.4" };
		// Each of three clicks buys one level, and the light, next price and logo alpha step
		// through the three arrays together: 25100 - 500 - 1000 - 2000 = 21600.
		for (int i = 0; i < 3; i++) {
			string student = Do("click", "show Student1");
			Assert.Contains("light RGBA" + lights[i], student);
			Assert.Contains("mesh \"" + labels[i] + "\"", student);
			Assert.Contains("Logo RGBA(1, 1, 1, " + alphas[i] + ")", student);
		}
		Assert.Contains("AlienWare Desktop", Do("show PDA/Info"));
		Assert.Equal(21600, Money());
		// At MAX a further click spends nothing.
		Assert.Contains("mesh \"MAX\"", Do("click", "show Student1"));
		Assert.Equal(21600, Money());
	}

	[Fact]
	public void TeacherIsPromotedOnce () {
		Do("keys h a x", "point Teacher");
		Assert.Contains("Part Time Teacher", Do("show PDA/Info"));
		Assert.Contains("UpgradePrice at", Do("show Teacher"));
		// The promotion leaves 25100 - 25000 = 100. The price label is then hidden, and the bowtie
		// remains.
		Do("click");
		Assert.Equal(100, Money());
		string teacher = Do("show Teacher");
		Assert.Contains("UpgradePrice (inactive)", teacher);
		Assert.Contains("Bowtie at", teacher);
		Assert.Contains("Full-Time Instructor", Do("show PDA/Info"));
		Assert.Contains("Logo RGBA(1, 1, 1, 0.2)", Do("show Student6"));
		// A second click with 25000 more spends nothing: 100 + 25000 = 25100.
		Do("keys h a x", "click");
		Assert.Equal(25100, Money());
	}

	[Fact]
	public void WallArtIsHungOnce () {
		Do("keys h a x", "point WallArt");
		string wall = Do("show WallArt");
		Assert.DoesNotContain("inactive", wall);
		Assert.Contains("mesh \"$5000\"", wall);
		Assert.Contains("Empty Wall Display", Do("show PDA/Info"));
		Do("click", "click");
		// Two clicks pay once: 25100 - 5000 = 20100.
		Assert.Equal(20100, Money());
		Assert.Contains("texture StudentArt", Do("show WallArt"));
		Assert.Contains("Logo RGBA(1, 1, 1, 0.5)", Do("show Student3"));
	}

	[Fact]
	public void InternshipBuysTheCompanysCursor () {
		Do("keys h a x", "point Internship 300 200");
		Assert.DoesNotContain("inactive", Do("show Internship"));
		Assert.Contains("Ubisoft Internship", Do("show PDA/Info"));
		Do("click");
		Assert.Equal(15100, Money());
		// The cursor's inset is the mouse position less 432 and 332: (300, 200) gives (-132,
		// -132).
		Assert.Contains("texture Ubisoft inset (-132, -132, 64, 64)", Do("show InternshipCursor"));
		Do("point Student1 500 100");
		// Likewise (500, 100) gives (68, -232).
		Assert.Contains("inset (68, -232, 64, 64)", Do("show InternshipCursor"));
		Assert.Contains("Highlight (inactive)", Do("show Internship"));
		Assert.Contains("(inactive)", Do("show InternshipPrice"));
		// A bare point keeps the mouse position, and the internship can be bought again: 15100 -
		// 10000 = 5100.
		Do("point Internship", "click");
		Assert.Equal(5100, Money());
	}

	[Fact]
	public void InternsArePlacedOnPreparedStudentsUpToRankTwo () {
		Do("keys h a x", "point Internship", "click", "point Student1", "click");
		// Student1 without upgrades does not take the intern, and the cursor keeps its Ubisoft
		// texture.
		Assert.DoesNotContain("intern at", Do("show PDA/Info"));
		Assert.Equal("InternshipCursor at (0, 0, 0) texture Ubisoft inset (-432, -332, 64, 64)", Do("show InternshipCursor"));
		Do("keys h a x", "point WallArt", "click", "keys h a x", "point Teacher", "click");
		// Each student gets a fully upgraded computer and a newly bought internship (the first was
		// bought above) before it is clicked. Six interns lift the school to rank 2.
		for (int i = 1; i <= 6; i++) {
			Do("keys h a x", $"point Student{i}/Computer", "click", "click", "click");
			if (i > 1)
				Do("point Internship", "click");
			Do($"point Student{i}", "click", "wait 0.02");
			Assert.Contains("This one is an intern", Do("show PDA/Info"));
			Assert.StartsWith("InternshipCursor (inactive)", Do("show InternshipCursor"));
		}
		string board = Do("show Ranks");
		Assert.Contains("mesh \"2. OBSAVIK\" material TextRed", board);
		Assert.Contains("Sparkle at (33.25, 18.5, 11)", board);
	}

	[Fact]
	public void StudentShowsItsResources () {
		Do("point Student2");
		// The share is 0% before any purchase and 50% after the wall art. LogoFilled appears after
		// the teacher and three computer upgrades.
		Assert.Contains("has 0% of total", Do("show PDA/Info"));
		Do("keys h a x", "point WallArt", "click", "point Student2");
		Assert.Contains("has 50% of total", Do("show PDA/Info"));
		Assert.Contains("Logo RGBA(1, 1, 1, 0.5)", Do("show Student2"));
		Do("keys h a x", "point Teacher", "click", "point Student2/Computer", "click", "click", "click");
		Assert.Contains("material LogoFilled", Do("show Student2"));
	}

	[Fact]
	public void PdaSwapsInfoAndHintsAndSlides () {
		// Info starts hidden. Pointing at the teacher shows it and hides NextHint, and pointing at
		// nothing swaps them back. Clicking the PDA slides its inset between y -360 and -240.
		Assert.Contains("Info (inactive)", Do("show PDA"));
		Do("point Teacher");
		string pda = Do("show PDA");
		Assert.Contains("Part Time Teacher", pda);
		Assert.Contains("NextHint (inactive)", pda);
		Do("point");
		pda = Do("show PDA");
		Assert.Contains("Info (inactive)", pda);
		Assert.Contains("NextHint at", pda);
		Do("point PDA", "click");
		Assert.Contains("inset (0, -360, 800, 424)", Do("show PDA"));
		Do("click");
		Assert.Contains("inset (0, -240, 800, 424)", Do("show PDA"));
	}

	[Fact]
	public void NextStepsThroughTheHints () {
		// Each click steps one hint. Six more bring back the Next text, and one more shows the
		// rank hint and hides NextHint's text.
		Do("point PDA/Hints/NextHint", "click", "wait 0.02");
		Assert.Contains("Collect tuition", Do("show PDA"));
		for (int step = 3; step <= 8; step++)
			Do("click");
		Assert.Contains("text \"Next\"", Do("wait 0.02", "show PDA"));
		Do("click", "wait 0.02");
		string pda = Do("show PDA");
		Assert.Contains("Move up to rank 4 from current rank 5", pda);
		Assert.Contains("NextHint at (0, 0, 0) text hidden", pda);
	}

	[Fact]
	public void RanksFollowBudgetTeacherAndShowTheirText () {
		Do("keys h a x");
		string board = Do("show Ranks");
		// With 25100 the school moves from row 5 to row 4 in red, Becker drops to 5, and Sparkle
		// sits at y 5.
		Assert.Contains("mesh \"5. Becker\" material TextBlack", board);
		Assert.Contains("mesh \"4. OBSAVIK\" material TextRed", board);
		Assert.Contains("Sparkle at (33.25, 5, 11)", board);
		Do("point Teacher", "click", "keys h a x");
		Assert.Contains("mesh \"3. OBSAVIK\" material TextRed", Do("show Ranks"));
		// Pointing at a row shows that rank's hint; pointing at Wall01 hides the info.
		Do("point Ranks/3", "wait 0.02");
		Assert.Contains("Hire a full-time Instructor", Do("show PDA/Info"));
		Do("point Wall01", "wait 0.02");
		Assert.Contains("Info (inactive)", Do("show PDA"));

		// Six interns on a low budget: rank 5 to 2 at once, and the school is listed once.
		Scene.Build();
		foreach (GameObject student in GameObject.FindGameObjectsWithTag("Student"))
			student.GetComponent<Student>().isIntern = true;
		board = Do("wait 0.02", "show Ranks");
		Assert.Contains("mesh \"5. Becker\" material TextBlack", board);
		Assert.Contains("mesh \"4. Drexel\" material TextBlack", board);
		Assert.Contains("mesh \"2. OBSAVIK\" material TextRed", board);
	}

	[Fact]
	public void CameraFollowsThePlayerOnItsAxis () {
		Do("move 0 0 5");
		// The camera's z is 5 + followDist -10 = -5.
		Assert.StartsWith("Main Camera at (0, 5, -5)", Do("show Main Camera"));
		GameObject.Find("Main Camera").GetComponent<CamOnTrack>().axisXYZ = "w";
		// Debug.Log writes to the console, so its output is captured and restored before the
		// asserts. A bad axis logs a message and leaves the camera where it was.
		TextWriter stdout = Console.Out, log = new StringWriter();
		Console.SetOut(log);
		Do("move 0 0 9");
		Console.SetOut(stdout);
		Assert.Contains("axisXYZ must be 'x', 'y', or 'z'", log.ToString());
		Assert.StartsWith("Main Camera at (0, 5, -5)", Do("show Main Camera"));
	}

	[Fact]
	public void RoomsMoveTheCamera () {
		Transform camera = GameObject.Find("Main Camera").transform;
		// Only the player's contact counts, so a student entering the hallway leaves the camera at
		// x 0.
		Engine.Frame(contacts: () => Engine.Touch(GameObject.Find("Student1"), GameObject.Find("Hallway")));
		Assert.Equal(0, camera.position.x);
		Do("enter Hallway");
		Assert.Equal(18, camera.position.x);
		Do("enter Office");
		Assert.Equal(33.5f, camera.position.x);
		Do("enter Classroom01");
		Assert.Equal(0, camera.position.x);
	}
}
