// Other players, scoreboard, match, map vote, kill streaks, chat.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// Region host that every extra client here joins; Play.Ranked chooses the US region by
	/// default, so these clients reach the same rooms as the game.
	/// </summary>
	const string US = "app-us.exitgamescloud.com";

	/// <summary>
	/// Looked up again on every access, so after a map load it reads the component in the scene
	/// that is loaded now.
	/// </summary>
	static XavierSC Xavier { get { return Game.Get<XavierSC>("PlayerName"); } }

	// Another client in our room, named "ID,r,g,b,name" once its room ID is known.
	static PhotonClient Join(string name, string rgb)
	{
		PhotonClient c = PhotonClient.Join(US, PhotonNetwork.room.name, "?");
		// For example, ID 3 with rgb "1,0,0" and name "Cid" gives "3,1,0,0,Cid".
		c.Player.name = c.ID + "," + rgb + "," + name;
		return c;
	}

	static void Await(string objectName)
	{
		// Fails with the object's name as the message when nothing of that name appears within one
		// second of stepped frames.
		Assert.True(Game.Until(delegate { return GameObject.Find(objectName) != null; }, 1f), objectName);
	}

	// Play.Ranked's path into a room that another client already holds.
	static PhotonClient RankedInto(string master, Hashtable roomProperties)
	{
		Game.StartMenu();
		// The master joins first with a name already in the ID,r,g,b,name shape, so the room and
		// its properties exist before PLAY! is clicked; this game's cube is then "2", the second
		// player.
		PhotonClient m = PhotonClient.Join(US, "Held", "1,1,0,0," + master, roomProperties);
		Play.ServerListDone();
		Game.Click("PLAY!");
		Await("Player1");
		Await("2");
		return m;
	}

	static int Count(PhotonClient c, string rpc, object first)
	{
		// Counts received RPCs by method name and first parameter; object.Equals also compares
		// types, so a boxed int 24 never matches a long or the string "24".
		return c.Received.FindAll(delegate (RpcCall r) { return r.MethodName == rpc && object.Equals(r.Parameters[0], first); }).Count;
	}

	static void Near(Color expected, Color actual)
	{
		// Sums the absolute differences of all four channels and needs under 0.01 in total: 0.004
		// off in red plus 0.004 off in alpha passes at 0.008, but 0.01 off in one channel alone
		// fails.
		Assert.True(System.Math.Abs(expected.r - actual.r) + System.Math.Abs(expected.g - actual.g) + System.Math.Abs(expected.b - actual.b) + System.Math.Abs(expected.a - actual.a) < 0.01f, actual.ToString());
	}

	static bool ShowsEnding(string text)
	{
		// Matches only the end of each drawn text, so "1. Bob" and "2. Bob" both count without
		// knowing the place.
		return Host.Drawn.Exists(delegate (Host.Item i) { return i.Text.EndsWith(text); });
	}

	[Fact]
	public void OtherPlayersModelFollowsItsSyncShowsItsShotsInItsColourDiesAndLeaves()
	{
		Play.Ranked();
		PhotonClient bob = Join("Bob", "0.2,0.4,0.6");
		Join("Cid", "1,0,0");
		Await("3Model");
		GameObject model = GameObject.Find("2Model");
		Vector3 at = new Vector3(5f, 1f, 0f), look = new Vector3(0f, 270f, 1f);
		bob.SetTransform(at, Vector3.one, look);
		Host.Run(1f);
		// The model is expected at the synced x and z but 0.52 below the synced y of 1, turned to
		// the synced angle of 270, and playing its "forward" animation.
		Assert.True(Vector3.Distance(new Vector3(5f, 0.48f, 0f), model.transform.position) < 0.05f, model.transform.position.ToString());
		Assert.InRange(model.transform.eulerAngles.y, 269f, 271f);
		Assert.True(model.GetComponent<Animation>().IsPlaying("forward"));
		// Only the middle vector changes, from (1,1,1) to (1,1,0); after this the test expects one
		// railgun shot and one bullet decal from Bob.
		bob.SetTransform(at, new Vector3(1f, 1f, 0f), look);
		Host.Step(2);
		// The beam's tint is Bob's colour halved at alpha 0.4: 0.2, 0.4, 0.6 becomes 0.1, 0.2,
		// 0.3. The decal checked below keeps the unhalved colour at alpha 0.9.
		Near(new Color(0.1f, 0.2f, 0.3f, 0.4f), GameObject.Find("RailgunProjEnemy(Clone)" + bob.Player.name + "/RailgunStrahl").renderer.material.GetColor("_TintColor"));
		string decals = "Bullet Decals OtherPlayer(Clone)" + bob.Player.name;
		Assert.Single(GameObject.Find(decals).GetComponent<DS_Decals>().ShownDecals);
		Near(new Color(0.2f, 0.4f, 0.6f, 0.9f), GameObject.Find(decals + "/Decals Mesh Renderer").renderer.material.color);
		// SendKill goes to the master client, this game, which created the room; the test then
		// expects a ragdoll named with Bob's colour and Cid's model moved above y 1000.
		bob.RPC("SendKill", PhotonTargets.MasterClient, "2", "3");
		Host.Step(2);
		Assert.NotNull(GameObject.Find("Ragdoll,0.2,0.4,0.6"));
		Assert.True(GameObject.Find("3Model").transform.position.y > 1000f);
		Host.Run(1f);
		Assert.True(Host.Shows("1. Bob"));
		bob.Leave();
		// A little over a second after Bob leaves, his model is destroyed and no drawn text ends
		// with his name.
		Host.Run(1.1f);
		Assert.True(model == null);
		Assert.False(ShowsEnding("Bob"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ScoreboardRanksByKillsSharingPlacesInPlayersColoursAndShowsLoading()
	{
		Play.Ranked();
		PhotonClient ann = Join("Ann", "0.3,0.5,0.7");
		PhotonClient bob = Join("Bob", "0.2,0.4,0.6");
		Join("Cid", "1,0,0");
		Await("4");
		// Ann and Bob send a transform and so count as playing; Cid never sends one, and his row
		// reads "Load" instead of a kill count.
		ann.SetTransform(new Vector3(5f, 1f, 5f), Vector3.one, Vector3.zero);
		bob.SetTransform(new Vector3(-5f, 1f, 5f), Vector3.one, Vector3.zero);
		Host.Step(2);
		ann.RPC("SendKill", PhotonTargets.MasterClient, "2", "3");
		Host.Run(1.1f);
		List<string> rows = new List<string>();
		foreach (Host.Item i in Host.Drawn)
		{
			// Keeps only the items drawn at these x positions. The expected list below shows that
			// these are the scoreboard's names and kill counts, in draw order.
			if (i.Rect.x == 15f || i.Rect.x == 197f || i.Rect.x == 200f)
			{
				rows.Add(i.Text);
			}
		}
		// Places are shared on equal kills: Guest and Bob both have 0 and both show "2.", while
		// Cid gets no place at all.
		Assert.Equal(new string[] { "1. Ann", "K: 1", "2. Guest", "K: 0", "2. Bob", "K: 0", "Cid", "Load" }, rows);
		Scoreboard board = Game.Get<Scoreboard>("__NetworkScripts");
		// Colour slots follow the row order (1 Ann, 3 Bob, 4 Cid), and each takes its player's
		// colour at alpha 0.6.
		Near(new Color(0.3f, 0.5f, 0.7f, 0.6f), board.Player1Col);
		Near(new Color(0.2f, 0.4f, 0.6f, 0.6f), board.Player3Col);
		Near(new Color(1f, 0f, 0f, 0.6f), board.Player4Col);
		// Bob, seen playing, goes to spectate: he shows "Load" again.
		bob.SetTransform(new Vector3(-5f, 2000f, 5f), Vector3.one, Vector3.zero);
		Host.Run(4.1f);
		Assert.True(Host.Shows("Load") && Host.Shows("Bob"));
		Assert.Equal(2, Xavier.SpectatorCount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MatchWarmsUpUntilTwoPlayersRespawnsEveryoneAndFirstToThirtyKillsWins()
	{
		Play.Ranked();
		// Alone in the room, the match stays in warmup and asks for one more player.
		Assert.True(Host.Shows("- Warmup -"));
		Assert.True(Host.Shows("Waiting for 1 more player to join."));
		MoveCube me = Game.Get<MoveCube>("1");
		Host.Run(4.1f);
		Host.Click(640f, 360f);
		Host.Step(2);
		Assert.Equal(0, me.IsDeath);
		PhotonClient ann = Join("Ann", "0.3,0.5,0.7");
		PhotonClient bob = Join("Bob", "0.2,0.4,0.6");
		// Two more players make three; the test then expects the match to start, IsDeath to become
		// 2, and Ann to receive exactly one WarmupDeath for "1".
		Await("3");
		Assert.True(Host.Shows("- The match has started! -"));
		Assert.False(Host.Shows("- Warmup -"));
		Assert.Equal(2, me.IsDeath);
		Assert.Equal(1, Count(ann, "WarmupDeath", "1"));
		ann.RPC("SendKill", PhotonTargets.MasterClient, "2", "3");
		Host.Step(2);
		Assert.Equal(1, Xavier.Player2Kills);
		// Set directly to 29, so one more counted kill reaches thirty.
		Xavier.Player2Kills = 29;
		// This second kill of "3" is not counted and the count stays 29. Only after Bob sends
		// SendLife for "3" does the next kill reach thirty and finish the match.
		ann.RPC("SendKill", PhotonTargets.MasterClient, "2", "3");
		Host.Step(2);
		Assert.Equal(29, Xavier.Player2Kills);
		bob.RPC("SendLife", PhotonTargets.Others, "3", 0f, 1f, 5f);
		Host.Step(2);
		ann.RPC("SendKill", PhotonTargets.MasterClient, "2", "3");
		Host.Step(2);
		Assert.True(Host.Shows("- Finish! -"));
		// At the finish, Bob receives one WarmupToZeroAndTheWinner naming Ann's full player name.
		// The winner text appears only after five more seconds.
		Assert.Equal(1, Count(bob, "WarmupToZeroAndTheWinner", ann.Player.name));
		Assert.False(Host.Shows("has won the match!"));
		Host.Run(5.1f);
		Assert.True(Host.Shows("has won the match!"));
		Assert.Equal("Ann", Game.Get<GUIText>("WinnerGuiW(Clone)").text);
		Assert.NotNull(GameObject.Find("WinningScreen,0.3,0.5,0.7"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RankedPlayerLeftAloneWinsButNotInWarmup()
	{
		Play.Ranked();
		// Two and a half seconds alone in warmup bring no finish.
		Host.Run(2.5f);
		Assert.True(Host.Shows("- Warmup -"));
		Assert.False(Host.Shows("- Finish! -"));
		PhotonClient ann = Join("Ann", "0.3,0.5,0.7");
		Await("2");
		Host.Run(0.5f);
		ann.Leave();
		// Once Ann's join has started the match, her leaving makes this game the winner within 2.2
		// seconds.
		Host.Run(2.2f);
		Assert.True(Host.Shows("- Finish! -"));
		Assert.Equal(PhotonNetwork.playerName, Xavier.MatchWinner);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlayerJoiningRunningMatchSpectatesUntilNextMapThenPlays()
	{
		Hashtable running = new Hashtable();
		running["levelName"] = "DM-UbahnV1";
		// The held room's InWarmup is the string "0" here, while the next map's properties below
		// use the int 1.
		running["InWarmup"] = "0";
		PhotonClient max = RankedInto("Max", running);
		Host.Step(2);
		Assert.Equal("DM-UbahnV1", Application.loadedLevelName);
		Assert.True(Host.Shows("- Spectating -"));
		Assert.True(Host.Shows("Match in progress!"));
		max.RPC("MapVoteCounterFunc", PhotonTargets.Others, 2, 0, 0, 1);
		Host.Step(2);
		Hashtable next = new Hashtable();
		next["levelName"] = "DM-CryoV1";
		next["InWarmup"] = 1;
		max.Room.SetCustomProperties(next);
		// This call comes after the room's levelName changes to DM-CryoV1, and it is the one the
		// test expects to load that map within a second.
		max.RPC("MapVoteCounterFunc", PhotonTargets.Others, 0, 0, 0, 1);
		Assert.True(Game.Until(delegate { return Application.loadedLevelName == "DM-CryoV1"; }, 1f));
		Await("2");
		Host.Run(0.5f);
		Assert.False(Host.Shows("- Spectating -"));
		// On the new map, the cube is expected below y 1500 and the spectating text is gone.
		Assert.True(GameObject.Find("2").transform.position.y < 1500f);
		Assert.Empty(Host.Errors);
	}

	// The vote buttons (Room1, Ubahn, Cyro) and the counts drawn beside them.
	static void Vote(int map)
	{
		// Vote buttons are told apart from other buttons only by their width of 243 and are
		// indexed in draw order; each click lands 120 right and 86 down from the button's corner.
		List<Host.Item> buttons = Host.Drawn.FindAll(delegate (Host.Item i) { return i.Kind == "Button" && i.Rect.width == 243f; });
		Host.Click(buttons[map].Rect.x + 120f, buttons[map].Rect.y + 86f);
		Host.Step();
	}

	static string Votes()
	{
		// Vote counts are the items drawn 60 left of the screen's right edge, joined by spaces in
		// draw order, such as "0 2 0".
		List<Host.Item> counts = Host.Drawn.FindAll(delegate (Host.Item i) { return i.Rect.x == Screen.width - 60; });
		return string.Join(" ", counts.ConvertAll(delegate (Host.Item i) { return i.Text; }));
	}

	[Fact]
	public void MapVoteCountsMovableVotesAndEveryoneLoadsTheMostVotedMap()
	{
		Play.Ranked();
		PhotonClient ann = Join("Ann", "0.3,0.5,0.7");
		Await("2");
		Xavier.Player1Kills = 30;
		// Thirty kills end the match, and map voting is expected to show within 5.5 seconds.
		Assert.True(Game.Until(delegate { return Host.Shows("- Map Voting -"); }, 5.5f));
		Assert.Equal("0 0 0", Votes());
		Vote(0);
		Assert.Equal("1 0 0", Votes());
		// A second vote from the same player moves the vote rather than adding one: "1 0 0"
		// becomes "0 1 0".
		Vote(1);
		Assert.Equal("0 1 0", Votes());
		// Ann's vote for "Ubahn" raises the second count, so the buttons run in the order given
		// above Vote.
		ann.RPC("MyMapVote", PhotonTargets.MasterClient, "Ubahn", "");
		Host.Step(2);
		Assert.Equal("0 2 0", Votes());
		Assert.True(Host.Shows("25 seconds"));
		GameObject oldMap = GameObject.Find("SpawnPoints");
		Host.Run(1f);
		Assert.True(Host.Shows("24 seconds"));
		Assert.Equal(1, Count(ann, "MapVoteCounterFunc", 24));
		// Setting the counter to 3 cuts the wait. Within 3.5 seconds, the old map's SpawnPoints
		// are gone, and DM-UbahnV1, which had two votes, is loaded and written to the room's
		// levelName.
		Xavier.MapVoteCounter = 3;
		Assert.True(Game.Until(delegate { return oldMap == null; }, 3.5f));
		Assert.Equal("DM-UbahnV1", Application.loadedLevelName);
		Assert.Equal("DM-UbahnV1", PhotonNetwork.room.customProperties["levelName"]);
		Assert.Equal("MapVoteCounterFunc(0, 0, 2, 0)", ann.Received.FindLast(delegate (RpcCall r) { return r.MethodName == "MapVoteCounterFunc"; }).ToString());
		Await("1");
		// Errors logged up to here are not checked; the end only asserts that none are added from
		// now on.
		int errors = Host.Errors.Count;
		// While Ann's game still loads the map, the scoreboard lists the one player here (paced from here on,
		// as the speed check counts each second of the match).
		Host.Paced = true;
		Host.Run(1.1f);
		// While Ann still loads, only this game's own "Guest" row is expected.
		Assert.True(ShowsEnding(". Guest"));
		// Her game instantiates her MoveCube again: the next match runs with her.
		ann.InstantiateMoveCube();
		Await("2");
		ann.SetTransform(new Vector3(5f, 1f, 5f), Vector3.one, Vector3.zero);
		Host.Run(1.1f);
		// With Ann playing again, the test expects Warmup at 0, her row shown and no "Load" row.
		Assert.Equal(0, Xavier.Warmup);
		Assert.True(ShowsEnding(". Ann"));
		Assert.False(Host.Shows("Load"));
		Assert.Equal(errors, Host.Errors.Count);
	}

	[Fact]
	public void KillStreaksAnnounceAndReachKongregateOnlyOutsideWarmup()
	{
		Hashtable warmup = new Hashtable();
		warmup["levelName"] = "DM-RoomV4";
		warmup["InWarmup"] = 1;
		PhotonClient max = RankedInto("Max", warmup);
		Await("1");
		List<string> page = new List<string>();
		// Records each page call as its name plus comma-joined arguments, so submissions can be
		// compared as text.
		Host.PageCall = delegate (string name, object[] args) { page.Add(name + " " + string.Join(",", args)); };
		MainMatchmaker mm = Game.Get<MainMatchmaker>("__NetworkScripts");
		// The announcement is an image: Doublekill … Holyshit.
		Texture[] streak = { null, mm.Doublekill_img, mm.Tripplekill_img, mm.Megakill_img, mm.Ultrakill_img, mm.Monsterkill_img, mm.Holyshit_img, mm.Holyshit_img };
		for (int kill = 0; kill < 2; kill++)
		{
			// Each SendDeath from Max with "1","2" counts as one more kill for this game, as the
			// "You killed Max" text then shows.
			max.RPC("SendDeath", PhotonTargets.All, "1", "2");
			Host.Step(2);
			Assert.Same(streak[kill], mm.kill_img);
		}
		Assert.True(Host.Shows("- You killed Max -"));
		Host.Run(3.1f);
		max.RPC("WarmupToZeroAndTheWinner", PhotonTargets.Others, "none");
		Host.Step(2);
		// The two kills made in warmup have sent nothing to the page.
		Assert.Empty(page);
		// Eight kills in a row: the first is not checked, and each of the next seven must both
		// show its image and submit KillStreak with the streak length; kill index 1, for example,
		// submits "KillStreak,2".
		for (int kill = 0; kill < streak.Length; kill++)
		{
			max.RPC("SendDeath", PhotonTargets.All, "1", "2");
			Host.Step(2);
			if (kill > 0)
			{
				Assert.Same(streak[kill], mm.kill_img);
				Assert.Equal("kongregate.stats.submit KillStreak," + (kill + 1), page[page.Count - 1]);
			}
		}
		// Seven submissions for eight kills means the first kill of the streak submits nothing.
		Assert.Equal(streak.Length - 1, page.Count);
		Assert.Empty(Host.Errors);
	}

	static void Key(KeyCode key)
	{
		// Press and release fall in separate frames, so each key state is held for one frame.
		Host.Press(key);
		Host.Step();
		Host.Release(key);
		Host.Step();
	}

	static void Say(string text)
	{
		// Ten frames pass before the first character, and each character then gets its own frame.
		Host.Step(10);
		foreach (char c in text)
		{
			Host.Type(c);
			Host.Step();
		}
		Host.Step();
	}

	[Fact]
	public void ChatLineOpensWithTOrReturnGoesToAllShowsSixLinesAndEscapeCancels()
	{
		Play.Ranked();
		PhotonClient ann = Join("Ann", "0.3,0.5,0.7");
		Await("2");
		Key(KeyCode.Return);
		Assert.True(Host.Shows("Say:"));
		Say("nope");
		Assert.True(Host.Shows("nope"));
		// Escape closes the line without sending: the only SendChat that Ann receives is the later
		// one.
		Key(KeyCode.Escape);
		Assert.False(Host.Shows("Say:"));
		Key(KeyCode.T);
		Assert.True(Host.Shows("Say:"));
		Say("helloo");
		// Backspace removes the second "o", so "helloo" is sent as "hello" with this game's name
		// in front.
		Key(KeyCode.Backspace);
		Key(KeyCode.Return);
		Assert.Equal("SendChat(Guest: hello)", string.Join(" ", ann.Received.FindAll(delegate (RpcCall r) { return r.MethodName == "SendChat"; })));
		Assert.True(Host.Shows("Guest: hello"));
		for (int n = 1; n <= 6; n++)
		{
			ann.RPC("SendChat", PhotonTargets.All, "Ann: " + n);
			Host.Step();
		}
		Host.Step();
		// Chat lines are the items drawn at x 10 between y 530 and 640; the six newest are
		// expected newest first.
		List<string> lines = Host.Drawn.FindAll(delegate (Host.Item i) { return i.Rect.x == 10f && i.Rect.y < 640f && i.Rect.y > 530f; }).ConvertAll(delegate (Host.Item i) { return i.Text; });
		Assert.Equal(new string[] { "Ann: 6", "Ann: 5", "Ann: 4", "Ann: 3", "Ann: 2", "Ann: 1" }, lines);
		Assert.Empty(Host.Errors);
	}
}
