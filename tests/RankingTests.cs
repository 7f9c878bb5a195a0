using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

// The Ranking panel and the ranked stats, through HighScoresJava against the highscore server
// stand-in, with the page answering Kongregate's initAPI as PlayerName asks.
public class RankingTests
{
	static readonly HttpClient http = new HttpClient();

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	static string Ask(int port, string path)
	{
		return http.GetStringAsync("http://127.0.0.1:" + port + "/" + path).Result;
	}

	// The menu, its HighScoresJava pointed at the port before the first frame; the page keeps PlayerName's
	// initAPI callback in PageCallback and answers it only later, as Kongregate's does (Answer).
	static string PageCallback;

	static void Menu(int port)
	{
		Game.Fresh();
		Host.PageEval = delegate (string script)
		{
			Match m = Regex.Match(script, @"kongregateUnitySupport\.initAPI\('([^']*)', '([^']*)'\)");
			Assert.True(m.Success, script);
			Assert.Equal("PlayerName", m.Groups[1].Value);
			PageCallback = m.Groups[2].Value;
		};
		Game.OpenMenu();
		Game.Get<HighScoresJava>("__NetworkScripts").url = "http://127.0.0.1:" + port + "/";
	}

	static void Answer(string userInfo)
	{
		GameObject.Find("PlayerName").SendMessage(PageCallback, userInfo);
	}

	// Play.Ranked's path from this menu, the page answering after the first frame: PLAY! on US, back with
	// the map and the local player loaded, in warmup.
	static XavierSC Ranked(int port, string answer)
	{
		Menu(port);
		Play.ServerListDone();
		Answer(answer);
		Assert.True(Play.Join());
		return Game.Get<XavierSC>("PlayerName");
	}

	// Steps frames at the wall clock's pace while the HTTP requests are out (so the speed check doesn't strike).
	static bool Wait(Func<bool> condition, float seconds)
	{
		return Game.Until(delegate
		{
			if (condition())
			{
				return true;
			}
			Thread.Sleep(20);
			return false;
		}, seconds);
	}

	static string Column(params string[] lines)
	{
		string[] all = new string[100];
		for (int i = 0; i < 100; i++)
		{
			all[i] = i < lines.Length ? lines[i] : string.Empty;
		}
		return string.Join("\n", all);
	}

	[Fact]
	public void RankingPanelShowsThePagesUserWithRankWinsAndTheTop100FromTheServer()
	{
		int port = FreePort();
		HighscoreServer server = HighscoreServer.Start(port);
		try
		{
			Ask(port, "result?name=carol&place=1");
			Ask(port, "result?name=carol&place=1");
			for (int i = 0; i < 3; i++)
			{
				Ask(port, "played?name=alice");
			}
			Ask(port, "result?name=alice&place=1");
			Ask(port, "result?name=alice&place=2");
			Ask(port, "played?name=bob");
			Menu(port);
			Host.Step();
			Answer("7|alice|token");
			Assert.True(Wait(delegate { return Host.Shows("Rank: 2"); }, 3f));
			Assert.True(Host.Shows("alice"));
			Assert.True(Host.Shows("Games Won: 1"));
			string[] places = new string[100];
			for (int i = 0; i < 100; i++)
			{
				places[i] = (i + 1) + ".";
			}
			Assert.True(Host.Shows(string.Join("\n", places)));
			Assert.True(Host.Shows(Column("carol", "alice", "bob")));
			Assert.True(Host.Shows(Column("2", "1", "0")));
			Assert.Empty(Host.Errors);
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void PanelShowsGuestAndLoadingUntilThePageAndTheServerAnswer()
	{
		// No server on the port: the requests fail and the panel keeps waiting, without the list.
		Menu(FreePort());
		Wait(delegate { return false; }, 0.5f);
		Assert.True(Host.Shows("Guest"));
		Assert.True(Host.Shows("Rank: Loading"));
		Assert.True(Host.Shows("Games Won: Loading"));
		Assert.False(Host.Drawn.Exists(delegate (Host.Item i) { return i.Text.StartsWith("1.\n2."); }));
		Answer("no user");
		Host.Step();
		Assert.True(Host.Shows("Guest"));
		Answer("12|dave|token");
		Host.Step();
		Assert.True(Host.Shows("dave"));
		Assert.False(Host.Shows("Guest"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RankedMatchRecordsAGameAtItsStartAndTheWinnersWinShownToAll()
	{
		int port = FreePort();
		HighscoreServer server = HighscoreServer.Start(port);
		try
		{
			Ask(port, "result?name=carol&place=1");
			Ask(port, "result?name=carol&place=1");
			Ask(port, "result?name=alice&place=1");
			XavierSC x = Ranked(port, "7|alice|token");
			Assert.Equal("2|1|0", Ask(port, "player?name=alice"));
			Assert.EndsWith(",alice", PhotonNetwork.playerName);
			PhotonClient bob = PhotonClient.Join("app-us.exitgamescloud.com", PhotonNetwork.room.name, "2,1,0,0,bob");
			// Warmup ends at 2 players: a game played for the player.
			Assert.True(Wait(delegate { return x.Warmup == 0 && Ask(port, "player?name=alice") == "2|1|1"; }, 2f));
			// The player reaches 30 kills (the match's finish): a win, and the winner's stats go to everyone.
			Assert.StartsWith(PhotonNetwork.player.ID + ",", x.Player1Name);
			x.Player1Kills = 30;
			Assert.True(Game.Until(delegate { return x.ShowFinalScores == 1; }, 6f));
			Assert.True(Wait(delegate { return Host.Shows("Ranked: 1 | Wins: 2"); }, 2f));
			Assert.Equal("1|2|1", Ask(port, "player?name=alice"));
			Assert.Contains(bob.Received, delegate (RpcCall c) { return c.MethodName == "MatchWinnerStatsSend" && (string)c.Parameters[0] == "Ranked: 1 | Wins: 2"; });
			Assert.Equal(0, HighScoresJava.STARTGAME);
			Assert.Empty(Host.Errors);
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void RankedLoserGetsTheGameButNoWinAndSeesTheWinnersStats()
	{
		int port = FreePort();
		HighscoreServer server = HighscoreServer.Start(port);
		try
		{
			XavierSC x = Ranked(port, "7|alice|token");
			PhotonClient bob = PhotonClient.Join("app-us.exitgamescloud.com", PhotonNetwork.room.name, "2,1,0,0,bob");
			Assert.True(Game.Until(delegate { return x.Warmup == 0 && x.Player2Name.StartsWith("2,"); }, 1f));
			x.Player2Kills = 30;
			Assert.True(Wait(delegate { return x.MatchFinish == 1 && HighScoresJava.STARTGAME == 0; }, 2f));
			Assert.Equal("1|0|1", Ask(port, "player?name=alice"));
			bob.RPC("MatchWinnerStatsSend", PhotonTargets.All, "Ranked: 3 | Wins: 9");
			Assert.True(Game.Until(delegate { return Host.Shows("Ranked: 3 | Wins: 9"); }, 6f));
			Assert.DoesNotContain(bob.Received, delegate (RpcCall c) { return c.MethodName == "MatchWinnerStatsSend" && c.Sender != bob.Player; });
			Assert.Empty(Host.Errors);
		}
		finally
		{
			server.Stop();
		}
	}
}
