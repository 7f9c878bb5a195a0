/*
 * Turns one-shot static request flags, set by other scripts, into web requests to the highscore
 * server and leaves the replies in static fields. Update polls the flags every frame and starts
 * one coroutine per request: GetDatas fetches the top list and the local player's stats, STARTGAME
 * reports one game played, and UPDATESCORES reports a finishing place. For a first place,
 * GameResult also fetches the winner's rank and score and raises WinnerDO once they are stored.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HighScoresJava : MonoBehaviour
{
	[NonSerialized]
	public static int GetDatas;

	[NonSerialized]
	public static string PLAYERSCORE_RANK = "Loading";

	[NonSerialized]
	public static string PLAYERSCORE_SCORE = "Loading";

	[NonSerialized]
	public static string PLAYERSCORE_GAMESPLAYED = "Loading";

	[NonSerialized]
	public static string HIGHSCORES = string.Empty;

	[NonSerialized]
	public static string HIGHSCORES2 = string.Empty;

	[NonSerialized]
	public static string HIGHSCORES3 = string.Empty;

	[NonSerialized]
	public static int STARTGAME;

	[NonSerialized]
	public static string PLAYERTOUPDATE = string.Empty;

	[NonSerialized]
	public static int UPDATESCORES;

	[NonSerialized]
	public static int PLAYERPLACE;

	[NonSerialized]
	public static int WinnerDO;

	[NonSerialized]
	public static string WinnerRank = string.Empty;

	[NonSerialized]
	public static string WinnerScore = string.Empty;

	public string url = "http://127.0.0.1:8093/";

	private int GamePlayedSent;

	public virtual void Update()
	{
		if (GetDatas == 1)
		{
			// Each flag is cleared before its coroutine starts, so one request sends one fetch.
			GetDatas = 0;
			StartCoroutine(GetScores(PlayerName.Name));
		}
		// STARTGAME stays 1 across frames; GamePlayedSent holds the report to one per game until
		// GameResult clears both.
		if (STARTGAME == 1 && GamePlayedSent == 0)
		{
			GamePlayedSent = 1;
			StartCoroutine(GamePlayed(PLAYERTOUPDATE));
		}
		if (UPDATESCORES == 1)
		{
			UPDATESCORES = 0;
			// Cleared here so that only a fresh winner fetch sets it again.
			WinnerDO = 0;
			StartCoroutine(GameResult(PLAYERTOUPDATE, PLAYERPLACE));
		}
	}

	public virtual IEnumerator GetScores(string name)
	{
		WWW top = new WWW(url + "top");
		yield return top;
		// On error the old columns stay, and the player's stats are still fetched.
		if (top.error == null)
		{
			// Lines are "place|name|wins"; this always builds 100 rows, blank where a line is
			// missing or short. Example: "1|Ann|5" gives places "1.\n2.\n…100.", names "Ann\n\n…",
			// wins "5\n\n…".
			string[] lines = top.text.Split('\n');
			string places = string.Empty;
			string names = string.Empty;
			string wins = string.Empty;
			for (int i = 0; i < 100; i++)
			{
				string n = string.Empty;
				string w = string.Empty;
				if (i < lines.Length)
				{
					string[] line = lines[i].Split('|');
					if (line.Length >= 3)
					{
						n = line[1];
						w = line[2];
					}
				}
				if (i > 0)
				{
					places += "\n";
					names += "\n";
					wins += "\n";
				}
				places += (i + 1) + ".";
				names += n;
				wins += w;
			}
			HIGHSCORES = places;
			HIGHSCORES2 = names;
			HIGHSCORES3 = wins;
		}
		WWW player = new WWW(url + "player?name=" + Uri.EscapeDataString(name));
		yield return player;
		if (player.error == null)
		{
			string[] data = player.text.Split('|');
			// A short reply leaves the previous values, "Loading" at first.
			if (data.Length >= 3)
			{
				PLAYERSCORE_RANK = data[0];
				PLAYERSCORE_SCORE = data[1];
				PLAYERSCORE_GAMESPLAYED = data[2];
			}
		}
	}

	public virtual IEnumerator GamePlayed(string name)
	{
		WWW played = new WWW(url + "played?name=" + Uri.EscapeDataString(name));
		yield return played;
	}

	public virtual IEnumerator GameResult(string name, int place)
	{
		WWW result = new WWW(url + "result?name=" + Uri.EscapeDataString(name) + "&place=" + place);
		yield return result;
		// Reset even when the request failed, so the next game reports again.
		STARTGAME = 0;
		GamePlayedSent = 0;
		if (result.error == null && place == 1)
		{
			WWW winner = new WWW(url + "player?name=" + Uri.EscapeDataString(name));
			yield return winner;
			if (winner.error == null)
			{
				string[] data = winner.text.Split('|');
				if (data.Length >= 3)
				{
					WinnerRank = data[0];
					WinnerScore = data[1];
					WinnerDO = 1;
				}
			}
		}
	}
}
