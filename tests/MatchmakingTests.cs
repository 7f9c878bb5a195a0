// The menu's server list, ranked and private games, the in-game menu's Disconnect.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MatchmakingTests
{
	/// <summary>
	/// Region hosts for the other clients; the server-list test checks that US, EU and JP each
	/// count only the clients on their own host.
	/// </summary>
	const string US = "app-us.exitgamescloud.com";
	const string EU = "app-eu.exitgamescloud.com";
	const string JP = "app-asia.exitgamescloud.com";

	// The menu with its server list done (the server-list test covers that path) and the region chosen.
	static void Menu(string region)
	{
		Game.StartMenu();
		Play.ServerListDone(region);
	}

	static Rect Drawn(string kind, string text)
	{
		Host.Item item = Host.Drawn.Find(delegate (Host.Item i) { return i.Kind == kind && i.Text == text; });
		// Fails with the kind and text in the message when no such item was drawn, rather than
		// with a null reference on the next line.
		Assert.True(item != null, kind + " \"" + text + "\" not drawn");
		return item.Rect;
	}

	// Buttons drawn without text, found by the label drawn on them.
	static void ClickOnLabel(string text)
	{
		Rect r = Drawn("Label", text);
		// Clicks 5 right and 5 down from the label's top-left corner.
		Host.Click(r.x + 5f, r.y + 5f);
		Host.Step();
	}

	static void Type(string text)
	{
		foreach (char c in text)
		{
			Host.Type(c);
			// Each character gets its own frame.
			Host.Step();
		}
	}

	static Hashtable Map(string level)
	{
		Hashtable h = new Hashtable();
		h.Add("levelName", level);
		// Every room that these tests open starts in warmup.
		h.Add("InWarmup", 1);
		return h;
	}

	static PhotonClient Other(string server, string room, string level)
	{
		PhotonClient c = PhotonClient.Join(server, room, "x", Map(level));
		// The other player's name follows the ID,r,g,b,name shape with the colour 1,0,0.
		c.Player.name = c.ID + ",1,0,0,Bob";
		return c;
	}

	[Fact]
	public void ServerListMeasuresEachRegionPicksTheLowestPingAndRefreshRunsItAgain()
	{
		Game.StartMenu();
		// With latencies of US 120, EU 40 and JP 200, one client on US and two on EU, the counts
		// are expected as 1, 2, 0. Each ping may exceed its latency by up to 30, and EU, the
		// lowest, is chosen.
		PhotonClient.SetLatency(US, 120);
		PhotonClient.SetLatency(EU, 40);
		PhotonClient.SetLatency(JP, 200);
		PhotonClient.Connect(US, "a");
		PhotonClient.Connect(EU, "b");
		PhotonClient.Connect(EU, "c");
		List<string> waits = new List<string>();
		Assert.True(Game.Until(delegate
		{
			// The wait text counts down; each distinct text is recorded once, giving 5 down to 1
			// in order.
			Host.Item w = Host.Drawn.Find(delegate (Host.Item i) { return i.Text.StartsWith("Please Wait! "); });
			if (w != null && !waits.Contains(w.Text))
			{
				waits.Add(w.Text);
			}
			return Host.Shows("PLAY!");
		}, 8f));
		Host.Step(); // MainSettings.Update picks the lowest ping in the frame after the list is done
		Assert.Equal(new string[] { "Please Wait! 5", "Please Wait! 4", "Please Wait! 3", "Please Wait! 2", "Please Wait! 1" }, waits.ToArray());
		Assert.Equal(new int[] { 1, 2, 0 }, new int[] { MainSettings.PlayerCountUS, MainSettings.PlayerCountEU, MainSettings.PlayerCountJP });
		Assert.InRange(MainSettings.PingUS, 120, 150);
		Assert.InRange(MainSettings.PingEU, 40, 70);
		Assert.InRange(MainSettings.PingJP, 200, 230);
		Assert.Equal("EU", MainSettings.ServerToConnect);
		// After the list, the game is left with a created peer that is not connected.
		Assert.Equal(PeerState.PeerCreated, PhotonNetwork.connectionStateDetailed);

		// Refresh: the regions changed meanwhile; the list is measured again.
		PhotonClient.SetLatency(JP, 10);
		PhotonClient.Connect(JP, "d");
		// The refresh button is the 40 by 40 button drawn without text.
		Rect refresh = Host.Drawn.Find(delegate (Host.Item i) { return i.Kind == "Button" && i.Text == "" && i.Rect.width == 40f && i.Rect.height == 40f; }).Rect;
		Host.Click(refresh.x + 1f, refresh.y + 1f);
		Host.Step(2);
		// Two frames after refresh, PLAY! is hidden while the list is measured again; JP, now at
		// 10 with one client, becomes the choice.
		Assert.False(Host.Shows("PLAY!"));
		Assert.True(Game.Until(delegate { return Host.Shows("PLAY!"); }, 4f));
		Host.Step();
		Assert.Equal(1, MainSettings.PlayerCountJP);
		Assert.InRange(MainSettings.PingJP, 10, 40);
		Assert.Equal("JP", MainSettings.ServerToConnect);
	}

	[Fact]
	public void RankedPlayWithNoOpenRoomCreatesOneLoadsItsMapAndSpawnsTheNamedMoveCube()
	{
		Play.Ranked();
		Room room = PhotonNetwork.room;
		Assert.True(room.visible && room.open);
		Assert.Equal(6, room.maxPlayers);
		Assert.Equal(1, PhotonNetwork.player.ID);
		Assert.True(PhotonNetwork.isMasterClient);
		Assert.Contains(Application.loadedLevelName, new string[] { "DM-RoomV4", "DM-UbahnV1", "DM-CryoV1" });
		Assert.Equal(Application.loadedLevelName, room.customProperties["levelName"]);
		Assert.NotNull(GameObject.Find("Player1"));
		GameObject cube = GameObject.Find("1");
		Assert.True(cube.GetComponent<PhotonView>().isMine);
		Assert.Equal(MainMatchmaker.MyColor, cube.renderer.material.color);
		Color c = MainMatchmaker.MyColor;
		Assert.Equal("1," + c.r + "," + c.g + "," + c.b + ",Guest", PhotonNetwork.playerName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RankedPlayJoinsTheFirstOpenVisibleRoomOfTheChosenRegion()
	{
		Menu("JP");
		Other(US, "us", "DM-RoomV4");
		Other(JP, "full", "DM-RoomV4").Room.maxPlayers = 1;
		Other(JP, "closed", "DM-RoomV4").Room.open = false;
		Other(JP, "hidden", "DM-RoomV4").Room.visible = false;
		PhotonClient bob = Other(JP, "open", "DM-UbahnV1");
		Assert.True(Play.Join());
		Assert.Equal("open", PhotonNetwork.room.name);
		Assert.Equal("DM-UbahnV1", Application.loadedLevelName);
		Assert.Equal(2, PhotonNetwork.player.ID);
		Assert.False(PhotonNetwork.isMasterClient);
		Assert.StartsWith("2,", PhotonNetwork.playerName);
		Assert.True(GameObject.Find("2").GetComponent<PhotonView>().isMine);
		Assert.True(Game.Until(delegate { return bob.MoveCube != null; }, 1f));
		Assert.Equal("1", bob.MoveCube.name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PrivateGameTakesOnlyLowercaseLettersAndDigitsUpToTenAndCreatesAHiddenRoom()
	{
		Menu("US");
		Other(US, "open", "DM-UbahnV1");
		ClickOnLabel("Private Game");
		// With an empty name, PLAY! joins nothing: PLAY stays 0 and there is no room.
		Host.Step();
		Game.Click("PLAY!");
		Host.Step(3);
		Assert.Equal(0, MainSettings.PLAY);
		Assert.Null(PhotonNetwork.room);
		Assert.True(Host.Shows("PLAY!"));

		Type("Ab c123456789");
		// The uppercase A and the space are dropped, and input stops at ten characters. "b", "c"
		// and "1" to "8" make "bc12345678", so the final "9" is lost.
		Assert.Equal("bc12345678", MainSettings.Gamename);
		Assert.True(Play.Join());
		Room room = PhotonNetwork.room;
		Assert.Equal("bc12345678", room.name);
		// The room is hidden and holds only this player, so the visible "open" room was not
		// joined.
		Assert.False(room.visible);
		Assert.Equal(6, room.maxPlayers);
		Assert.Equal(1, room.playerCount);
		Assert.Equal(room.customProperties["levelName"], Application.loadedLevelName);
		Assert.Equal(1, Game.Get<XavierSC>("PlayerName").IsPrivateGame);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PrivateGameJoinsTheRoomOfThatNameAndLoadsItsMap()
	{
		Menu("US");
		Other(US, "clan7", "DM-CryoV1").Room.visible = false;
		ClickOnLabel("Private Game");
		Host.Step();
		Type("clan7x");
		Host.Press(KeyCode.Backspace);
		Host.Step();
		Host.Release(KeyCode.Backspace);
		// Backspace removes the "x", leaving the name of Bob's hidden room.
		Assert.Equal("clan7", MainSettings.Gamename);
		Assert.True(Play.Join());
		Assert.Equal("clan7", PhotonNetwork.room.name);
		// Two players are in the room: Bob's hidden room is joined by name even though it is not
		// visible.
		Assert.Equal(2, PhotonNetwork.room.playerCount);
		Assert.Equal("DM-CryoV1", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PrivateRoomThatCanBeNeitherJoinedNorCreatedShowsRoomIsFullAndTheMenuResetsAt15Seconds()
	{
		Menu("US");
		// A limit of one player, already taken by Bob, means the room can't be joined, and its
		// name is in use, so it can't be created either.
		Other(US, "clan7", "DM-CryoV1").Room.maxPlayers = 1;
		ClickOnLabel("Private Game");
		Host.Step();
		Type("clan7");
		Game.Click("PLAY!");
		Assert.True(Game.Until(delegate { return Host.Shows("Room is full!"); }, 2f));
		Assert.Equal("START", Application.loadedLevelName);
		Assert.Null(PhotonNetwork.room);
		float full = Time.time;
		Assert.True(Game.Until(delegate { return MainSettings.PLAY == 0; }, 4f));
		// The menu resets between 2.5 and 3.2 seconds after the message first shows.
		Assert.InRange(Time.time - full, 2.5f, 3.2f);
		Host.Step();
		Assert.True(Host.Shows("PLAY!"));
		Assert.False(Host.Shows("Room is full!"));
		// After the reset, PLAY! is back and the peer is again created but not connected.
		Assert.Equal(PeerState.PeerCreated, PhotonNetwork.connectionStateDetailed);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TabOpensTheInGameMenuAndDisconnectReturnsToTheMenuKeepingTheSettings()
	{
		Play.Ranked();
		MainSettings.InputJump = KeyCode.J;
		MainSettings.FOV = 8;
		MainSettings.MouseYinv = 1;
		Host.Press(KeyCode.Tab);
		// Tab is held for two frames before it is released.
		Host.Step(2);
		Host.Release(KeyCode.Tab);
		Host.Step();
		Assert.Equal(1, IngameMenu.OptionsOpen);
		Assert.True(Host.Shows("- Disconnect -"));
		ClickOnLabel("- Disconnect -");
		// START is built again: behind the site lock as at the test's start.
		Assert.True(Game.Until(delegate { return GameObject.Find("Menu") != null; }, 1f));
		Object.Destroy(GameObject.Find("Menu").GetComponent<KongSiteLock>());
		Assert.Equal("START", Application.loadedLevelName);
		Host.Step(2);
		Assert.True(Host.Shows("PLAY!"));
		Assert.Null(PhotonNetwork.room);
		Assert.Null(GameObject.Find("Player1"));
		// The settings changed in game survive the disconnect, both in memory and in PlayerPrefs.
		Assert.Equal(KeyCode.J, MainSettings.InputJump);
		Assert.Equal((int)KeyCode.J, PlayerPrefs.GetInt("InputJump"));
		Assert.Equal(8, MainSettings.FOV);
		Assert.Equal(1, MainSettings.MouseYinv);
		Assert.Equal(8, PlayerPrefs.GetInt("FOV"));
		Assert.Equal(1, PlayerPrefs.GetInt("MouseYinv"));
	}
}
