// Stands in for the game's highscore web server (the global top-100 ranking that HighScoresJava reaches through WWW):
// an HTTP server on 127.0.0.1 keeping each player's games played and wins in memory, ranked by wins.
// GET /player?name=X         -> "rank|wins|games" (an unknown name ranks after everyone, with 0 wins and 0 games)
// GET /top                   -> up to 100 lines "place|name|wins"
// GET /played?name=X         -> one game played for X; "ok"
// GET /result?name=X&place=N -> place 1 adds a win for X; "ok"
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

public class HighscoreServer
{
	private class Stats
	{
		public int Games;
		public int Wins;
	}

	private readonly HttpListener listener = new HttpListener();
	private readonly Dictionary<string, Stats> players = new Dictionary<string, Stats>();
	private Thread thread;

	public static HighscoreServer Start(int port)
	{
		HighscoreServer server = new HighscoreServer();
		server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.listener.Start();
		server.thread = new Thread(server.Serve);
		server.thread.IsBackground = true;
		server.thread.Start();
		return server;
	}

	public void Stop()
	{
		listener.Close();
		thread.Join();
	}

	private void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				Answer(context);
			}
			catch (Exception)
			{
			}
		}
	}

	private void Answer(HttpListenerContext context)
	{
		Dictionary<string, string> query = Query(context.Request.Url.Query);
		string name;
		query.TryGetValue("name", out name);
		string body = null;
		lock (players)
		{
			switch (context.Request.Url.AbsolutePath)
			{
				case "/player":
					if (!string.IsNullOrEmpty(name))
					{
						List<string> ranking = Ranking();
						int rank = ranking.IndexOf(name);
						Stats stats = rank < 0 ? new Stats() : players[name];
						body = (rank < 0 ? ranking.Count + 1 : rank + 1) + "|" + stats.Wins + "|" + stats.Games;
					}
					break;
				case "/top":
				{
					List<string> ranking = Ranking();
					StringBuilder top = new StringBuilder();
					for (int i = 0; i < ranking.Count && i < 100; i++)
					{
						if (i > 0)
						{
							top.Append('\n');
						}
						top.Append(i + 1).Append('|').Append(ranking[i]).Append('|').Append(players[ranking[i]].Wins);
					}
					body = top.ToString();
					break;
				}
				case "/played":
					if (!string.IsNullOrEmpty(name))
					{
						Player(name).Games++;
						body = "ok";
					}
					break;
				case "/result":
				{
					string placeText;
					int place;
					if (!string.IsNullOrEmpty(name) && query.TryGetValue("place", out placeText) && int.TryParse(placeText, out place))
					{
						Stats stats = Player(name);
						if (place == 1)
						{
							stats.Wins++;
						}
						body = "ok";
					}
					break;
				}
			}
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body ?? "bad request");
		context.Response.StatusCode = body == null ? 400 : 200;
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.OutputStream.Close();
	}

	private Stats Player(string name)
	{
		Stats stats;
		if (!players.TryGetValue(name, out stats))
		{
			stats = new Stats();
			players[name] = stats;
		}
		return stats;
	}

	// names by wins descending, then by name
	private List<string> Ranking()
	{
		List<string> ranking = new List<string>(players.Keys);
		ranking.Sort((a, b) => players[a].Wins != players[b].Wins ? players[b].Wins.CompareTo(players[a].Wins) : string.CompareOrdinal(a, b));
		return ranking;
	}

	private static Dictionary<string, string> Query(string query)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (string pair in query.TrimStart('?').Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0)
			{
				values[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
			}
		}
		return values;
	}
}
