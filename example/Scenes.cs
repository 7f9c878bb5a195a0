// The host's scene and prefab builders: each object that a script finds, loads or walks, under that
// name and in that hierarchy, with the components that the code reads from it, and every script of
// src/ on the object that its own name checks point to. Art is blank.
using System;
using UnityEngine;

public static class Scenes
{
	// Layer 2 is Unity's "Ignore Raycast": the scripts' rays (mask 9: layers 0 and 3, or the default
	// layers) never meet the local player's own colliders. Level geometry and hitboxes stay on layer 0.
	const int IgnoreRaycast = 2;

	static readonly Color Black = new Color(0f, 0f, 0f, 1f);
	static readonly Color White = new Color(1f, 1f, 1f, 1f);

	public static readonly string[] SceneNames = { "START", "SCREDITS", "EMPTY", "DM-RoomV4", "DM-UbahnV1", "DM-CryoV1", "PlayerPrefab" };

	public static readonly string[] PrefabNames = { "MoveCube", "DeathCameraDummy", "Ragdoll1,100.0,100.0,100.0", "EnemyAnim2", "EnemySmoother", "Spawnparticles", "WinnerGuiW", "WinningScreen,100.0,100.0,100.0", "FireworkSound" };

	public static void Register()
	{
		Host.RegisterScene("START", StartScene);
		Host.RegisterScene("SCREDITS", CreditsScene);
		Host.RegisterScene("EMPTY", EmptyScene);
		Host.RegisterScene("DM-RoomV4", RoomV4Scene);
		Host.RegisterScene("DM-UbahnV1", UbahnV1Scene);
		Host.RegisterScene("DM-CryoV1", CryoV1Scene);
		Host.RegisterScene("PlayerPrefab", PlayerPrefabScene);
		Host.RegisterPrefab("MoveCube", MoveCubePrefab);
		Host.RegisterPrefab("DeathCameraDummy", DeathCameraDummy);
		Host.RegisterPrefab("Ragdoll1,100.0,100.0,100.0", Ragdoll);
		Host.RegisterPrefab("EnemyAnim2", EnemyAnim2);
		Host.RegisterPrefab("EnemySmoother", EnemySmoother);
		Host.RegisterPrefab("Spawnparticles", Spawnparticles);
		Host.RegisterPrefab("WinnerGuiW", WinnerGuiW);
		Host.RegisterPrefab("WinningScreen,100.0,100.0,100.0", WinningScreen);
		Host.RegisterPrefab("FireworkSound", FireworkSound);
	}

	// ---- scenes ----

	// The menu: the menu itself behind the site lock (first, so that MainSettings starts first), the
	// network scripts (kept across loads by MainMatchmaker) with the names beside them, and the dummy
	// that iTween slides between the panels.
	public static void StartScene()
	{
		GameObject menu = Obj("Menu", null, typeof(MainSettings), typeof(Fadein), typeof(KongSiteLock));
		MainSettings settings = menu.GetComponent<MainSettings>();
		settings.colorB = Black;
		settings.colorW = White;
		GameObject net = Obj("__NetworkScripts", null, typeof(MainMatchmaker), typeof(Scoreboard), typeof(PhotonView), typeof(HighScoresJava), typeof(KongAPI), typeof(FPS1));
		MainMatchmaker matchmaker = net.GetComponent<MainMatchmaker>();
		matchmaker.colorB = Black;
		matchmaker.colorW = White;
		// Blank placeholders for the kill streak announcer's images.
		matchmaker.Doublekill_img = new Texture();
		matchmaker.Tripplekill_img = new Texture();
		matchmaker.Megakill_img = new Texture();
		matchmaker.Ultrakill_img = new Texture();
		matchmaker.Monsterkill_img = new Texture();
		matchmaker.Holyshit_img = new Texture();
		Scoreboard scoreboard = net.GetComponent<Scoreboard>();
		scoreboard.colorB = Black;
		scoreboard.colorW = White;
		Obj("PlayerName", net, typeof(XavierSC), typeof(PlayerName));
		Obj("DummyToMove", null);
	}

	public static void CreditsScene()
	{
		Obj("Credits", null, typeof(Credits), typeof(Fadein));
	}

	public static void EmptyScene()
	{
	}

	public static void RoomV4Scene()
	{
		Map(30f, 30f, 4f);
	}

	public static void UbahnV1Scene()
	{
		Map(60f, 16f, 5f);
	}

	public static void CryoV1Scene()
	{
		Map(40f, 40f, 6f);
	}

	// A map: a floor box and walls named "mesh" (colliders on layer 0 with a mesh to put decals on),
	// a pillar to hide behind, the reflecting surface that Cam tints, the spawn points, the announcer
	// and the rotating and bobbing decorations. (The fireworks' "_rockets" sits in the winner screen:
	// _col_raketen reads the winner's colour from its rockets' root, which a root "_rockets" lacks.)
	static void Map(float sizeX, float sizeZ, float wallHeight)
	{
		Geometry(0f, -0.5f, 0f, sizeX, 1f, sizeZ);
		Geometry(sizeX / 2f, wallHeight / 2f, 0f, 1f, wallHeight, sizeZ);
		Geometry(-sizeX / 2f, wallHeight / 2f, 0f, 1f, wallHeight, sizeZ);
		Geometry(0f, wallHeight / 2f, sizeZ / 2f, sizeX, wallHeight, 1f);
		Geometry(0f, wallHeight / 2f, -sizeZ / 2f, sizeX, wallHeight, 1f);
		Geometry(0f, wallHeight / 2f, 0f, 2f, wallHeight, 2f);
		Obj("polySurface16", null, typeof(Renderer)).At(0f, 0.01f, 0f);
		GameObject spawns = Obj("SpawnPoints", null, typeof(__spawnPoints));
		float x = sizeX / 4f, z = sizeZ / 4f;
		SpawnPoint(spawns, 1, x, z);
		SpawnPoint(spawns, 2, -x, z);
		SpawnPoint(spawns, 3, x, -z);
		SpawnPoint(spawns, 4, -x, -z);
		Obj("announcer", null);
		GameObject sky = Obj("Skybox", null, typeof(temprotator));
		Obj("SkyCloud", sky, typeof(Renderer), typeof(moveupndown)).At(0f, wallHeight + 20f, 0f);
		Obj("Deko", null, typeof(Renderer), typeof(rotate)).At(x, wallHeight + 1f, 0f);
	}

	static void Geometry(float x, float y, float z, float sizeX, float sizeY, float sizeZ)
	{
		GameObject mesh = Obj("mesh", null, typeof(MeshCollider), typeof(Renderer)).At(x, y, z).Size(sizeX, sizeY, sizeZ);
		mesh.GetComponent<MeshCollider>().sharedMesh = new Mesh();
	}

	// A spawn point 1 above the floor, with its marker that __spawnpointsDel hides; __spawnPoints
	// renames the points spawn1..N.
	static void SpawnPoint(GameObject spawns, int number, float x, float z)
	{
		GameObject point = Obj("SpawnPoint" + number, spawns, typeof(Renderer)).At(x, 1f, z);
		Obj("SpawnMarker", point, typeof(__spawnpointsDel));
	}

	// The local player, loaded on top of a map: body, camera with the weapon, the projectile and
	// effect templates that the scripts clone (parked out of sight by their own scripts), the decal
	// shooters, the crosshair, the speed readout and the in-game menu.
	public static void PlayerPrefabScene()
	{
		GameObject player = Obj("Player1", null, typeof(Player), typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(dontGothorugh)).At(0f, 1f, 0f).Layer(IgnoreRaycast);
		player.GetComponent<Player>().jump = Clip(0.3f);
		player.GetComponent<Rigidbody>().useGravity = false;
		Obj("groundcoll", player, typeof(groundcoll_script));

		GameObject cam = Obj("Main Camera", null, typeof(Cam), typeof(Camera), typeof(AudioSource)).At(0f, 1.45f, 0f);
		cam.GetComponent<Cam>().FireSound = Clip(0.5f);
		cam.GetComponent<Cam>().StartSound = Clip(1f);
		Obj("HitSound", cam, typeof(AudioSource)).Sound(0.3f);
		GameObject dummy = Obj("WaffeInstaDummy", cam);
		GameObject weapon = Obj("WAFFEInsta1", dummy, typeof(WaffenModelFollower)).At(0.25f, -0.25f, 0.576f);
		Obj("WaffeModel", weapon, typeof(Renderer), typeof(PlayerWepCol));
		Obj("WAFFE_InstaModelMuzzle1", weapon, typeof(Renderer)).At(0f, 0f, 0.6f);
		Obj("duese1", weapon, typeof(Renderer)).At(0.05f, 0f, 0.2f);
		Obj("duese2", weapon, typeof(Renderer)).At(-0.05f, 0f, 0.2f);
		Obj("WeaponLoader", weapon, typeof(Renderer)).Size(0.0001f, 1f, 0.0001f);
		Obj("LocalWepDummy", weapon).At(0f, 0f, 0.7f);
		Obj("Rocket_Proj1", weapon, typeof(Renderer), typeof(BoxCollider), typeof(_Waffe_rocketproj)).Materials(3).Size(0.1f, 0.1f, 0.3f).Layer(IgnoreRaycast);

		// The own shot (Cam clones it at the hit point): beam, wave, flames and explosion parts that
		// stay on the wall as fading scorch marks.
		GameObject rail = Obj("RailgunProj", null, typeof(CombineMeshes)).At(0f, 1000f, 0f);
		Obj("RailgunStrahlWhite", Obj("RailgunStrahl", rail, typeof(Renderer), typeof(_Waffe_Railstrahl)), typeof(Renderer));
		Obj("welleplane", rail, typeof(Renderer), typeof(_Waffe_RailgunWelle1));
		Obj("flames", rail, typeof(ParticleSystem), typeof(_Waffe_RailgunFlames));
		GameObject exploder = Obj("Exploder", rail, typeof(_Waffe_Exploder_rocketV2));
		for (int i = 0; i < 3; i++)
		{
			GameObject part = Obj("ExplPart" + (i + 1), exploder, typeof(MeshFilter), typeof(Renderer)).At(0.2f * (i - 1), 0.1f * (i - 1), 0.3f);
			part.GetComponent<MeshFilter>().mesh = new Mesh();
			Obj("scorch", part, typeof(Renderer), typeof(_Waffe_afterexplode));
		}
		Obj("ExplPart", Obj("ExploderRailgun", rail, typeof(_Waffe_Exploder_Railgun)), typeof(MeshFilter), typeof(Renderer)).At(0f, 0f, 0.3f);

		// Another player's shot (MoveCube clones it): beam, flames and explosion.
		GameObject railEnemy = Obj("RailgunProjEnemy", null, typeof(Renderer), typeof(CombineMeshes)).At(0f, 1000f, 0f);
		Obj("RailgunStrahl", railEnemy, typeof(Renderer), typeof(_Waffe_RailstrahlEnemy));
		Obj("flames", railEnemy, typeof(ParticleSystem), typeof(_Waffe_tempflamesenemy), typeof(_Waffe_RailgunFlamesEnemy));
		GameObject exploderEnemy = Obj("ExploderEnemy", railEnemy, typeof(_Waffe_Exploder_RailgunEnemy));
		for (int i = 0; i < 3; i++)
		{
			Obj("ExplPart" + (i + 1), exploderEnemy, typeof(MeshFilter), typeof(Renderer)).At(0.2f * (i - 1), 0.1f * (i - 1), 0.3f).GetComponent<MeshFilter>().mesh = new Mesh();
		}
		Obj("welleplaneEnemy", null, typeof(Renderer), typeof(_Waffe_RailgunWelleEnemy)).At(0f, 6000f, 0f);
		Obj("EnemyFireSound", null, typeof(AudioSource), typeof(_enemyFireSOundPutaway)).Sound(0.5f);

		// The rocket's explosion and flames, and the shotgun's flames, trail and burn mark.
		Obj("P1Exploder", null, typeof(Renderer), typeof(_Waffe_exploder)).At(0f, 11000f, 0f);
		GameObject exploderFlames = Obj("ExploderFlames", null).At(0f, 1000f, 0f);
		for (int i = 0; i < 3; i++)
		{
			Obj("flame" + (i + 1), exploderFlames, typeof(Renderer), typeof(_Waffe_exploderFlames));
		}
		GameObject shotgun = Obj("ShotgunFlames", null, typeof(_waffe_SGDel), typeof(PutY1000)).At(0f, 1000f, 0f);
		Obj("SGflame1", shotgun, typeof(Renderer), typeof(_Waffe_ShotgunFlames));
		Obj("SGflame2", shotgun, typeof(Renderer), typeof(_Waffe_ShotgunFlames));
		Obj("SGtrail", shotgun, typeof(Renderer), typeof(_Waffe_ShotgunTrail)).Size(0.05f, 0.05f, 30f);
		Obj("SGburn", shotgun, typeof(Renderer), typeof(_Waffe_afterexplode2Shotgun));

		Obj("ExploChecker", null).At(0f, 1000f, 0f);
		Obj("BulletShooter", null, typeof(BulletDecals));
		Obj("BulletShooterOther", null, typeof(BulletDecalsOther));
		Obj("Decals Mesh Renderer", Obj("Bullet Decals MainPlayer", null, typeof(DS_Decals)), typeof(Renderer));
		Obj("Decals Mesh Renderer", Obj("Bullet Decals OtherPlayer", null, typeof(DS_Decals)), typeof(Renderer));

		// The crosshair.
		GameObject hud = Obj("HUD", null, typeof(Camera));
		Obj("_cross", hud, typeof(Renderer)).At(0f, 0.5f, 0f);
		Obj("GUIspeed", null, typeof(GUIText), typeof(GuiSpeed));
		Obj("PlayerFollower", null, typeof(delaytest));
		IngameMenu menu = Obj("IngameMenu", null, typeof(IngameMenu)).GetComponent<IngameMenu>();
		menu.colorB = Black;
		menu.colorW = White;
	}

	// ---- prefabs (Resources.Load names and Photon's "MoveCube") ----

	// The networked player: its PhotonView, and a renderer that carries the player's colour.
	public static GameObject MoveCubePrefab()
	{
		return Obj("MoveCube", null, typeof(MoveCube), typeof(PhotonView), typeof(Renderer));
	}

	public static GameObject DeathCameraDummy()
	{
		GameObject root = Obj("DeathCameraDummy", null, typeof(__DeathCamera));
		Obj("DeathCamera", root, typeof(Camera)).At(0f, 0f, -13.86714f);
		// The countdown 3-2-1 and the pulsing "click to respawn" (CountDown0), hidden at z 1111
		// until MoveCube brings one forward; they go with the dummy at the respawn.
		Obj("CountDown0", root, typeof(Renderer), typeof(PressFireToRespawn)).At(0f, 0f, 1111f);
		Obj("CountDown1", root, typeof(Renderer)).At(0f, 0f, 1111f);
		Obj("CountDown2", root, typeof(Renderer)).At(0f, 0f, 1111f);
		Obj("CountDown3", root, typeof(Renderer)).At(0f, 0f, 1111f);
		return root;
	}

	// Named "X,r,g,b" on clone: _rigidbody_APivorfix hands the name down to the pivot and the body
	// (whose _rigidbody_burnoff checks for "MyRagdoll" and at last destroys the root); the flames
	// and trail take the killer's colour from the root's name. No collider: nothing may stop a shot.
	public static GameObject Ragdoll()
	{
		const string name = "Ragdoll1,100.0,100.0,100.0";
		GameObject root = Obj(name, null, typeof(Rigidbody), typeof(_rigidbody_A));
		GameObject pivot = Obj(name, root, typeof(_rigidbody_APivorfix));
		Obj(name, pivot, typeof(Renderer), typeof(_rigidbody_APivorfix), typeof(_rigidbody_burnoff));
		Obj("explo", root, typeof(ParticleSystem), typeof(_Particle_explo));
		Obj("trail", root, typeof(ParticleSystem), typeof(_Particle_explo));
		return root;
	}

	// Another player's model: animations, two hitboxes (renamed to the player's ID, so Cam's ray reads
	// them as numbers), the spawn protection shell, the bones with the weapon (its second material
	// takes the player's colour) and the muzzle with the shot sound.
	public static GameObject EnemyAnim2()
	{
		GameObject root = Obj("EnemyAnim2", null, typeof(Animation));
		Obj("hitbox1", root, typeof(BoxCollider)).At(0f, 0f, 0f).Size(0.6f, 0.9f, 0.6f);
		Obj("hitbox2", root, typeof(BoxCollider)).At(0f, 0.6f, 0f).Size(0.35f, 0.35f, 0.35f);
		Obj("SpawnProtect", root, typeof(Renderer)).Size(1.2f, 1.6f, 1.2f);
		GameObject joint1 = Obj("joint1", root, typeof(Renderer));
		GameObject joint2 = Obj("joint2", joint1).At(0f, 0.3f, 0f);
		Obj("weppn", joint2, typeof(Renderer)).Materials(2).At(0.25f, 0f, 0.3f);
		Obj("weppndummy", joint2, typeof(AudioSource)).At(0.25f, 0f, 0.8f).Sound(0.5f);
		return root;
	}

	public static GameObject EnemySmoother()
	{
		return Obj("EnemySmoother", null);
	}

	public static GameObject Spawnparticles()
	{
		return Obj("Spawnparticles", null, typeof(ParticleSystem), typeof(___spawnParticlesDestroy));
	}

	public static GameObject WinnerGuiW()
	{
		GameObject root = Obj("WinnerGuiW", null, typeof(GUIText), typeof(WinnerTextPos));
		Obj("WinnerGuiB", root, typeof(GUIText));
		return root;
	}

	// The winner screen, renamed "WinningScreen,r,g,b" to the winner's colour: dancing characters
	// coloured from the root's name, the jets, and the launcher that clones "winningraketn" into
	// "_rockets" here (so that a rocket's root carries the winner's colour); each rocket, burnt out,
	// leaves a FireworkSound.
	public static GameObject WinningScreen()
	{
		GameObject root = Obj("WinningScreen,100.0,100.0,100.0", null);
		Obj("char1", root, typeof(Animation), typeof(Renderer), typeof(_WinningAnim_char1), typeof(_col_poidest)).At(-1.5f, 0f, 3f);
		Obj("girly1", root, typeof(Animation), typeof(Renderer), typeof(_WinningAnim_girly1), typeof(_col_girls)).Materials(2).At(1.5f, 0f, 3f);
		Obj("rat", root, typeof(Renderer), typeof(_col_rat)).At(0f, 0f, 4f);
		Obj("duesen", root, typeof(ParticleSystem), typeof(_col_duesen_pomps_spawn)).At(0f, 0f, 5f);
		Obj("raketenschooter", root, typeof(raketenschooter)).At(0f, 0f, 6f);
		GameObject rocket = Obj("winningraketn", root, typeof(ParticleSystem), typeof(_col_raketen)).At(0f, 0f, 6f);
		rocket.GetComponent<ParticleSystem>().duration = 1.5f;
		Obj("SubEmitterA", rocket, typeof(ParticleSystem));
		Obj("_rockets", root);
		return root;
	}

	public static GameObject FireworkSound()
	{
		return Obj("FireworkSound", null, typeof(AudioSource), typeof(firwork)).Sound(1.5f);
	}

	// ---- helpers ----

	// A new object (child of parent, at its origin) with these components.
	static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
		}
		foreach (Type component in components)
		{
			go.AddComponent(component);
		}
		return go;
	}

	static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Size(this GameObject go, float x, float y, float z)
	{
		go.transform.localScale = new Vector3(x, y, z);
		return go;
	}

	static GameObject Layer(this GameObject go, int layer)
	{
		go.layer = layer;
		return go;
	}

	// A renderer with n materials (renderer.materials[n - 1] is read).
	static GameObject Materials(this GameObject go, int n)
	{
		Material[] materials = new Material[n];
		for (int i = 0; i < n; i++)
		{
			materials[i] = new Material();
		}
		go.GetComponent<Renderer>().materials = materials;
		return go;
	}

	// The AudioSource's clip, of that length in seconds.
	static GameObject Sound(this GameObject go, float length)
	{
		go.GetComponent<AudioSource>().clip = Clip(length);
		return go;
	}

	static AudioClip Clip(float length)
	{
		AudioClip clip = new AudioClip();
		clip.length = length;
		return clip;
	}
}
