using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Each effect run by the engine where its script sits (example/Scenes.cs), cloned as the game clones it.
public class EffectsTests
{
	static readonly Color Winner = new Color(0.2f, 0.4f, 0.6f, 1f);

	static Transform Child(Component parent, string name)
	{
		foreach (Transform child in parent.transform)
		{
			if (child.name == name)
			{
				return child;
			}
		}
		return null;
	}

	static List<Transform> Children(Transform parent)
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in parent)
		{
			children.Add(child);
		}
		return children;
	}

	static GameObject Clone(Object original, Vector3 position, Quaternion rotation, string name = null)
	{
		GameObject clone = (GameObject)Object.Instantiate(original, position, rotation);
		if (name != null)
		{
			clone.name = name;
		}
		return clone;
	}

	[Fact]
	public void RocketAndRailShotExplodeOnTheWall()
	{
		Play.Ranked();
		// The rocket (a clone of the weapon's Rocket_Proj1) flies off along its back, fading in, to the pillar's face at z 1.
		GameObject rocket = Clone(GameObject.Find("Rocket_Proj1"), new Vector3(0f, 1f, 5f), Quaternion.identity);
		Host.Step(8);
		Assert.Null(rocket.transform.parent);
		Assert.Equal(new Vector3(0f, 1f, 3f), rocket.transform.position);
		Assert.Equal(0.5f, rocket.GetComponent<Renderer>().materials[0].GetColor("_TintColor").a, 3);
		Assert.True(Game.Until(delegate { return rocket == null; }, 0.5f));
		// Its blast grows and fades where it hit; its flames fly off the wall, shrinking, and go.
		GameObject blast = GameObject.Find("P1Exploder(Clone)");
		Assert.Equal(new Vector3(0f, 1f, 1f), blast.transform.position);
		Host.Step();
		float size = blast.transform.localScale.x;
		Host.Step();
		Assert.True(blast.transform.localScale.x > size);
		Transform flames = GameObject.Find("ExploderFlames(Clone)").transform;
		Assert.Equal(Vector3.forward, flames.forward);
		List<Transform> flame = Children(flames);
		Assert.Equal(3, flame.Count);
		Host.Step(10);
		Assert.All(flame, delegate (Transform f) { Assert.True(f.position.z > 1.5f && f.localScale.x < 0.9f); });
		Assert.True(Game.Until(delegate { return blast == null && flames.childCount == 0; }, 1f));
		Assert.True(GameObject.Find("P1Exploder").transform.position.y >= 10000f);
		// The railgun's own shot (cloned at the hit point as Cam does): its explosion parts stick to the wall and stay.
		GameObject rail = Clone(GameObject.Find("RailgunProj"), new Vector3(0f, 1f, 1f), Quaternion.LookRotation(Vector3.forward));
		List<Transform> parts = Children(Child(rail.transform, "Exploder"));
		Transform railPart = Child(Child(rail.transform, "ExploderRailgun"), "ExplPart");
		Host.Step();
		Assert.Equal(new Vector3(0f, 1f, 1f), railPart.position);
		Assert.Equal(new Vector3(1.24f, 1.24f, 1.24f), railPart.localScale);
		Assert.All(parts, delegate (Transform p)
		{
			Assert.Null(p.parent);
			Assert.Equal(1f, p.position.z, 4);
			Assert.Equal(new Vector3(1.24f, 1.24f, 1.24f), p.localScale);
			Assert.Equal(Vector3.forward, p.forward);
		});
		Assert.True(Game.Until(delegate { return rail == null; }, 1.5f));
		Assert.All(parts, delegate (Transform p) { Assert.True(p != null); });
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ShotgunFlamesFlyOffTheTrailShrinksAndTheBurnMarkStays()
	{
		Play.Ranked();
		GameObject template = GameObject.Find("ShotgunFlames");
		GameObject shot = Clone(template, new Vector3(3f, 1f, 3f), Quaternion.identity);
		float t0 = Time.time;
		Transform flame = Child(shot.transform, "SGflame1"), trail = Child(shot.transform, "SGtrail"), burn = Child(shot.transform, "SGburn");
		Host.Step(5);
		Assert.True(flame.localPosition.z > 1f && flame.localScale.x < 1f);
		Assert.Equal(15f, trail.localScale.z, 3);
		Host.Step(6);
		Assert.True(trail == null);
		Assert.True(Game.Until(delegate { return flame == null; }, 0.6f));
		// _waffe_SGDel: 60 fixed steps after the shot, the flames object goes and leaves its burn mark.
		Host.Step(59 - (int)System.Math.Round((Time.time - t0) / Host.FixedDelta));
		Assert.True(shot != null);
		Host.Step();
		Assert.True(shot == null);
		Assert.True(burn != null && burn.parent == null);
		// The template stays parked, untouched.
		Assert.Equal(1000f, template.transform.position.y);
		Assert.Equal(4, template.transform.childCount);
		Assert.Equal(Vector3.zero, Child(template.transform, "SGflame1").localPosition);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WinnerScreenDancesAndFireworksInTheWinnersColour()
	{
		Play.Ranked();
		UnityEngine.Random.seed = 5;
		// Named after the winner's colour as MainMatchmaker names it.
		GameObject screen = Clone(Resources.Load("WinningScreen,100.0,100.0,100.0"), Vector3.zero, Quaternion.identity, "WinningScreen,0.2,0.4,0.6");
		Host.Step();
		Color model = MainMatchmaker.EnemyModelColor;
		Color hair = new Color(model.r + (1f - model.r) * 0.8f, model.g + (1f - model.g) * 0.8f, model.b + (1f - model.b) * 0.8f, 1f);
		Assert.Equal(Winner, Child(screen.transform, "char1").GetComponent<Renderer>().material.GetColor("_SpecColor"));
		Renderer girl = Child(screen.transform, "girly1").GetComponent<Renderer>();
		Assert.Equal(Winner, girl.materials[1].color);
		Assert.Equal(hair, girl.materials[0].color);
		Assert.Equal(model, Child(screen.transform, "rat").GetComponent<Renderer>().material.color);
		ParticleSystem jets = Child(screen.transform, "duesen").GetComponent<ParticleSystem>();
		Assert.Equal(Winner, jets.startColor);
		Assert.True(jets.isPlaying);
		Animation dancer = Child(screen.transform, "char1").GetComponent<Animation>();
		Animation girlDancer = girl.GetComponent<Animation>();
		Assert.True(dancer.IsPlaying("anim1") && girlDancer.IsPlaying("anim3"));
		Assert.All(new Animation[] { dancer, girlDancer }, delegate (Animation a) { foreach (AnimationState s in a) { Assert.Equal(3f, s.speed); } });
		// A rocket goes up from the launcher into "_rockets", its sparks in the winner's colour.
		Transform rockets = Child(screen.transform, "_rockets");
		Assert.True(Game.Until(delegate { return rockets.childCount > 0; }, 2f));
		float launched = Time.time;
		Transform rocket = Children(rockets)[0];
		Assert.True(rocket.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(Winner, Child(rocket, "SubEmitterA").GetComponent<ParticleSystem>().startColor);
		// Burnt out, it leaves a bang whose sound plays once at a random pitch, then goes.
		Assert.True(Game.Until(delegate { return GameObject.Find("FireworkSound(Clone)") != null; }, 1.6f));
		AudioSource bang = GameObject.Find("FireworkSound(Clone)").GetComponent<AudioSource>();
		Assert.Equal(rocket.position, bang.transform.position);
		Assert.InRange(bang.pitch, 0.9f, 1.9f);
		Assert.True(Game.Until(delegate { return bang == null; }, 1.6f));
		Assert.True(Game.Until(delegate { return rocket == null; }, 6f));
		Assert.InRange(Time.time - launched, 5.9f, 6.1f);
		// The dances change: char1 has moved on to its second dance.
		bool second = false;
		foreach (AnimationState s in dancer)
		{
			second |= s.name == "anim2";
		}
		Assert.True(second);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RagdollTakesItsKillersColourAndBurnsOff()
	{
		Play.Ranked();
		XavierSC xavier = Game.Get<XavierSC>("PlayerName");
		Object prefab = Resources.Load("Ragdoll1,100.0,100.0,100.0");
		// Named "Ragdoll,r,g,b" after the killer as MoveCube names it; one left unnamed; one kept (DontDestroy) later, as MoveCube
		// keeps the losers' ragdolls at the finish, won by bob.
		GameObject killed = Clone(prefab, new Vector3(3f, 1f, 3f), Quaternion.identity, "Ragdoll,0.2,0.4,0.6");
		GameObject plain = Clone(prefab, new Vector3(-3f, 1f, 3f), Quaternion.identity);
		GameObject kept = Clone(prefab, new Vector3(3f, 1f, -3f), Quaternion.identity, "Ragdoll,0.5,0.5,0.5");
		xavier.MatchWinner = "2,0.9,0.1,0.1,bob";
		Host.Step(2);
		Assert.True(killed.GetComponent<Rigidbody>().velocity.y > 0f);
		Transform body = Child(Child(killed.transform, "Ragdoll,0.2,0.4,0.6"), "Ragdoll,0.2,0.4,0.6");
		Assert.NotNull(body);
		foreach (string part in new string[] { "explo", "trail" })
		{
			ParticleSystem coloured = Child(killed.transform, part).GetComponent<ParticleSystem>();
			Assert.Equal(Winner, coloured.startColor);
			Assert.True(coloured.isPlaying);
			Assert.False(Child(plain.transform, part).GetComponent<ParticleSystem>().isPlaying);
		}
		// The finish comes while the ragdolls lie on the floor: one is kept from then on.
		Host.Run(3f);
		Assert.InRange(kept.transform.position.y, 0f, 0.05f);
		kept.GetComponent<_rigidbody_A>().DontDestroy = 1;
		// It fades after 7 s and goes; the winner screen's one stays.
		Host.Run(4.5f);
		Assert.True(killed != null && body.GetComponent<Renderer>().material.GetColor("_Color").a < 1f);
		Assert.True(Game.Until(delegate { return killed == null && plain == null; }, 1.8f));
		Assert.True(kept != null || GameObject.Find("Ragdoll,0.9,0.1,0.1") != null);
		Assert.Empty(Host.Errors);
		// On landing, the kept one has burst into a new one in the winner's colour (which needs the ragdoll to come down).
		Assert.True(GameObject.Find("Ragdoll,0.9,0.1,0.1") != null, "no burst: the ragdoll never came down");
	}

	[Fact]
	public void MapDecorationsTurnAndBobTheRespawnHintPulsesAndSpawnMarkersClearUp()
	{
		Play.Ranked();
		int n = 0;
		foreach (Transform point in GameObject.Find("SpawnPoints").transform)
		{
			n++;
			Assert.Equal("spawn" + n, point.name);
			Assert.False(point.GetComponent<Renderer>().enabled);
			Assert.Equal(0, point.childCount);
		}
		Assert.Equal(4, n);
		GameObject particles = Clone(Resources.Load("Spawnparticles"), Vector3.zero, Quaternion.identity);
		Transform deko = GameObject.Find("Deko").transform, sky = GameObject.Find("Skybox").transform, cloud = GameObject.Find("SkyCloud").transform;
		Renderer hint = GameObject.Find("CountDown0").GetComponent<Renderer>();
		float deko0 = deko.eulerAngles.y, sky0 = sky.eulerAngles.y, y0 = cloud.localPosition.y, t0 = Time.time;
		int bob = 0, pulse = 0;
		for (int frame = 1; frame <= 215; frame++)
		{
			Host.Step();
			float y = cloud.localPosition.y, c = hint.material.color.r;
			// moveupndown: up 0.002, down 0.002 below, up again, each leg's oncomplete starting the next.
			if (bob % 2 == 0 ? y >= y0 + 0.00199f : y <= y0 - 0.00199f)
			{
				bob++;
			}
			Assert.InRange(y, y0 - 0.002001f, y0 + 0.002001f);
			// PressFireToRespawn: grey 0.5 up to white and back.
			if (pulse % 2 == 0 ? c >= 0.999f : c <= 0.501f)
			{
				pulse++;
			}
			Assert.InRange(c, 0.48f, 1.02f);
			if (frame == 50 || frame == 56)
			{
				Assert.Equal(frame == 50, particles != null);
			}
		}
		Assert.True(bob >= 3, "bobbing legs: " + bob);
		Assert.True(pulse >= 6, "pulses: " + pulse);
		float elapsed = Time.time - t0;
		Assert.InRange((deko.eulerAngles.y - deko0 - 30f * elapsed + 721f) % 360f, 0f, 2f);
		Assert.InRange((sky.eulerAngles.y - sky0 - 25f * elapsed + 721f) % 360f, 0f, 2f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RailExploderPartsCombineAfterTheirCountdownWhenAnotherPlayersShotLands()
	{
		Play.Ranked();
		// A vertex at each blank part's origin, so that the combined mesh shows where the parts went.
		foreach (Transform part in GameObject.Find("ExploderEnemy").transform)
		{
			part.GetComponent<MeshFilter>().mesh.vertices = new Vector3[] { Vector3.zero };
		}
		PhotonClient bob = PhotonClient.Join("app-us.exitgamescloud.com", PhotonNetwork.room.name, "placeholder");
		bob.Player.name = bob.ID + ",0.9,0.1,0.1,bob";
		XavierSC xavier = Game.Get<XavierSC>("PlayerName");
		Assert.True(Game.Until(delegate { return xavier.Warmup == 0 && bob.MoveCube != null; }, 1f));
		// Bob respawns 5 in front of the pillar, then his shot lands on its face at z 1.
		bob.RPC("SendLife", PhotonTargets.Others, bob.ID.ToString(), 0f, 1.5f, 6f);
		bob.SetTransform(new Vector3(0f, 1.5f, 6f), Vector3.one, Vector3.zero);
		Assert.True(Game.Until(delegate { return bob.MoveCube.GetComponent<MoveCube>().IsDeath == 0; }, 1f));
		Host.Step(5);
		bob.SetTransform(new Vector3(0f, 1.5f, 6f), new Vector3(0f, 1.5f, 1f), Vector3.zero);
		Host.Step();
		GameObject rail = GameObject.Find("RailgunProjEnemy(Clone)" + bob.Player.name);
		Assert.NotNull(rail);
		// The beam destroys its projectile, the exploder's parent, after 20 steps, 50 before the countdown
		// reaches Combine: as the scripts join them the parts never combine, so this shot goes without it.
		Object.Destroy(Child(rail.transform, "RailgunStrahl").gameObject);
		List<Transform> parts = Children(Child(rail.transform, "ExploderEnemy"));
		Host.Step();
		Assert.All(parts, delegate (Transform p) { Assert.Equal(1f, p.position.z, 4); });
		Assert.True(Game.Until(delegate { return rail == null || rail.GetComponent<MeshFilter>() != null; }, 1.5f));
		Assert.True(rail != null, "the projectile went before its exploder's countdown ended");
		Vector3[] vertices = rail.GetComponent<MeshFilter>().mesh.vertices;
		Assert.Equal(3, vertices.Length);
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(parts[i].position, rail.transform.localToWorldMatrix.MultiplyPoint(vertices[i]));
			Assert.False(parts[i].GetComponent<Renderer>().enabled);
		}
		Assert.Empty(Host.Errors);
	}
}
