// The three levels that Unity's scenes would hold, built in code: the objects, tags, radii,
// placeholder clips and wiring that the game's scripts expect. Prefabs are kept out of the level.
using UnityEngine;

/// <summary>
/// Builds every level by calling Make and AddComponent in order, so objects enter Engine.objects in
/// the order the host prints them. Nothing here runs a frame, so no Awake, Start or collision
/// happens while a level is being built.
/// </summary>
public static class Levels {

	public static void Register () {
		// The array index is the level number: Engine.Start(0) and the host's default give Title,
		// Application.LoadLevel(1) gives Space, and level 2 gives Planet.
		Engine.levels = new System.Action[] { Title, Space, Planet };
	}

	/// <summary>
	/// The parent is set while the object still sits at the origin, and localPosition is written
	/// afterwards, so x, y and z are always relative to the parent. For example, Thruster at (0,
	/// -0.5) under Ship at (0, 4.5) under Planet at (0, -6) ends up at world (0, -2).
	/// </summary>
	static GameObject Make (string name, float x, float y, float z = 0, Transform parent = null, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab (GameObject go) {
		// The GameObject constructor has already added the object to Engine.objects. Taking it out
		// keeps Frame, Physics.Step and the host's printout away from it, while Instantiate can
		// still copy it. It is not marked destroyed, so it does not compare equal to null.
		Engine.objects.Remove(go);
		return go;
	}

	static void Sound (GameObject go, float length) {
		go.AddComponent<AudioSource>().clip = new AudioClip(length);
	}

	static void Music () {
		var music = Make("Music", 0, 0);
		var source = music.AddComponent<AudioSource>();
		source.volume = 0;
		source.isPlaying = true;
		music.AddComponent<FadeSound>();
		music.AddComponent<MyUnitySingleton>();
	}

	//--Level 0: the title and its cutscene
	static void Title () {
		var fade = Make("Fade", 0, 0);
		fade.AddComponent<tk2dSprite>();
		fade.AddComponent<Fade>();
		var company = Make("Company", 0, 0);
		company.AddComponent<tk2dSprite>();
		company.AddComponent<tk2dSpriteAnimator>();
		Sound(company, 3);
		company.AddComponent<Company>();
		var title = Make("Title", 0, 1);
		title.AddComponent<tk2dSprite>();
		title.AddComponent<Title>();
		var pressStart = Make("PressStart", 0, -1);
		pressStart.AddComponent<tk2dTextMesh>();
		pressStart.AddComponent<PressStart>();
		Make("Build", 3, -3).AddComponent<Build>();
		Music();
		var planet = Make("Planet", 0, -6);
		planet.AddComponent<CutScene>();
		// Ship is a child of Planet, so CutScene's turning of the planet carries it round.
		var ship = Make("Ship", 0, 4.5f, 0, planet.transform);
		ship.AddComponent<tk2dSprite>();
		Sound(ship, 2);
		ship.AddComponent<Ship>();
		var thruster = Make("Thruster", 0, -0.5f, 0, ship.transform);
		thruster.AddComponent<TrailRenderer>().enabled = false;
		thruster.AddComponent<Thruster>();
	}

	static Asteroids Rock (string name, float radius, float x, float y) {
		var go = Make(name, x, y, 0, null, "Asteroid");
		go.AddComponent<Renderer>();
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>().radius = radius;
		Sound(go, 1);
		return go.AddComponent<Asteroids>();
	}

	//--Level 1: space
	static void Space () {
		Music();
		var beam = Prefab(Make("Beam", 0, 0, 0, null, "Shot"));
		beam.AddComponent<tk2dSprite>();
		beam.AddComponent<Rigidbody2D>();
		beam.AddComponent<Collider2D>().radius = 0.1f;
		beam.AddComponent<Shot>();
		// The small and medium rocks are built in the level at the origin and only then taken out
		// by Prefab. No frame runs in between, so they never touch the ship there.
		var small = Rock("SmallRock", 0.25f, 0, 0);
		small.small = true;
		var medium = Rock("MediumRock", 0.5f, 0, 0);
		medium.medium = true;
		// The medium rock keeps the small prefab's Rigidbody2D, and the large rock and its Rotator
		// below reuse that body and the medium one.
		medium.smallRock = Prefab(small.gameObject).GetComponent<Rigidbody2D>();
		Prefab(medium.gameObject);

		var ship = Make("Ship", 0, 0, 0, null, "Player");
		ship.AddComponent<tk2dSprite>();
		ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<Collider2D>();
		Sound(ship, 1);
		ship.AddComponent<Spaceship>();
		var gun = Make("Gun", 0, 0.8f, 0, ship.transform);
		Sound(gun, 0.5f);
		gun.AddComponent<Gun>().beam = beam.GetComponent<Rigidbody2D>();
		var trail = Make("Trail", 0, -0.5f, 0, ship.transform);
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<Thrust>();
		// Sun has a collider but no body, so in a touching pair Physics.Step moves only the other
		// object, by the full overlap.
		Make("Sun", 6, 0, 0, null, "Sun").AddComponent<Collider2D>().radius = 1.5f;
		var rock = Rock("Rock", 1, -4, -3);
		rock.large = true;
		rock.mediumRock = medium.GetComponent<Rigidbody2D>();
		rock.smallRock = medium.smallRock;
		var rotator = rock.gameObject.AddComponent<Rotator>();
		rotator.asteroid = true;
		rotator.smallRock = medium.smallRock;
		var planet = Make("Planet", 0, 3);
		planet.AddComponent<Rotator>();
		var selector = Make("Selector", 0, 0, 0, planet.transform);
		selector.AddComponent<tk2dSprite>();
		selector.AddComponent<Selector>().target = ship.transform;
	}

	//--Level 2: a small planet
	static void Planet () {
		Music();
		var planet = Make("Planet", 0, 0);
		var gravity = planet.AddComponent<FauxGravityPlanet>();
		// The planet's radius is 10 and the player's is 1, and the player starts at y = 11. Since
		// 10 + 1 = 11, the two surfaces just touch at the start.
		planet.AddComponent<Collider>().radius = 10;
		var player = Make("Player", 0, 11, 0, null, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>().radius = 1;
		player.AddComponent<Player>();
		player.AddComponent<FauxGravityBody>().attract = gravity;
		var eye = Make("FirstPersonCamera", 0, 0.8f, 0, player.transform);
		eye.transform.localEulerAngles = new Vector3(30, 0, 0);
		eye.AddComponent<Camera>();
		eye.AddComponent<PlayerCamera>();
		var roman = Make("Roman", 0, -1, 0, player.transform);
		var animation = roman.AddComponent<Animation>();
		// Animation's indexer reads this dictionary directly, so every clip name a script asks for
		// must be added here or the lookup throws.
		foreach (var clip in new[] { "idle", "walk", "run", "slash01", "slash02", "slash03", "jump", "hit", "shield", "protect" })
			animation.clips[clip] = new AnimationState();
		Sound(roman, 0.5f);
		roman.AddComponent<Renderer>();
		roman.AddComponent<RomanAnimations>();
		roman.AddComponent<ThirdPerson>();
		// The innermost Make runs first, giving the chain Roman/joint5/joint6/joint12, with
		// joint12 sitting 1 + 0.5 + 0.5 = 2 above Roman.
		Make("joint12", 0, 0.5f, 0, Make("joint6", 0, 0.5f, 0, Make("joint5", 0, 1, 0, roman.transform).transform).transform);
		var sword = Make("Sword", 0.5f, 1, 1.2f, roman.transform, "Sword");
		sword.AddComponent<Collider>().radius = 0.5f;
		sword.AddComponent<Sword>();

		var follow = Make("ThirdPersonCamera", 0, 12, -10);
		follow.AddComponent<Camera>();
		follow.AddComponent<thirdPFollowCamera>()._target = player.transform;
		var cameras = Make("Cameras", 0, 0).AddComponent<ThirdPerson>();
		cameras.camera = true;
		cameras.thirdPersonCam = follow.GetComponent<Camera>();
		cameras.firstPersonCam = eye.GetComponent<Camera>();

		// The grey sits about 11 from the planet centre (3.76² + 10.34² ≈ 121), so it is on the
		// surface like the player, but far below it.
		var grey = Make("Grey", 3.76f, -10.34f);
		grey.AddComponent<Rigidbody>();
		grey.AddComponent<Collider>().radius = 1;
		grey.AddComponent<Renderer>();
		Sound(grey, 1);
		grey.AddComponent<Greys>().player = player.transform;
		grey.AddComponent<FauxGravityBody>().attract = gravity;
		var galaxy = Make("Galaxy", 0, 9.5f, 4.4f);
		galaxy.AddComponent<Collider>().radius = 0.5f;
		galaxy.AddComponent<Galaxy>();
	}
}
