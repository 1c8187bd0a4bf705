/*
 * Drives level 1 step by step through Game, setting positions and velocities directly and checking
 * the ship, gun, beams, rocks, sun, rotator, thrust trail and selector. Most tests call Ready
 * first, so the opening flash is over before input counts; the others load the level directly.
 * Game.Load clears public static flags such as Spaceship.reset, so every test starts from the same
 * flags.
 */
using UnityEngine;
using Xunit;

public class SpaceTests {
	/// <summary>
	/// Looked up again on every use, so it always reads the object named Ship that exists at that
	/// moment.
	/// </summary>
	static Transform Ship => Game.Find("Ship").transform;

	//--Level 1 once the ship's first flashing is over
	static void Ready () {
		Game.Load(1);
		// 61 steps matches the 30 plus 31 in the flashing test and the 1 plus 60 in the gun test,
		// after which reset must be false.
		Game.Run("61");
		Assert.False(Spaceship.reset);
	}

	[Fact]
	public void Ship_is_locked_while_flashing_then_turns_and_thrusts () {
		Game.Load(1);
		Game.Run("30 Horizontal=1 Jump");
		Assert.True(Spaceship.reset);
		// While reset is true, input is ignored: after 30 steps of Horizontal and Jump the ship
		// has neither turned nor gained vertical speed.
		Assert.Equal(0, Ship.eulerAngles.z);
		Assert.Equal(0, Game.Get<Rigidbody2D>("Ship").velocity.y);
		Game.Run("31");
		Game.Run("20 Horizontal=1");
		var z = Ship.eulerAngles.z;
		Game.Run("1 Horizontal=1");
		// After the flash, one step of Horizontal=1 lowers the z angle by 4 degrees, so right
		// input turns the ship clockwise.
		Assert.InRange(z - Ship.eulerAngles.z, 3.99f, 4.01f);
		Game.Run("20 Jump");
		Assert.True(((Vector3)Game.Get<Rigidbody2D>("Ship").velocity).magnitude > 0.5f);
	}

	[Fact]
	public void Ship_speed_up_is_capped_and_hits_reset_it () {
		Ready();
		Game.Get<Rigidbody2D>("Ship").velocity = new Vector2(1, 20);
		Game.Run("1");
		// A vertical speed of 20 is cut to 10 within one step.
		Assert.Equal(10, Game.Get<Rigidbody2D>("Ship").velocity.y);
		// Placing the ship at x = 4.2 counts as a hit: one step later reset is on, and both
		// position and velocity are zero.
		Ship.position = new Vector3(4.2f, 0, 0);
		Game.Run("1");
		Assert.True(Spaceship.reset);
		Assert.Equal(0, Ship.position.magnitude);
		Assert.Equal(0, ((Vector3)Game.Get<Rigidbody2D>("Ship").velocity).magnitude);
		Ready();
		var rock = Game.Find("Rock").transform.position;
		// Being 1.4 units from the rock also sets reset, but here the test only requires the ship
		// to end more than one unit from the origin.
		Ship.position = rock + new Vector3(1.4f, 0, 0);
		Game.Run("1");
		Assert.True(Spaceship.reset);
		Assert.True(Ship.position.magnitude > 1);
	}

	[Fact]
	public void Gun_fires_a_beam_along_the_nose_and_kicks_the_ship () {
		Ready();
		Game.Run("1 Attack");
		Assert.Equal(1, Game.Count("Beam"));
		// The beam leaves at 10 along y because the ship still points up after Ready, and the
		// ship's y speed goes negative as recoil.
		Assert.Equal(10, Game.Get<Rigidbody2D>("Beam").velocity.y);
		Assert.True(Game.Get<AudioSource>("Gun").isPlaying);
		Assert.True(Game.Get<Rigidbody2D>("Ship").velocity.y < 0);
	}

	[Fact]
	public void Gun_refuses_while_flashing_and_past_four_beams () {
		Game.Load(1);
		Game.Run("1 Attack");
		Assert.Equal(0, Game.Count("Beam"));
		Game.Run("60");
		// Five tries with an idle step between them yield only four beams, and shotCount holds the
		// live total.
		for (int i = 0; i < 5; i++) {
			Game.Run("1 Attack");
			Game.Run("1");
		}
		Assert.Equal(4, Game.Count("Beam"));
		Assert.Equal(4, Spaceship.shotCount);
	}

	[Fact]
	public void Beam_points_along_its_flight_and_fades_after_two_seconds () {
		Ready();
		Game.Run("1 Attack");
		var beam = Game.Find("Beam");
		// Turning the beam's velocity to -x must turn its up axis to world left within one step.
		beam.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
		Game.Run("1");
		Assert.True(Vector3.Dot(beam.transform.up, Vector3.left) > 0.999f);
		Game.Run("98");
		// 100 steps after firing, the beam is still opaque; 15 steps later it is gone and its shot
		// is handed back.
		Assert.Equal(1, beam.GetComponent<tk2dSprite>().color.a);
		Game.Run("15");
		Assert.Equal(0, Game.Count("Beam"));
		Assert.Equal(0, Spaceship.shotCount);
	}

	[Fact]
	public void Asteroid_hit_by_a_beam_splits_and_the_beam_fades_fast () {
		Ready();
		var rock = Game.Find("Rock").transform;
		// The rock is put 5 units up, in line with a beam fired straight up, so 16 steps are
		// enough for the hit.
		rock.position = new Vector3(0, 5, 0);
		rock.eulerAngles = new Vector3(0, 0, 270);
		Game.Run("1 Attack");
		Game.Run("16");
		// A hit rock is hidden and stops colliding but stays alive to play its sound, leaving four
		// medium pieces; the rock itself is removed within the next 55 steps.
		Assert.False(rock.GetComponent<Renderer>().enabled);
		Assert.False(rock.GetComponent<Collider2D>().enabled);
		Assert.True(rock.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(4, Game.Count("MediumRock"));
		Game.Run("5");
		// Five steps after the hit the beam is gone, far sooner than the 115 steps an unhit beam
		// lasts.
		Assert.Equal(0, Game.Count("Beam"));
		Game.Run("50");
		Assert.Null(Game.Find("Rock"));
	}

	[Fact]
	public void Sun_splits_large_into_medium_into_small_into_none () {
		Ready();
		// This spot counts as touching the sun: a large rock there yields four medium rocks.
		Game.Find("Rock").transform.position = new Vector3(6, 2.4f, 0);
		Game.Run("1");
		Assert.Equal(4, Game.Count("MediumRock"));
		// A SmallRock already orbits from the start, so the new count is compared with the earlier
		// total.
		var small = Game.Count("SmallRock");
		Game.Find("MediumRock").transform.position = new Vector3(6, -1.9f, 0);
		Game.Run("1");
		Assert.Equal(small + 4, Game.Count("SmallRock"));
		// A small rock at the sun splits into nothing: it is only hidden, and the object list
		// keeps its size.
		var all = Engine.objects.Count;
		// FindLast takes the latest SmallRock entry in Engine.objects.
		var last = Engine.objects.FindLast(o => o.name == "SmallRock");
		last.transform.position = new Vector3(6, -1.6f, 0);
		Game.Run("1");
		Assert.False(last.GetComponent<Renderer>().enabled);
		Assert.Equal(all, Engine.objects.Count);
	}

	[Fact]
	public void Rotator_spins_and_keeps_a_small_rock_in_orbit () {
		Game.Load(1);
		Game.Run("1");
		var planet = Game.Find("Planet").transform.eulerAngles.z;
		var rotator = Game.Get<Rotator>("Rock");
		// The rock's Rotator is given a rate between 0.1 and 0.5.
		Assert.InRange(rotator.rotate, 0.1f, 0.5f);
		var small = Game.Find("SmallRock").transform;
		Assert.Same(Game.Find("Rock").transform, small.parent);
		var at = small.position;
		Game.Run("10");
		// Ten steps turn the planet 5 degrees; adding 360 before % 360 keeps the difference
		// positive across the wrap, e.g. 2 - 357 + 360 = 5.
		Assert.InRange((Game.Find("Planet").transform.eulerAngles.z - planet + 360) % 360, 4.99f, 5.01f);
		// The small rock is a child of Rock, so it stays 2.5 to 3 units from it while still
		// moving.
		Assert.InRange((small.position - Game.Find("Rock").transform.position).magnitude, 2.5f, 3);
		Assert.True((small.position - at).magnitude > 0.01f);
	}

	[Fact]
	public void Thrust_trail_is_off_while_flashing_and_longer_on_Jump () {
		Game.Load(1);
		Game.Run("1");
		Assert.False(Game.Get<TrailRenderer>("Trail").enabled);
		Game.Run("60");
		Game.Run("1 Jump");
		Assert.True(Game.Get<TrailRenderer>("Trail").enabled);
		// Trail time is 0.2 on a Jump step and drops back to 0.05 on the next step without Jump.
		Assert.Equal(0.2f, Game.Get<TrailRenderer>("Trail").time);
		Game.Run("1");
		Assert.Equal(0.05f, Game.Get<TrailRenderer>("Trail").time);
	}

	[Fact]
	public void Selector_fades_in_near_the_ship_and_Start_lands () {
		Ready();
		// Start with the ship at the origin leaves level 1 loaded.
		Game.Run("1 Start");
		Assert.Equal(1, Application.loadedLevel);
		Ship.position = new Vector3(0, 2, 0);
		Game.Run("20");
		// Twenty steps at (0, 2) bring the selector above 0.9 alpha and enlarge it; one step back
		// at the origin starts fading it.
		Assert.True(Game.Alpha("Selector") > 0.9f);
		Assert.True(Game.Find("Selector").transform.localScale.x > 1);
		Ship.position = new Vector3(0, 0, 0);
		Game.Run("1");
		Assert.True(Game.Alpha("Selector") < 0.99f);
		Ship.position = new Vector3(0, 2, 0);
		// locked blocks Start even with the ship in place; clearing it lets Start load level 2.
		Game.Get<Selector>("Selector").locked = true;
		Game.Run("1 Start");
		Game.Run("1");
		Assert.Equal(1, Application.loadedLevel);
		Game.Get<Selector>("Selector").locked = false;
		Game.Run("1 Start");
		Assert.Equal(2, Application.loadedLevel);
	}
}
