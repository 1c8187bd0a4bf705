/*
 * Checks level 2 by loading it, running frames with input strings written like the host's lines,
 * such as "20 Vertical=1 Run", and reading positions, velocities, angles and component flags.
 * Frames last 0.02 s, so 50 frames make a second. Most tests begin with Land, which runs five
 * settling frames with the galaxy, whose touch loads level 1, moved away.
 */
using UnityEngine;
using Xunit;

public class PlanetTests {
	static Transform Player => Game.Find("Player").transform;
	static Vector3 Velocity => Game.Get<Rigidbody>("Player").velocity;

	//--Level 2 with the galaxy out of the way
	static void Land () {
		Game.Load(2);
		// Moving the galaxy to y = -30 puts it inside the planet, far below the player at y = 11,
		// so walking never reaches it.
		Game.Find("Galaxy").transform.position = new Vector3(0, -30, 0);
		Game.Run("5");
	}

	[Fact]
	public void Player_walks_runs_turns_and_switches_to_third_person () {
		Land();
		Game.Run("20 Vertical=1");
		Assert.True(Player.position.z > 0.5f);
		Assert.InRange(Velocity.z, 0.1f, 5);
		Game.Run("20 Vertical=1 Run");
		Assert.True(Velocity.z > 5);
		Land();
		Game.Run("10 RHorizontal=1");
		// Ten frames turn the player 20 degrees, which is 2 degrees per frame.
		Assert.InRange(Player.eulerAngles.y, 19.9f, 20.1f);
		Game.Run("1 Switch");
		Game.Run("1 Horizontal=1");
		Assert.True(global::Player.thirdPerson);
		Assert.True(Vector3.Dot(Player.rotation * Vector3.forward, Vector3.right) > 0.99f);
	}

	[Fact]
	public void Player_jumps_only_when_grounded () {
		Land();
		Assert.True(global::Player.isGrounded);
		Game.Run("1 Jump");
		Assert.InRange(Velocity.y, 9, 10);
		Game.Run("1");
		Game.Run("1 Jump");
		Assert.True(Velocity.y < 10);
		Land();
		// At 14 from the centre, the player is 3 above the height of 11 where it touches the
		// planet, so Jump gives no lift and velocity.y ends below 0.
		Player.position = new Vector3(0, 14, 0);
		Game.Run("1");
		Game.Run("1 Jump");
		Assert.True(Velocity.y < 0);
	}

	[Fact]
	public void FirstPersonCamera_pitches_within_limits_and_resets_to_90 () {
		Land();
		var eye = Game.Find("FirstPersonCamera").transform;
		Game.Run("10 RVertical=1");
		// Ten frames of RVertical=1 take the pitch from the 30 set in Levels to 40, which is one
		// degree per frame.
		Assert.InRange(eye.localEulerAngles.x, 39.9f, 40.1f);
		Game.Run("300 RVertical=1");
		// For a turn about x alone, x = sin(angle / 2). So 0.99 or more means a pitch of about 164
		// degrees or more, and 0.09 to 0.1 means about 10 to 11.5 degrees.
		Assert.InRange(eye.localRotation.x, 0.99f, 1);
		Game.Run("300 RVertical=-1");
		Assert.InRange(eye.localRotation.x, 0.09f, 0.1f);
		Game.Run("1 Reset");
		Assert.InRange(eye.localEulerAngles.x, 89.9f, 90.1f);
	}

	[Fact]
	public void Faux_gravity_pulls_bodies_down_and_stands_them_upright () {
		Land();
		Player.position = new Vector3(0, 0, 14);
		Game.Run("100");
		// Dropped from 14, the player settles at 11, which is the planet's collider radius of 10
		// plus the player's own 1.
		Assert.InRange(Player.position.magnitude, 10.9f, 11.1f);
		Assert.True(Vector3.Dot(Player.up, Player.position.normalized) > 0.99f);
		var grey = Game.Find("Grey").transform;
		Assert.True(Vector3.Dot(grey.up, grey.position.normalized) > 0.99f);
	}

	[Fact]
	public void Grey_closes_in_from_afar_and_flees_near () {
		Land();
		var grey = Game.Find("Grey").transform;
		var far = (grey.position - Player.position).magnitude;
		Game.Run("100");
		Assert.True((grey.position - Player.position).magnitude < far - 1);
		// (6.3, 8.9, 0) scaled to length 11 is about (6.36, 8.98, 0). That is on the surface and
		// roughly 6.7 from the player near (0, 11, 0).
		grey.position = new Vector3(6.3f, 8.9f, 0).normalized * 11;
		grey.GetComponent<Rigidbody>().velocity = new Vector3();
		var near = (grey.position - Player.position).magnitude;
		var hop = 0f;
		for (int i = 0; i < 100; i++) {
			Game.Run("1");
			hop = System.Math.Max(hop, Vector3.Dot(grey.GetComponent<Rigidbody>().velocity, grey.position.normalized));
		}
		Assert.True((grey.position - Player.position).magnitude > near + 1);
		Assert.True(hop > 0.1f);
		//--Near on x and y but 11 away along z: out of reach, so it turns to the player
		Land();
		grey = Game.Find("Grey").transform;
		grey.position = new Vector3(0, 5.5f, -9.5f).normalized * 11;
		Game.Run("20");
		Assert.True(Vector3.Dot(grey.rotation * Vector3.forward, (Player.position - grey.position).normalized) > 0.5f);
	}

	[Fact]
	public void Grey_hit_by_the_sword_sounds_and_goes () {
		Land();
		var grey = Game.Find("Grey");
		// If the player has not moved or turned, the sword sits at (0.5, 11, 1.2): the player's
		// (0, 11, 0) plus Roman's (0, -1, 0) plus the sword's (0.5, 1, 1.2). The grey's centre is
		// then 1 away, within the 1 + 0.5 their radii allow.
		grey.transform.position = new Vector3(0.5f, 11, 2.2f);
		Game.Run("1 Attack");
		Game.Run("6");
		Assert.True(grey.GetComponent<AudioSource>().isPlaying);
		Assert.False(grey.GetComponent<Renderer>().enabled);
		Game.Run("50");
		Assert.Null(Game.Find("Grey"));
	}

	[Fact]
	public void Sword_collider_is_on_from_a_tenth_to_four_tenths_of_a_second () {
		Land();
		var sword = Game.Get<Collider>("Sword");
		Game.Run("1 Attack");
		// With frames of 0.02 s, the checks after 5, 6, 20 and 21 frames from the press fall on
		// either side of 0.1 s and of 0.4 s.
		Game.Run("4");
		Assert.False(sword.enabled);
		Game.Run("1");
		Assert.True(sword.enabled);
		Game.Run("14");
		Assert.True(sword.enabled);
		Game.Run("1");
		Assert.False(sword.enabled);
		//--A second press within the window gets its own full window
		Game.Run("1 Attack");
		Game.Run("9");
		Game.Run("1 Attack");
		Game.Run("14");
		Assert.True(sword.enabled);
	}

	[Fact]
	public void Roman_animations_follow_the_stick_and_buttons () {
		Land();
		var roman = Game.Get<Animation>("Roman");
		Assert.Equal(3, roman["slash01"].layer);
		Assert.Contains(Game.Find("joint6").transform, roman["slash01"].mixing);
		Assert.Contains(Game.Find("joint12").transform, roman["shield"].mixing);
		Assert.True(roman["idle"].enabled);
		Game.Run("2 Vertical=1");
		Assert.True(roman["walk"].enabled);
		Game.Run("2 Vertical=1 Run");
		Assert.True(roman["run"].enabled);
		Assert.False(roman["walk"].enabled);
		Assert.Equal(2, roman["run"].speed);
		Game.Run("1 Vertical=-1");
		Assert.Equal(-1.5f, roman["walk"].speed);
		Game.Run("1 Attack");
		Assert.True(roman["slash01"].enabled);
		Game.Run("1");
		Game.Run("1 Attack");
		Assert.True(roman["slash02"].enabled);
		Assert.False(roman["slash01"].enabled);
		//--A new first slash gets its full 0.5 s, whatever timers earlier slashes left
		Game.Run("1");
		Game.Run("1 Attack");
		Assert.True(roman["slash01"].enabled);
		Game.Run("22");
		Game.Run("1 Attack");
		Assert.True(roman["slash02"].enabled);
		Game.Run("1 Shield");
		Assert.True(roman["shield"].enabled);
		Game.Run("1");
		Assert.False(roman["shield"].enabled);
		Game.Run("1 Jump");
		Game.Run("5");
		Assert.True(roman["jump"].enabled);
	}

	[Fact]
	public void Cameras_switch_with_the_view () {
		Land();
		Assert.True(Game.Get<Camera>("FirstPersonCamera").enabled);
		Assert.False(Game.Get<Camera>("ThirdPersonCamera").enabled);
		Assert.False(Game.Get<Renderer>("Roman").enabled);
		Game.Run("1 Switch");
		Assert.False(Game.Get<Camera>("FirstPersonCamera").enabled);
		Assert.True(Game.Get<Camera>("ThirdPersonCamera").enabled);
		Assert.True(Game.Get<Renderer>("Roman").enabled);
	}

	[Fact]
	public void Follow_camera_eases_behind_and_above_looking_at_the_player () {
		Land();
		var camera = Game.Find("ThirdPersonCamera").transform;
		camera.position = new Vector3(5, 20, 5);
		Game.Run("200");
		// TransformPoint(0, 1, -10) is the point 10 behind and 1 above the player, in the player's
		// own axes.
		Assert.True((camera.position - Player.TransformPoint(0, 1, -10)).magnitude < 0.1f);
		Assert.True(Vector3.Dot(camera.rotation * Vector3.forward, (Player.position - camera.position).normalized) > 0.99f);
	}

	[Fact]
	public void Galaxy_touched_loads_space () {
		Game.Load(2);
		// This test loads level 2 without Land, so the galaxy stays at (0, 9.5, 4.4), about 4.7
		// ahead of the player's start.
		Game.Run("100 Vertical=1");
		Assert.Equal(1, Application.loadedLevel);
	}
}
