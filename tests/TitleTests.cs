/*
 * Runs the title level, level 0, through the Game helper, which the space tests also use to reset
 * flags, load a level and step it by input lines. The tests check the timing of the fade, company
 * logo, title, PressStart pulse and music volume. They then check the cutscene that leads from
 * Start to level 1 and the ship launch inside it. Parallel runs are turned off because the levels
 * share static flags and one scene.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//--Runs the levels as the host joins them: a cleared world, the scripts' statics at their start
static class Game {
	/// <summary>
	/// Clears every public static bool in the assembly holding Fade by reflection, so flags like
	/// Title.done or Spaceship.reset do not carry over from an earlier test; fields of other types
	/// keep their values.
	/// </summary>
	public static void Load (int level) {
		foreach (var field in typeof(Fade).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)))
			if (field.FieldType == typeof(bool)) field.SetValue(null, false);
		Levels.Register();
		Engine.Start(level);
	}

	/// <summary>
	/// Fails the test at once if Program.Play returns false for the line.
	/// </summary>
	public static void Run (string line) => Assert.True(Program.Play(line));
	public static GameObject Find (string name) => GameObject.Find(name);
	public static T Get<T> (string name) where T : class => Find(name).GetComponent<T>();
	public static float Alpha (string name) => Get<tk2dSprite>(name).color.a;
	/// <summary>
	/// Counts every live object with that name, unlike Find, which returns just one.
	/// </summary>
	public static int Count (string name) => Engine.objects.Count(o => o.name == name);
}

public class TitleTests {
	/// <summary>
	/// 410 steps: 300 until the company logo is done, plus 110 for the title to fade in.
	/// </summary>
	static void TitleUp () {
		Game.Load(0);
		Game.Run("410");
		Assert.True(Title.done);
	}

	[Fact]
	public void Fade_clears_in_fifty_frames_then_starts () {
		Game.Load(0);
		Game.Run("49");
		Assert.False(Fade.start);
		// 49 steps leave alpha at about 0.02; three more set Fade.start and clear it fully.
		Assert.InRange(Game.Alpha("Fade"), 0.01f, 0.03f);
		Game.Run("3");
		Assert.True(Fade.start);
		Assert.True(Game.Alpha("Fade") < 0.001f);
	}

	[Fact]
	public void Company_logo_plays_then_fades_to_done () {
		Game.Load(0);
		Game.Run("53");
		Assert.True(Game.Get<tk2dSpriteAnimator>("Company").Playing);
		Assert.True(Game.Get<AudioSource>("Company").isPlaying);
		// Done is set between step 291 and step 301.
		Game.Run("238");
		Assert.False(Company.done);
		Game.Run("10");
		Assert.True(Company.done);
		Assert.True(Game.Alpha("Company") <= 0.1f);
	}

	[Fact]
	public void Title_fades_in_after_company_and_out_in_two_frames () {
		Game.Load(0);
		Game.Run("300");
		Assert.True(Company.done);
		Assert.True(Game.Alpha("Title") < 0.2f);
		Game.Run("110");
		Assert.True(Title.done);
		Assert.True(Game.Alpha("Title") >= 1);
		// Once the title is done, Start fades it from full to under 0.02 in two steps.
		Game.Run("1 Start");
		Game.Run("2");
		Assert.True(Game.Alpha("Title") < 0.02f);
	}

	[Fact]
	public void PressStart_pulses_in_after_title_and_fades_out () {
		TitleUp();
		// Records scale over 200 steps; the pulse swings between 1.05 and 1.1.
		var scales = Enumerable.Range(0, 200).Select(i => { Game.Run("1"); return Game.Find("PressStart").transform.localScale.x; }).ToList();
		Assert.InRange(scales.Min(), 1.049f, 1.051f);
		Assert.InRange(scales.Max(), 1.099f, 1.101f);
		Assert.True(Game.Get<tk2dTextMesh>("PressStart").color.a > 0.5f);
		Game.Run("1 Start");
		Game.Run("2");
		Assert.True(Game.Get<tk2dTextMesh>("PressStart").color.a < 0.05f);
	}

	[Fact]
	public void Music_rises_to_full_volume () {
		Game.Load(0);
		Game.Run("100");
		// 0.2 after 100 steps and full after 600 fits a rise of 0.002 a step, held near 1.
		Assert.InRange(Game.Get<AudioSource>("Music").volume, 0.19f, 0.21f);
		Game.Run("500");
		Assert.InRange(Game.Get<AudioSource>("Music").volume, 1, 1.002f);
	}

	[Fact]
	public void Music_is_kept_and_later_copies_go () {
		// The cursor is forced on first, so the test can see the level hide it.
		Screen.showCursor = true;
		Game.Load(0);
		var music = Game.Find("Music");
		Game.Run("1");
		Assert.False(Screen.showCursor);
		// After level 1 loads, the Music object made in level 0 must still be the only one.
		Application.LoadLevel(1);
		Game.Run("2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Game.Count("Music"));
		Assert.Same(music, Game.Find("Music"));
	}

	[Fact]
	public void CutScene_plays_on_Start_once_the_title_is_up_and_loads_space () {
		Game.Load(0);
		Game.Run("100");
		// Start at step 101 comes before the title is done and is ignored; Start after step 401
		// begins the cutscene.
		Game.Run("1 Start");
		Game.Run("1");
		Assert.False(CutScene.play);
		Game.Run("300");
		Game.Run("1 Start");
		Assert.True(CutScene.play);
		Game.Run("52");
		Assert.True(CutScene.spin);
		Assert.NotEqual(0, Game.Find("Planet").transform.eulerAngles.z);
		// The ship goes 612 steps after the Start step while level 0 is still loaded; level 1
		// follows within 200 more.
		Game.Run("560");
		Assert.True(Ship.go);
		Assert.Equal(0, Application.loadedLevel);
		Game.Run("200");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Build_goes_when_the_cutscene_plays () {
		TitleUp();
		Game.Run("1 Start");
		Assert.NotNull(Game.Find("Build"));
		Game.Run("1");
		Assert.Null(Game.Find("Build"));
	}

	[Fact]
	public void Ship_fades_in_then_launches_and_climbs () {
		Game.Load(0);
		// Setting spin directly skips the title and Start.
		CutScene.spin = true;
		Game.Run("500");
		Assert.Equal(0, Game.Alpha("Ship"));
		Game.Run("10");
		Assert.True(Game.Alpha("Ship") > 0);
		// The ship fades in while parented, then at launch is unparented and climbs 0.1 in ten
		// steps, 0.01 a step.
		Assert.NotNull(Game.Find("Ship").transform.parent);
		Game.Run("50");
		var ship = Game.Find("Ship").transform;
		Assert.True(Ship.go);
		Assert.Null(ship.parent);
		Assert.True(Game.Get<AudioSource>("Ship").isPlaying);
		var y = ship.position.y;
		Game.Run("10");
		Assert.InRange(ship.position.y - y, 0.099f, 0.101f);
	}

	[Fact]
	public void Thruster_trail_comes_on_once_the_ship_goes () {
		Game.Load(0);
		Game.Run("1");
		Assert.False(Game.Get<TrailRenderer>("Thruster").enabled);
		// Setting Ship.go directly is enough for the Thruster trail to turn on the next step.
		Ship.go = true;
		Game.Run("1");
		Assert.True(Game.Get<TrailRenderer>("Thruster").enabled);
	}
}
