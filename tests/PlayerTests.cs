// The local player's movement and look, shooting, death and respawn, the HUD
// and the speed check, driven by keys, mouse and other players' PhotonClients.
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Region host used for every client join and latency setting in these tests.
	/// </summary>
	const string US = "app-us.exitgamescloud.com";

	/// <summary>
	/// Looked up again on each access, so it follows the current scene's PlayerName object.
	/// </summary>
	static XavierSC Xavier { get { return Game.Get<XavierSC>("PlayerName"); } }

	/// <summary>
	/// Throws when the object is absent, because GameObject.Find returns null in that case.
	/// </summary>
	static Transform Find(string name) { return GameObject.Find(name).transform; }

	// the signed turn from angle a to angle b, in degrees (-180..180)
	static float Turn(float a, float b) { return ((b - a) % 360f + 540f) % 360f - 180f; }

	/// <summary>
	/// The four countdown objects; at most one of them is at the shown position at a time.
	/// </summary>
	static readonly string[] Countdown = { "CountDown0", "CountDown1", "CountDown2", "CountDown3" };

	/// <summary>
	/// An object that exists counts as shown only at that exact local z.
	/// </summary>
	static bool CountdownShows(string name) { GameObject c = GameObject.Find(name); return c != null && c.transform.localPosition.z == -0.04013014f; }

	// After the countdown of the first spawn, a click puts the player at a spawn point.
	static Transform Respawn()
	{
		// The first spawn waits for CountDown0; after the click, three frames leave IsDeath at 0.
		Assert.True(Game.Until(delegate { return CountdownShows("CountDown0"); }, 5f));
		Host.Click(10f, 700f);
		Host.Step(3);
		Assert.Equal(0, Cam.IsDeath);
		return Find("Player1");
	}

	// How high the player got above standing height (0.45 over the floor) within the seconds given.
	static float Rise(float seconds)
	{
		// Samples the height every fixed step and keeps the maximum; a peak of 1.2 returns 0.75.
		float top = Find("Player1").position.y;
		for (float t = 0f; t < seconds; t += Host.FixedDelta)
		{
			Host.Step();
			top = Math.Max(top, Find("Player1").position.y);
		}
		return top - 0.45f;
	}

	// Another player in our room (we created it: we are 1 and master, Bob is 2), his model shown here.
	static PhotonClient Bob()
	{
		// Three frames give the second client's model time to appear here.
		PhotonClient bob = PhotonClient.Join(US, PhotonNetwork.room.name, "2,1,0,0,Bob");
		Host.Step(3);
		return bob;
	}

	/// <summary>
	/// Matches a call's text form, for example "SendDeath(2, 1)" for victim 2 and killer 1.
	/// </summary>
	static bool Got(PhotonClient c, string call) { return c.Received.Exists(delegate (RpcCall r) { return r.ToString() == call; }); }

	[Fact]
	public void PlayerFallsToTheGroundJumpsAndLandsAgain()
	{
		Play.Ranked();
		Transform player = Find("Player1");
		// The player spawns above 0.9 and falls onto the floor, coming to rest at 0.45.
		Assert.True(player.position.y > 0.9f);
		Assert.True(Game.Until(delegate { return Xavier.Groundcollided == 1; }, 1f));
		Host.Step();
		Assert.Equal(0.45f, player.position.y, 4);
		Host.Press(KeyCode.Space);
		Host.Step(2);
		Host.Release(KeyCode.Space);
		// Before the first respawn, Space gives no lift.
		Assert.True(Rise(1f) < 0.01f, "no jump while waiting to spawn");

		player = Respawn();
		Host.Run(0.5f);
		Assert.Equal(0.45f, player.position.y, 4);
		Host.Press(KeyCode.Space);
		Host.Step(2);
		Host.Release(KeyCode.Space);
		Assert.True(Rise(1.2f) > 0.6f);
		Assert.Equal(1, Xavier.Groundcollided);
		Assert.Equal(0.45f, player.position.y, 4);
	}

	[Fact]
	public void MouseTurnsAndTiltsTheViewAndKeysWalkAlongItUpToAWall()
	{
		Play.Ranked();
		Transform player = Respawn();
		Transform cam = Find("Main Camera");
		Vector3 start = player.position;
		// turn to face the pillar in the map's middle, at twice the default mouse speed
		MainSettings.InputMousespeed = 3f;
		// The yaw that faces the origin from the start position; at (0, y, 5) Atan2(0, -5) gives
		// 180, and the mouse moves 180 / 3 = 60.
		float yaw = (float)(Math.Atan2(-start.x, -start.z) * 180.0 / Math.PI);
		Host.MoveMouse(yaw / 3f, 0f);
		Host.Step();
		Assert.Equal(0f, Turn(player.eulerAngles.y, yaw), 2);
		Assert.Equal(0f, Turn(cam.eulerAngles.y, yaw), 2);
		Host.MoveMouse(0f, 5f);
		Host.Step();
		// 5 units up at speed 3 tilts the camera by -15 degrees.
		Assert.Equal(-15f, Turn(0f, cam.eulerAngles.x), 2);
		MainSettings.MouseYinv = 1;
		Host.MoveMouse(0f, 10f);
		Host.Step();
		// With the Y axis inverted, 10 units go the other way: -15 + 10 × 3 = 15.
		Assert.Equal(15f, Turn(0f, cam.eulerAngles.x), 2);

		Host.Press(KeyCode.W);
		Host.Run(0.6f);
		Vector3 moved = player.position - start;
		moved.y = 0f;
		Vector3 toPillar = new Vector3(-start.x, 0f, -start.z);
		Assert.True(moved.magnitude > 2f);
		// Walking follows the heading toward the pillar, more than 2 units in 0.6 s.
		Assert.True(Vector3.Dot(moved.normalized, toPillar.normalized) > 0.999f);
		Host.Run(2.4f);
		Host.Release(KeyCode.W);
		Host.Step(3);
		Vector3 end = player.position;
		// After 3 s of W the player stands at the pillar's face: not inside its ±0.99 box, still
		// on the starting side, and within 2.5 of its centre.
		Assert.True(Math.Max(Math.Abs(end.x), Math.Abs(end.z)) >= 0.99f, "inside the pillar: " + end);
		Assert.True(Vector3.Dot(end, start) > 0f && new Vector3(end.x, 0f, end.z).magnitude < 2.5f, "not stopped at the pillar: " + end);
	}

	[Fact]
	public void OwnShotHittingNearbyBlastsThePlayerUpAFarOneDoesNot()
	{
		Play.Ranked();
		Respawn();
		// A shot along the horizon lands far away and gives no lift.
		Host.Click(10f, 700f);
		Assert.True(Rise(0.8f) < 0.01f);
		// Tilting down points the next shot at the floor nearby, which lifts the player more than
		// 1.5.
		Host.MoveMouse(0f, -60f);
		Host.Step();
		Host.Click(10f, 700f);
		Assert.True(Rise(0.8f) > 1.5f);
		Assert.True(Game.Until(delegate { return Xavier.Groundcollided == 1; }, 2f));
	}

	[Fact]
	public void ClickFiresRailgunWithRecoilReloadBeamAndDecalOnLevelGeometry()
	{
		Play.Ranked();
		Respawn();
		Transform weapon = Find("WAFFEInsta1");
		Transform loader = Find("WeaponLoader");
		Transform cam = Find("Main Camera");
		DS_Decals decals = Game.Get<DS_Decals>("Bullet Decals MainPlayer");
		Host.Click(10f, 700f);
		Host.Step();
		Transform beam = Find("RailgunProj(Clone)");
		// The beam spawns along the camera's forward line.
		Assert.True(Vector3.Dot((beam.position - cam.position).normalized, cam.forward) > 0.999f);
		Assert.True(loader.localScale.x > 0.45f);
		// Recoil drives the weapon back to z 0.199, and it then returns to 0.576.
		Assert.True(Game.Until(delegate { return weapon.localPosition.z == 0.199f; }, 0.3f));
		Assert.True(Game.Until(delegate { return weapon.localPosition.z == 0.576f; }, 0.6f));
		Assert.Single(decals.ShownDecals);
		Assert.True(Vector3.Distance(decals.ShownDecals[0].Position, beam.position) < 0.1f);

		// While the loader is still filling, a click adds no decal; once the loader is back at
		// 0.0001, the next click adds one.
		Host.Click(10f, 700f);
		Host.Step(2);
		Assert.Single(decals.ShownDecals);
		Assert.True(Game.Until(delegate { return loader.localScale.x == 0.0001f; }, 0.5f));
		Host.Click(10f, 700f);
		Host.Step(2);
		Assert.Equal(2, decals.ShownDecals.Count);
	}

	[Fact]
	public void HitOnAnotherPlayerIsConfirmedByTheMasterToAllAndCountedUnlessSpawnProtected()
	{
		Play.Ranked();
		PhotonClient bob = Bob();
		Transform cam = Find("Main Camera");
		Respawn();
		Host.Run(0.5f);
		Vector3 aim = cam.position + cam.forward * 2.5f;
		// The second client is placed 0.52 above the aim point, 2.5 ahead of the camera, so the
		// beam meets its body.
		bob.SetTransform(aim + new Vector3(0f, 0.52f, 0f), Vector3.one, Vector3.zero);
		Host.Run(0.8f);
		Host.Click(10f, 700f);
		Host.Step(3);
		Assert.True(Vector3.Distance(Find("RailgunProj(Clone)").position, aim) < 0.5f);
		// We are master, so we confirm the kill to all players as SendDeath with victim 2 and
		// killer 1.
		Assert.True(Got(bob, "SendDeath(2, 1)"));
		Assert.True(Host.Shows("- You killed Bob -"));
		Assert.Equal(1, Xavier.Player1Kills);

		// back at once, Bob is spawn-protected for a second: a hit doesn't reach the master
		bob.RPC("SendLife", PhotonTargets.Others, "2", aim.x, aim.y + 0.52f, aim.z);
		Host.Run(0.8f);
		Host.Click(10f, 700f);
		Host.Step(3);
		Assert.True(Vector3.Distance(Find("RailgunProj(Clone)").position, aim) < 0.5f);
		Assert.Single(bob.Received, delegate (RpcCall r) { return r.MethodName == "SendDeath"; });
		Assert.Equal(1, Xavier.Player1Kills);
	}

	[Fact]
	public void KillInWarmupIsConfirmedButNotCounted()
	{
		Play.Ranked();
		// a room that waits for a third player keeps its warmup with two
		Xavier.MinimumPlayersToStart = 3;
		PhotonClient bob = Bob();
		Respawn();
		// Killer 2 reports victim 1 to the master.
		bob.RPC("SendKill", PhotonTargets.MasterClient, "2", "1");
		Host.Step(2);
		Assert.True(Got(bob, "SendDeath(1, 2)"));
		Assert.Equal(1, Cam.IsDeath);
		Assert.Equal(1, Xavier.Warmup);
		// The death is applied, but the warmup kill is not counted.
		Assert.Equal(0, Xavier.Player2Kills);
	}

	[Fact]
	public void KilledPlayerGetsRagdollDeathCameraCountdownAndRespawnsOnClickSeenByOthers()
	{
		Play.Ranked();
		PhotonClient bob = Bob();
		Respawn();
		Host.Press(KeyCode.W);
		Host.Run(0.4f);
		Host.Release(KeyCode.W);
		// Killer 2, victim 1, reported to the master.
		bob.RPC("SendKill", PhotonTargets.MasterClient, "2", "1");
		Host.Step(3);
		Assert.True(Got(bob, "SendDeath(1, 2)"));
		Assert.Equal(1, Xavier.Player2Kills);
		Assert.True(Host.Shows("- Bob killed you -"));
		// The ragdoll's name carries the player ID and the beam colour components.
		Assert.NotNull(GameObject.Find("MyRagdoll,1,0,0"));
		Assert.NotNull(GameObject.Find("DeathCameraDummy"));
		Assert.False(Game.Get<Camera>("Main Camera").enabled);
		// No countdown shows at the moment of death.
		Assert.DoesNotContain(Countdown, CountdownShows);

		foreach (string shown in new string[] { "CountDown3", "CountDown2", "CountDown1" })
		{
			// Each number appears within 1.1 s, and only one is shown at a time.
			Assert.True(Game.Until(delegate { return CountdownShows(shown); }, 1.1f), shown);
			Assert.Single(Countdown, CountdownShows);
		}
		// A click before CountDown0 does not respawn the player.
		Host.Click(10f, 700f);
		Host.Step(3);
		Assert.Equal(1, Cam.IsDeath);

		Transform player = Respawn();
		Assert.DoesNotContain(Countdown, CountdownShows);
		Assert.Null(GameObject.Find("DeathCameraDummy"));
		Assert.Null(GameObject.Find("MyRagdoll,1,0,0"));
		Assert.True(Game.Get<Camera>("Main Camera").enabled);
		Transform spawn = null;
		foreach (Transform s in Find("SpawnPoints"))
		{
			// The spawn point is matched on the horizontal plane only, within 0.01.
			if (new Vector3(s.position.x - player.position.x, 0f, s.position.z - player.position.z).magnitude < 0.01f)
			{
				spawn = s;
			}
		}
		Assert.NotNull(spawn);
		RpcCall life = bob.Received.FindLast(delegate (RpcCall r) { return r.MethodName == "SendLife"; });
		Assert.Equal("1", life.Parameters[0]);
		// The last SendLife that the other client received carries ID "1" and a position within 1
		// unit of that spawn point.
		Assert.True(Vector3.Distance(new Vector3((float)life.Parameters[1], (float)life.Parameters[2], (float)life.Parameters[3]), spawn.position) < 1f);
	}

	[Fact]
	public void HudShowsPingFpsMenuHintAndSpeed()
	{
		Play.Ranked();
		PhotonClient.SetLatency(US, 80);
		Respawn();
		// With 80 ms set, ping reads 80 or 81.
		Assert.Contains(Host.Drawn, delegate (Host.Item i) { return i.Text == "Ping:80 | Fps:50" || i.Text == "Ping:81 | Fps:50"; });
		Assert.True(Host.Shows("Press [Tab] to open"));
		Assert.DoesNotContain(Host.Drawn, delegate (Host.Item i) { return i.Text.StartsWith("Private Game!"); });
		GUIText speed = Game.Get<GUIText>("GUIspeed");
		// The speed reads 0 while the player stands, and above 5 after 0.3 s of W.
		Assert.Equal("0", speed.text);
		Host.Press(KeyCode.W);
		Host.Run(0.3f);
		Assert.True(float.Parse(speed.text) > 5f, speed.text);
		Host.Release(KeyCode.W);
	}

	[Fact]
	public void PrivateGameShowsItsNameOnTheHud()
	{
		Game.StartMenu();
		Play.ServerListDone();
		// The private game button is the only button 104 px high; the click lands just inside its
		// corner.
		Host.Item privateGame = Host.Drawn.Find(delegate (Host.Item i) { return i.Kind == "Button" && i.Rect.height == 104f; });
		Host.Click(privateGame.Rect.x + 1f, privateGame.Rect.y + 1f);
		Host.Step();
		foreach (char c in "lan7")
		{
			// Two frames after each typed character.
			Host.Type(c);
			Host.Step(2);
		}
		Game.Click("PLAY!");
		Assert.True(Game.Until(delegate { return GameObject.Find("Player1") != null; }, 3f));
		Host.Step();
		Assert.True(Host.Shows("Private Game! - Gamename: lan7"));
	}

	[Fact]
	public void SpeedCheckDisconnectsOnlyWhenFramesOutrunTheWallClock()
	{
		// (the check compares seconds within the minute: keep clear of its turn)
		while (DateTime.Now.Second == 0 || DateTime.Now.Second >= 56)
		{
			Thread.Sleep(200);
		}
		Play.Ranked();
		string map = Application.loadedLevelName;
		// Unpaced frames pass 10.9 s of game time far faster than the wall clock: five errors are
		// counted, but the map is still loaded.
		Host.Run(10.9f);
		Assert.Equal(5, Xavier.ErrorCount);
		Assert.Equal(map, Application.loadedLevelName);
		Host.Run(0.5f);
		// Half a second more leads to EMPTY and no room.
		Assert.Equal("EMPTY", Application.loadedLevelName);
		Assert.Null(PhotonNetwork.room);

		Play.Ranked();
		try
		{
			// Frames run at the wall clock's pace; finally turns pacing off again even if Until
			// throws.
			Host.Paced = true;
			Game.Until(delegate { return Time.time > 7.1f; }, 8f);
		}
		finally
		{
			Host.Paced = false;
		}
		// At real pace, more than 7.1 s of game time passes with no errors, and the room is kept.
		Assert.Equal(0, Xavier.ErrorCount);
		Assert.NotNull(PhotonNetwork.room);
	}
}
