/*
 * Runs one client's multiplayer session from the start scene to the end of each match. On the
 * start scene it probes three Photon regions in turn for ping and player count, keeps key bindings
 * and colours in PlayerPrefs, and connects to the region the player chose. In a match it handles
 * warmup, kill credit, the win check, the final ranking, map voting and level reloads. Nearly all
 * match state sits on the shared XavierSC component, which Update, FixedUpdate, OnGUI and every
 * RPC handler here read and write. The master client credits kills, sends the six scoreboard slots
 * about once a second and runs the vote countdown. Other clients copy what those RPCs send.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainMatchmaker : MonoBehaviour
{
	/// <summary>
	/// Shared match-state component found on the "PlayerName" object. Scores, phase flags, votes
	/// and the six player slots all live here instead of on this class, so the RPC handlers and the
	/// loops in this class stay in step.
	/// </summary>
	private XavierSC Xavier;

	private GameObject MoveCube;

	private Transform MainCam;

	private Cam MainCameraScript;

	/// <summary>
	/// Scratch reference reused by almost every lookup of a player's cube by ID string. It only
	/// ever holds the result of the latest lookup and is overwritten freely.
	/// </summary>
	private MoveCube MoveCubeScript;

	/// <summary>
	/// Second scratch reference. It lets SendKill check the hit player's cube while MoveCubeScript
	/// still points at the shooter's cube.
	/// </summary>
	private MoveCube HitMoveCubeScript;

	public Font font;

	public Font fontsmall;

	public Font fontBig;

	public Font fontVeryBig;

	public Font fontAnnouncer;

	public Color colorB;

	public Color colorW;

	public GUIStyle Room1Button;

	public GUIStyle UbahnButton;

	public GUIStyle CyroButton;

	public GUIStyle DisconnectButton;

	/// <summary>
	/// Opacity of the kill message. SendDeath sets it to 1.5, and FixedUpdate lowers it by 0.01 per
	/// fixed step and stops at 0, which takes 150 steps.
	/// </summary>
	private float KillTextAlpha = 1f;

	private string KillText = string.Empty;

	/// <summary>
	/// Opacity of the "match has started" banner. It starts at 4 and drops by elapsed time only
	/// after warmup ends, so the banner lasts about four seconds.
	/// </summary>
	private float MatchHasBegunAlpha = 4f;

	[NonSerialized]
	public static int JoinStart = 0;

	private PhotonView photonView;

	private int PlayerJoined;

	private string PlayerJoinedID = "none";

	private Scoreboard Scoreboard;

	private string Pchat = "none";

	/// <summary>
	/// Set to 1 when the chat box is closed with Escape, so the closing OnGUI pass skips sending
	/// the message. Every other event sets it back to 0.
	/// </summary>
	private int PchatDontsend = 0;

	/// <summary>
	/// True while the chat input is open. It also stops the fullscreen key from acting, so typing
	/// that letter does not toggle the window.
	/// </summary>
	private bool PchatStart;

	/// <summary>
	/// PchatM1 is the newest of six chat history lines. SendChat moves each line one slot older,
	/// and whatever was in PchatM6 is lost.
	/// </summary>
	private string PchatM1 = string.Empty;

	private string PchatM2 = string.Empty;

	private string PchatM3 = string.Empty;

	private string PchatM4 = string.Empty;

	private string PchatM5 = string.Empty;

	private string PchatM6 = string.Empty;

	/// <summary>
	/// Counts OnGUI passes after chat opens. While it is below 10 the text field is emptied on each
	/// pass, so the key that opened chat does not stay in the message.
	/// </summary>
	private int PchatDeleteFirstChar;

	[NonSerialized]
	public static Color MyColor;

	[NonSerialized]
	public static Color EnemyModelColor;

	private int LocalKills;

	private bool IsFullScreen;

	private string MatchWinnerStats = string.Empty;

	/// <summary>
	/// Set to -1 on every Update while the match is unfinished, and to 0 by LOADLEVEL.
	/// WarmupToZeroAndTheWinner sets it to 1 when a winner arrives while it is 0, and a value of 1
	/// hides the "Finish!" banner.
	/// </summary>
	private int LateJoined;

	/// <summary>
	/// Counts down from 5 once the match is finished and doubles as the alpha of the "Finish!"
	/// banner. Once it is below 0 and a winner is known, the final-score screen starts.
	/// </summary>
	private float MatchFinishShowTimer = 5f;

	private GameObject WinnerScreen;

	private GameObject MyDeathCam;

	private __DeathCamera ScriptMyDeathCam;

	/// <summary>
	/// The map this client voted for before, sent along with each new vote so the master can take
	/// it back. Its starting values, empty from Awake or "no" from LOADLEVEL, match no map, so a
	/// first vote takes nothing away.
	/// </summary>
	private string TempVoteBack = string.Empty;

	private Hashtable customRoomProperties;

	[NonSerialized]
	public static int LevelLoading;

	private int TempSortingNumb;

	/// <summary>
	/// Seconds since settings were last written. On the start scene the PlayerPrefs are rewritten
	/// every half second.
	/// </summary>
	private float SaveSettings;

	private int NameWidth;

	/// <summary>
	/// Pulses between 0.5 and 1 while the in-game menu is open. DisconnectWarningA is 1 while the
	/// value rises and 0 while it falls.
	/// </summary>
	private float DisconnectWarningColor = 0.5f;

	private int DisconnectWarningA = 1;

	private GameObject AnnouncerObject;

	/// <summary>
	/// Alpha of the multi-kill image. Each announcement sets it to 2, and it drops by 1 per second,
	/// so a display runs for two seconds.
	/// </summary>
	private float AnnouncerTextAlpha;

	private string AnnouncerText = string.Empty;

	/// <summary>
	/// Size factor of the multi-kill image. It grows from 0.9 to 1.5 and then settles back to 1.
	/// AnnouncerScaleGo is 1 while growing, 2 while shrinking and 0 when idle.
	/// </summary>
	private float AnnouncerScale;

	private int AnnouncerScaleGo;

	public AudioClip Sound_Doublekill;

	public AudioClip Sound_Tripplekill;

	public AudioClip Sound_Megakill;

	public AudioClip Sound_Ultrakill;

	public AudioClip Sound_Monsterkill;

	public AudioClip Sound_Holyshit;

	public Texture kill_img;

	public Texture Doublekill_img;

	public Texture Tripplekill_img;

	public Texture Megakill_img;

	public Texture Ultrakill_img;

	public Texture Monsterkill_img;

	public Texture Holyshit_img;

	[NonSerialized]
	public static int KlickAfterFullscreen;

	/// <summary>
	/// Which region probe is active: 1, 2 and 3 tell OnJoinedLobby where to store the ping and
	/// player count. It becomes 4 once the probe is done.
	/// </summary>
	private int PreConnectC = 1;

	private float GoPlayerCounts_counter;

	/// <summary>
	/// Set to 0 when the start screen opens a connection. Update then disconnects once
	/// MainSettings.PlayTimer passes 14 and sets it back to 1, so that happens only once.
	/// </summary>
	private int Disc = 1;

	private int LastPlayerCount;

	/// <summary>
	/// A two-second wait after the in-game player count changes, before checking whether a ranked
	/// match has one player left.
	/// </summary>
	private float LastPlayerCountTimer;

	/// <summary>
	/// Set to 1 once this client has broadcast its winner stats for the current match. LOADLEVEL
	/// clears it.
	/// </summary>
	private int WinnerStatsSend;

	private int TriedToFindRoomInWarmup;

	[NonSerialized]
	public static int getServerDatas;

	/// <summary>
	/// Seconds spent in the current probe step, capped at 6 so a later step's six-second wait
	/// always starts from a known value.
	/// </summary>
	private float getServerDatasCounter;

	[NonSerialized]
	public static float JoinTextAlpha = 1f;

	[NonSerialized]
	public static string JoinText = string.Empty;

	/// <summary>
	/// Finds the shared state object and resets every match field before the first Start or Update
	/// runs. The map defaults to DM-RoomV4 until Start rolls one.
	/// </summary>
	public virtual void Awake()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		Xavier.Pname = "anon";
		Xavier.numb_MM = 0;
		Xavier.ScoreboardUpdateRate = 0f;
		Xavier.Warmup = 1;
		Xavier.MatchFinish = 0;
		Xavier.MatchWinner = "none";
		Xavier.ShowFinalScores = 0;
		Xavier.MinimumPlayersToStart = 2;
		Xavier.MaxScore = 30;
		Xavier.MapVoteCounter = 25;
		Xavier.MapVoteCounterHelper = 0f;
		Xavier.TempVoteFor = 0;
		Xavier.VoteRoom1 = 0;
		Xavier.VoteUbahn = 0;
		Xavier.VoteCyro = 0;
		TempVoteBack = string.Empty;
		Xavier.WhatMapToStart = "DM-RoomV4";
		Xavier.TempSortingVar = string.Empty;
		Xavier.IsPrivateGame = 0;
		Xavier.IsPrivateGameName = string.Empty;
		Xavier.AnnouncerCounter = 0f;
		Xavier.KillCount = 0;
		Xavier.Spectate = 0;
		// Keeps this object alive across scene loads. This is what carries the session from the
		// start scene into a match and from one map to the next.
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
		Scoreboard = (Scoreboard)GetComponent("Scoreboard");
		Xavier.Spectate = 0;
		WinnerStatsSend = 0;
		Xavier.SpectatorCount = 0;
		Xavier.MatchFinish = 0;
		Xavier.MatchFinishShow = 0;
		JoinTextAlpha = 1f;
		JoinText = string.Empty;
		JoinStart = 0;
		Xavier.MatchWinner = "none";
		LevelLoading = 0;
		Screen.showCursor = false;
		Screen.lockCursor = false;
	}

	/// <summary>
	/// Seeds the wall-clock check, rolls the first map and loads or creates the saved settings.
	/// </summary>
	public virtual void Start()
	{
		// The first clock comparison waits six seconds. After that, Update checks once per second.
		Xavier.LastTimeSec = Time.time + 6f;
		Xavier.SysTimeSec = DateTime.Now.Second;
		Xavier.SysTimeMilli = DateTime.Now.Millisecond;
		Xavier.SysTimeSecNOW = 0;
		Xavier.SysTimeMilliNOW = 0;
		Xavier.ErrorCount = 0;
		HighScoresJava.GetDatas = 1;
		// The roll splits into thirds: 0.2 gives DM-RoomV4, 0.5 gives DM-CryoV1 and 0.8 gives
		// DM-UbahnV1. The result only matters if this client becomes master in OnJoinedRoom.
		float mapRoll = UnityEngine.Random.value;
		if (!(mapRoll > 0.33f))
		{
			Xavier.WhatMapToStart = "DM-RoomV4";
		}
		else if (!(mapRoll < 0.66f))
		{
			Xavier.WhatMapToStart = "DM-UbahnV1";
		}
		else
		{
			Xavier.WhatMapToStart = "DM-CryoV1";
		}
		print(Xavier.WhatMapToStart);
		print(mapRoll);
		Xavier.Pname = PlayerName.Name;
		Pchat = string.Empty;
		// On the first run this writes defaults and a random own colour, then sets the flag. Later
		// runs read the saved values; keys not saved fall back to UpArrow, and missing floats and
		// ints read as 0.
		if (PlayerPrefs.GetInt("NEWSettings") != 1)
		{
			EnemyModelColor = new Color(0.6f, 1f, 0.2f);
			MyColor.r = UnityEngine.Random.value;
			MyColor.g = UnityEngine.Random.value;
			MyColor.b = UnityEngine.Random.value;
			MainSettings.InputForward = KeyCode.W;
			MainSettings.InputBackward = KeyCode.S;
			MainSettings.InputLeft = KeyCode.A;
			MainSettings.InputRight = KeyCode.D;
			MainSettings.InputJump = KeyCode.Space;
			MainSettings.InputMousespeed = 1.5f;
			MainSettings.InputIngameMenu = KeyCode.Tab;
			MainSettings.InputFullscreen = KeyCode.F;
			MainSettings.InputAudioVolume = 1f;
			MainSettings.InputChat = KeyCode.T;
			MainSettings.FOV = 11;
			MainSettings.MouseYinv = 0;
			PlayerPrefs.SetInt("NEWSettings", 1);
		}
		else
		{
			MyColor.r = PlayerPrefs.GetFloat("MyColorR");
			MyColor.g = PlayerPrefs.GetFloat("MyColorG");
			MyColor.b = PlayerPrefs.GetFloat("MyColorB");
			EnemyModelColor.r = PlayerPrefs.GetFloat("EnemyModelColorR");
			EnemyModelColor.g = PlayerPrefs.GetFloat("EnemyModelColorG");
			EnemyModelColor.b = PlayerPrefs.GetFloat("EnemyModelColorB");
			MainSettings.InputForward = (KeyCode)PlayerPrefs.GetInt("InputForward", (int)KeyCode.UpArrow);
			MainSettings.InputBackward = (KeyCode)PlayerPrefs.GetInt("InputBackward", (int)KeyCode.UpArrow);
			MainSettings.InputLeft = (KeyCode)PlayerPrefs.GetInt("InputLeft", (int)KeyCode.UpArrow);
			MainSettings.InputRight = (KeyCode)PlayerPrefs.GetInt("InputRight", (int)KeyCode.UpArrow);
			MainSettings.InputJump = (KeyCode)PlayerPrefs.GetInt("InputJump", (int)KeyCode.UpArrow);
			MainSettings.InputMousespeed = PlayerPrefs.GetFloat("InputMousespeed");
			MainSettings.InputIngameMenu = (KeyCode)PlayerPrefs.GetInt("InputIngameMenu", (int)KeyCode.UpArrow);
			MainSettings.InputFullscreen = (KeyCode)PlayerPrefs.GetInt("InputFullscreen", (int)KeyCode.UpArrow);
			MainSettings.InputChat = (KeyCode)PlayerPrefs.GetInt("InputChat", (int)KeyCode.UpArrow);
			MainSettings.CurrentRes = PlayerPrefs.GetInt("CurrentRes");
			MainSettings.InputAudioVolume = PlayerPrefs.GetFloat("InputAudioVolume");
			MainSettings.FOV = PlayerPrefs.GetInt("FOV");
			MainSettings.MouseYinv = PlayerPrefs.GetInt("MouseYinv");
		}
		Screen.showCursor = true;
		Screen.lockCursor = false;
	}

	/// <summary>
	/// Per-frame logic. It runs the clock check, the region probe on the start scene, the
	/// multi-kill announcer, cursor and fullscreen handling, chat toggling, the win check and
	/// master-side ranking, the map-vote countdown, level reloads, and the last-player win in
	/// ranked matches.
	/// </summary>
	public virtual void Update()
	{
		// About once per second of game time, this takes the wall clock's second and millisecond
		// and compares them with the previous sample.
		if (!(Xavier.LastTimeSec >= Time.time))
		{
			Xavier.LastTimeSec = Time.time + 1f;
			Xavier.SysTimeSecNOW = 0;
			Xavier.SysTimeMilliNOW = 0;
			Xavier.SysTimeSecNOW = DateTime.Now.Second;
			Xavier.SysTimeMilliNOW = DateTime.Now.Millisecond;
			// A sample whose second or millisecond is exactly 0 is skipped and not stored, which
			// also steps over the minute wrap. For example, 59.5 followed by 0.4 is never
			// compared.
			if (Xavier.SysTimeSecNOW != 0 && Xavier.SysTimeMilliNOW != 0)
			{
				// Counts a tick whose wall-clock gain over one second of game time is above 0 and
				// at most 0.8. For example, 12.300 to 12.900 is 0.6 and counts, while 12.300 to
				// 13.310 is 1.01 and does not.
				if (!(Xavier.SysTimeSecNOW + Xavier.SysTimeMilliNOW * 0.001f - (Xavier.SysTimeSec + Xavier.SysTimeMilli * 0.001f) > 0.8f) && !(Xavier.SysTimeSecNOW + Xavier.SysTimeMilliNOW * 0.001f - (Xavier.SysTimeSec + Xavier.SysTimeMilli * 0.001f) <= 0f))
				{
					// A flagged tick only counts when the previous sample was fully non-zero.
					// Otherwise the counter is reset to 0. The counter is never lowered by good
					// ticks.
					if (Xavier.SysTimeSec != 0 && Xavier.SysTimeMilli != 0)
					{
						Xavier.ErrorCount++;
						// The sixth counted tick disconnects, loads the EMPTY scene and destroys
						// this persistent object.
						if (Xavier.ErrorCount > 5)
						{
							PhotonNetwork.Disconnect();
							Application.LoadLevel("EMPTY");
							UnityEngine.Object.Destroy(gameObject);
						}
						print(Xavier.SysTimeSec);
						print(Xavier.SysTimeMilli);
						print(Xavier.SysTimeSecNOW);
						print(Xavier.SysTimeMilliNOW);
						print(Xavier.SysTimeSecNOW + Xavier.SysTimeMilliNOW * 0.001f - (Xavier.SysTimeSec + Xavier.SysTimeMilli * 0.001f));
						print(Xavier.LastTimeSec + "   " + Time.time);
					}
					else
					{
						Xavier.ErrorCount = 0;
					}
				}
				// Stores this sample as the reference for the next comparison.
				Xavier.SysTimeSec = DateTime.Now.Second;
				Xavier.SysTimeMilli = DateTime.Now.Millisecond;
			}
		}
		// The region probe connects to US, EU and JP in turn, and OnJoinedLobby records each
		// region's ping and player count. It runs once per process, because getServerDatas is
		// static and nothing here sets it back.
		if (Application.loadedLevelName == "START")
		{
			if (getServerDatas == 0)
			{
				PhotonNetwork.Disconnect();
				getServerDatas = 1;
			}
			getServerDatasCounter += Time.deltaTime;
			if (!(getServerDatasCounter < 6f))
			{
				getServerDatasCounter = 6f;
			}
			// Reaching the lobby, or the state "PeerCreated", jumps the counter to 5.5. A step
			// that finishes early then waits only about half a second more instead of the full
			// six.
			if (PhotonNetwork.connectionStateDetailed.ToString() == "JoinedLobby" && !(getServerDatasCounter >= 5.5f))
			{
				getServerDatasCounter = 5.5f;
				print("jaJ");
			}
			if (PhotonNetwork.connectionStateDetailed.ToString() == "PeerCreated" && !(getServerDatasCounter >= 5.5f))
			{
				getServerDatasCounter = 5.5f;
				print("jaD");
			}
			// The first connect waits three seconds after the opening disconnect. Each later step
			// waits six seconds, shortened by the jump above.
			if (getServerDatas == 1 && !(getServerDatasCounter < 3f))
			{
				getServerDatas = 2;
				PreConnect("US");
				PreConnectC = 1;
				getServerDatasCounter = 0f;
			}
			if (getServerDatas == 2 && !(getServerDatasCounter < 6f))
			{
				getServerDatas = 3;
				PhotonNetwork.Disconnect();
				getServerDatasCounter = 0f;
			}
			if (getServerDatas == 3 && !(getServerDatasCounter < 6f))
			{
				getServerDatas = 4;
				PreConnect("EU");
				PreConnectC = 2;
				getServerDatasCounter = 0f;
			}
			if (getServerDatas == 4 && !(getServerDatasCounter < 6f))
			{
				getServerDatas = 5;
				PhotonNetwork.Disconnect();
				getServerDatasCounter = 0f;
			}
			if (getServerDatas == 5 && !(getServerDatasCounter < 6f))
			{
				getServerDatas = 6;
				PreConnect("JP");
				PreConnectC = 3;
				getServerDatasCounter = 0f;
			}
			// The last step marks the probe finished and sets the flags that MainSettings reads to
			// pick the lowest-ping server and show the counts.
			if (getServerDatas == 6 && !(getServerDatasCounter < 6f))
			{
				getServerDatas = 7;
				PreConnectC = 4;
				PhotonNetwork.Disconnect();
				MainSettings.StartLowestPingServer = 1;
				MainSettings.GoPlayerCounts = 1;
			}
		}
		// The client placed first broadcasts its rank and win total once per match, after the
		// high-score data marks it as the winner.
		if (HighScoresJava.PLAYERPLACE == 1 && Application.loadedLevelName != "START" && Xavier.MatchFinish == 1 && WinnerStatsSend == 0 && HighScoresJava.WinnerDO == 1)
		{
			WinnerStatsSend = 1;
			photonView.RPC("MatchWinnerStatsSend", PhotonTargets.All, "Ranked: " + HighScoresJava.WinnerRank + " | Wins: " + HighScoresJava.WinnerScore);
		}
		if (!(MainSettings.PlayTimer <= 14f) && Disc == 0)
		{
			Disc = 1;
			PhotonNetwork.Disconnect();
		}
		if (AnnouncerObject == null && Application.loadedLevelName != "START")
		{
			AnnouncerObject = GameObject.Find("announcer");
		}
		// SendDeath sets the counter to exactly 3, and the counter is lowered further down in this
		// same Update. So this block fires only on the first frame after a kill, and only for two
		// or more kills in a row.
		if (Xavier.AnnouncerCounter == 3f)
		{
			if (Xavier.KillCount == 2)
			{
				AnnouncerTextAlpha = 2f;
				AnnouncerText = "- Doublekill! -";
				kill_img = Doublekill_img;
				AnnouncerScale = 0.9f;
				AnnouncerScaleGo = 1;
				if (Xavier.Warmup == 0)
				{
					KongAPI.KongDK = Xavier.KillCount;
					KongAPI.KongDK_do = 1;
				}
			}
			if (Xavier.KillCount == 3)
			{
				AnnouncerTextAlpha = 2f;
				AnnouncerText = "- Triplekill! -";
				kill_img = Tripplekill_img;
				AnnouncerScale = 0.9f;
				AnnouncerScaleGo = 1;
				if (Xavier.Warmup == 0)
				{
					KongAPI.KongDK = Xavier.KillCount;
					KongAPI.KongDK_do = 1;
				}
			}
			if (Xavier.KillCount == 4)
			{
				AnnouncerTextAlpha = 2f;
				AnnouncerText = "- Megakill! -";
				kill_img = Megakill_img;
				AnnouncerScale = 0.9f;
				AnnouncerScaleGo = 1;
				if (Xavier.Warmup == 0)
				{
					KongAPI.KongDK = Xavier.KillCount;
					KongAPI.KongDK_do = 1;
				}
			}
			if (Xavier.KillCount == 5)
			{
				AnnouncerTextAlpha = 2f;
				AnnouncerText = "- Ultrakill! -";
				kill_img = Ultrakill_img;
				AnnouncerScale = 0.9f;
				AnnouncerScaleGo = 1;
				if (Xavier.Warmup == 0)
				{
					KongAPI.KongDK = Xavier.KillCount;
					KongAPI.KongDK_do = 1;
				}
			}
			if (Xavier.KillCount == 6)
			{
				AnnouncerTextAlpha = 2f;
				AnnouncerText = "- Monsterkill! -";
				kill_img = Monsterkill_img;
				AnnouncerScale = 0.9f;
				AnnouncerScaleGo = 1;
				if (Xavier.Warmup == 0)
				{
					KongAPI.KongDK = Xavier.KillCount;
					KongAPI.KongDK_do = 1;
				}
			}
			// Seven or more chained kills all show the same top image. KongAPI gets the chain
			// length only outside warmup.
			if (Xavier.KillCount >= 7)
			{
				AnnouncerTextAlpha = 2f;
				AnnouncerText = "- Holyshit! -";
				kill_img = Holyshit_img;
				AnnouncerScale = 0.9f;
				AnnouncerScaleGo = 1;
				if (Xavier.Warmup == 0)
				{
					KongAPI.KongDK = Xavier.KillCount;
					KongAPI.KongDK_do = 1;
				}
			}
		}
		// Growth at 3.1 per second takes 0.9 to 1.5 in about 0.19 seconds, and shrinking back to 1
		// takes about 0.16 seconds, where the value is clamped.
		if (AnnouncerScaleGo == 1)
		{
			AnnouncerScale += Time.deltaTime * 3.1f;
			if (!(AnnouncerScale < 1.5f))
			{
				AnnouncerScaleGo = 2;
			}
		}
		if (AnnouncerScaleGo == 2)
		{
			AnnouncerScale -= Time.deltaTime * 3.1f;
			if (!(AnnouncerScale > 1f))
			{
				AnnouncerScale = 1f;
				AnnouncerScaleGo = 0;
			}
		}
		AnnouncerTextAlpha -= Time.deltaTime;
		if (!(AnnouncerTextAlpha > 0f))
		{
			AnnouncerTextAlpha = 0f;
		}
		// A chain of kills survives only while kills come less than three seconds apart. When the
		// counter runs out, KillCount goes back to 0.
		Xavier.AnnouncerCounter -= Time.deltaTime;
		if (!(Xavier.AnnouncerCounter > 0f))
		{
			Xavier.AnnouncerCounter = 0f;
			Xavier.KillCount = 0;
		}
		SaveSettings += Time.deltaTime;
		// Settings are saved only on the start scene, where the options are edited. During a match
		// they are written by OnDisconnectedFromPhoton instead.
		if (Application.loadedLevelName == "START" && !(SaveSettings < 0.5f))
		{
			SaveSettings = 0f;
			PlayerPrefs.SetFloat("MyColorR", MyColor.r);
			PlayerPrefs.SetFloat("MyColorG", MyColor.g);
			PlayerPrefs.SetFloat("MyColorB", MyColor.b);
			PlayerPrefs.SetFloat("EnemyModelColorR", EnemyModelColor.r);
			PlayerPrefs.SetFloat("EnemyModelColorG", EnemyModelColor.g);
			PlayerPrefs.SetFloat("EnemyModelColorB", EnemyModelColor.b);
			PlayerPrefs.SetInt("InputForward", (int)MainSettings.InputForward);
			PlayerPrefs.SetInt("InputBackward", (int)MainSettings.InputBackward);
			PlayerPrefs.SetInt("InputLeft", (int)MainSettings.InputLeft);
			PlayerPrefs.SetInt("InputRight", (int)MainSettings.InputRight);
			PlayerPrefs.SetInt("InputJump", (int)MainSettings.InputJump);
			PlayerPrefs.SetFloat("InputMousespeed", MainSettings.InputMousespeed);
			PlayerPrefs.SetInt("InputIngameMenu", (int)MainSettings.InputIngameMenu);
			PlayerPrefs.SetInt("InputFullscreen", (int)MainSettings.InputFullscreen);
			PlayerPrefs.SetInt("InputChat", (int)MainSettings.InputChat);
			PlayerPrefs.SetInt("CurrentRes", MainSettings.CurrentRes);
			PlayerPrefs.SetFloat("InputAudioVolume", MainSettings.InputAudioVolume);
			PlayerPrefs.SetInt("FOV", MainSettings.FOV);
			PlayerPrefs.SetInt("MouseYinv", MainSettings.MouseYinv);
		}
		// The cursor is locked in a match unless the final scores, the options menu or the
		// post-fullscreen click wait is active.
		if (Application.loadedLevelName != "START" && Xavier.ShowFinalScores == 0 && IngameMenu.OptionsOpen == 0 && KlickAfterFullscreen == 0)
		{
			Screen.lockCursor = true;
		}
		else
		{
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
		if (UnityEngine.Input.GetKey("escape") && Application.loadedLevelName == "START")
		{
			Application.Quit();
			JoinText = string.Empty;
			JoinStart = 0;
		}
		IsFullScreen = Screen.fullScreen;
		// Key release toggles fullscreen; the start scene handles the same key in OnGUI.
		if (UnityEngine.Input.GetKeyUp(MainSettings.InputFullscreen) && !PchatStart)
		{
			if (!Screen.fullScreen)
			{
				KlickAfterFullscreen = 1;
				// A CurrentRes of one past the list count means the desktop resolution. Any other
				// index reads an entry such as "1920,1080" and splits it into width and height.
				// Leaving fullscreen always uses a 1280x720 window.
				if (MainSettings.CurrentRes == MainSettings.Myresolutions.Count + 1)
				{
					Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
				}
				else
				{
					Screen.SetResolution(int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0]), int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1]), true);
				}
			}
			else
			{
				Screen.SetResolution(1280, 720, false);
			}
		}
		// Return or the chat key opens or closes chat, but not while the options menu is open or
		// any movement or jump input is held. Opening resets the field and the first-character
		// suppression.
		if ((UnityEngine.Input.GetKeyDown(KeyCode.Return) || UnityEngine.Input.GetKeyDown(MainSettings.InputChat)) && IngameMenu.OptionsOpen == 0 && Application.loadedLevelName != "START" && !Player.Mforward && !Player.Mback && !Player.Mleft && !Player.Mright && !Player.BUTTON_JUMP_DOWN)
		{
			PchatStart = !PchatStart;
			if (PchatStart)
			{
				PchatDeleteFirstChar = 1;
				Pchat = string.Empty;
			}
		}
		// The main camera is looked up again after each level load, because the old one is gone
		// once the level changes.
		if (Application.loadedLevelName != "START" && MainCameraScript == null)
		{
			MainCameraScript = (Cam)GameObject.Find("Main Camera").GetComponent("Cam");
			MainCam = GameObject.Find("Main Camera").transform;
		}
		// When the camera reports state 3, this client sends its camera position to the others
		// through SendLife and then resets the flag, so the message goes out once.
		if (Cam.IsDeath == 3)
		{
			photonView.RPC("SendLife", PhotonTargets.Others, PhotonNetwork.player.ID.ToString(), MainCam.transform.position.x, MainCam.transform.position.y, MainCam.transform.position.z);
			Cam.IsDeath = 0;
		}
		// While the vote countdown is above 20, the master keeps forcing InWarmup back to 1 if the
		// room still says 0.
		if (Xavier.MatchFinish == 1 && PhotonNetwork.isMasterClient && Xavier.MapVoteCounter > 20 && PhotonNetwork.room.customProperties["InWarmup"].ToString() == "0")
		{
			customRoomProperties = new Hashtable();
			customRoomProperties.Add("levelName", Application.loadedLevelName);
			customRoomProperties.Add("InWarmup", 1);
			PhotonNetwork.room.SetCustomProperties(customRoomProperties);
		}
		// The win check runs on every client. Any slot at MaxScore or above finishes the match,
		// and when two slots qualify in the same frame, the later slot's name becomes the winner.
		if (Xavier.MatchFinish == 0)
		{
			if (Xavier.Player1Kills >= Xavier.MaxScore)
			{
				Xavier.MatchFinish = 1;
				Xavier.MatchWinner = Xavier.Player1Name;
			}
			if (Xavier.Player2Kills >= Xavier.MaxScore)
			{
				Xavier.MatchFinish = 1;
				Xavier.MatchWinner = Xavier.Player2Name;
			}
			if (Xavier.Player3Kills >= Xavier.MaxScore)
			{
				Xavier.MatchFinish = 1;
				Xavier.MatchWinner = Xavier.Player3Name;
			}
			if (Xavier.Player4Kills >= Xavier.MaxScore)
			{
				Xavier.MatchFinish = 1;
				Xavier.MatchWinner = Xavier.Player4Name;
			}
			if (Xavier.Player5Kills >= Xavier.MaxScore)
			{
				Xavier.MatchFinish = 1;
				Xavier.MatchWinner = Xavier.Player5Name;
			}
			if (Xavier.Player6Kills >= Xavier.MaxScore)
			{
				Xavier.MatchFinish = 1;
				Xavier.MatchWinner = Xavier.Player6Name;
			}
			// While the match is still running, LateJoined stays at -1. That makes the late-join
			// check in WarmupToZeroAndTheWinner apply only right after LOADLEVEL.
			LateJoined = -1;
			// On the frame the master sees the match finish, it marks the room as warmup, tells
			// the others the winner, and ranks the six slots by kills.
			if (Xavier.MatchFinish == 1 && PhotonNetwork.isMasterClient)
			{
				customRoomProperties = new Hashtable();
				customRoomProperties.Add("levelName", Application.loadedLevelName);
				customRoomProperties.Add("InWarmup", 1);
				PhotonNetwork.room.SetCustomProperties(customRoomProperties);
				photonView.RPC("WarmupToZeroAndTheWinner", PhotonTargets.Others, Xavier.MatchWinner);
				Xavier.numb_MM = 0;
				Xavier.Player1TakeOutList_MM = 0;
				Xavier.Player2TakeOutList_MM = 0;
				Xavier.Player3TakeOutList_MM = 0;
				Xavier.Player4TakeOutList_MM = 0;
				Xavier.Player5TakeOutList_MM = 0;
				Xavier.Player6TakeOutList_MM = 0;
				Xavier.GuiKills_MM = 0;
				Xavier.GuiDeaths_MM = 0;
				Xavier.GuiName_MM = string.Empty;
				Xavier.GuiPlace_MM = 0;
				Xavier.GuiKillsB4_MM = 0;
				Xavier.GuiPlaceSub_MM = 0;
				Xavier.Player1Place_MM = 0;
				Xavier.Player2Place_MM = 0;
				Xavier.Player3Place_MM = 0;
				Xavier.Player4Place_MM = 0;
				Xavier.Player5Place_MM = 0;
				Xavier.Player6Place_MM = 0;
				// Selection pass repeated six times. Each pass picks the highest kills among slots
				// not yet taken; the comparison is strict and starts at -2, so on equal kills the
				// lower slot is picked first. The picked name is then marked as taken.
				while (Xavier.numb_MM < 6)
				{
					Xavier.numb_MM++;
					Xavier.GuiName_MM = "none";
					Xavier.GuiKills_MM = -2;
					Xavier.GuiDeaths_MM = -2;
					if (Xavier.Player1TakeOutList_MM == 0 && Xavier.GuiKills_MM < Xavier.Player1Kills)
					{
						Xavier.GuiName_MM = Xavier.Player1Name;
						Xavier.GuiKills_MM = Xavier.Player1Kills;
						Xavier.GuiDeaths_MM = Xavier.Player1Deaths;
					}
					if (Xavier.Player2TakeOutList_MM == 0 && Xavier.GuiKills_MM < Xavier.Player2Kills)
					{
						Xavier.GuiName_MM = Xavier.Player2Name;
						Xavier.GuiKills_MM = Xavier.Player2Kills;
						Xavier.GuiDeaths_MM = Xavier.Player2Deaths;
					}
					if (Xavier.Player3TakeOutList_MM == 0 && Xavier.GuiKills_MM < Xavier.Player3Kills)
					{
						Xavier.GuiName_MM = Xavier.Player3Name;
						Xavier.GuiKills_MM = Xavier.Player3Kills;
						Xavier.GuiDeaths_MM = Xavier.Player3Deaths;
					}
					if (Xavier.Player4TakeOutList_MM == 0 && Xavier.GuiKills_MM < Xavier.Player4Kills)
					{
						Xavier.GuiName_MM = Xavier.Player4Name;
						Xavier.GuiKills_MM = Xavier.Player4Kills;
						Xavier.GuiDeaths_MM = Xavier.Player4Deaths;
					}
					if (Xavier.Player5TakeOutList_MM == 0 && Xavier.GuiKills_MM < Xavier.Player5Kills)
					{
						Xavier.GuiName_MM = Xavier.Player5Name;
						Xavier.GuiKills_MM = Xavier.Player5Kills;
						Xavier.GuiDeaths_MM = Xavier.Player5Deaths;
					}
					if (Xavier.Player6TakeOutList_MM == 0 && Xavier.GuiKills_MM < Xavier.Player6Kills)
					{
						Xavier.GuiName_MM = Xavier.Player6Name;
						Xavier.GuiKills_MM = Xavier.Player6Kills;
						Xavier.GuiDeaths_MM = Xavier.Player6Deaths;
					}
					if (Xavier.GuiName_MM == Xavier.Player1Name)
					{
						Xavier.Player1TakeOutList_MM = 1;
					}
					if (Xavier.GuiName_MM == Xavier.Player2Name)
					{
						Xavier.Player2TakeOutList_MM = 1;
					}
					if (Xavier.GuiName_MM == Xavier.Player3Name)
					{
						Xavier.Player3TakeOutList_MM = 1;
					}
					if (Xavier.GuiName_MM == Xavier.Player4Name)
					{
						Xavier.Player4TakeOutList_MM = 1;
					}
					if (Xavier.GuiName_MM == Xavier.Player5Name)
					{
						Xavier.Player5TakeOutList_MM = 1;
					}
					if (Xavier.GuiName_MM == Xavier.Player6Name)
					{
						Xavier.Player6TakeOutList_MM = 1;
					}
					// The place goes up only when the kills differ from the previous pick, so ties
					// share a place. Kills of 30, 12, 12 and 5 give places 1, 2, 2 and 3.
					if (Xavier.GuiKillsB4_MM != Xavier.GuiKills_MM)
					{
						Xavier.GuiPlaceSub_MM++;
					}
					Xavier.GuiPlace_MM = Xavier.GuiPlaceSub_MM;
					Xavier.GuiKillsB4_MM = Xavier.GuiKills_MM;
					if (Xavier.GuiName_MM == Xavier.Player1Name)
					{
						Xavier.Player1Place_MM = Xavier.GuiPlace_MM;
					}
					if (Xavier.GuiName_MM == Xavier.Player2Name)
					{
						Xavier.Player2Place_MM = Xavier.GuiPlace_MM;
					}
					if (Xavier.GuiName_MM == Xavier.Player3Name)
					{
						Xavier.Player3Place_MM = Xavier.GuiPlace_MM;
					}
					if (Xavier.GuiName_MM == Xavier.Player4Name)
					{
						Xavier.Player4Place_MM = Xavier.GuiPlace_MM;
					}
					if (Xavier.GuiName_MM == Xavier.Player5Name)
					{
						Xavier.Player5Place_MM = Xavier.GuiPlace_MM;
					}
					if (Xavier.GuiName_MM == Xavier.Player6Name)
					{
						Xavier.Player6Place_MM = Xavier.GuiPlace_MM;
					}
				}
				// Sends each slot's name with its place to everyone, including this master, so
				// each client can find its own entry in Points.
				photonView.RPC("Points", PhotonTargets.All, Xavier.Player1Name, Xavier.Player1Place_MM, Xavier.Player2Name, Xavier.Player2Place_MM, Xavier.Player3Name, Xavier.Player3Place_MM, Xavier.Player4Name, Xavier.Player4Place_MM, Xavier.Player5Name, Xavier.Player5Place_MM, Xavier.Player6Name, Xavier.Player6Place_MM);
				// Setting this to 1 makes the next FixedUpdate reset it to 0 and send the final
				// scores at once, without waiting for the one-second interval.
				Xavier.ScoreboardUpdateRate = 1f;
			}
		}
		// On every client, any slot with a kill ends warmup locally. This is how clients that only
		// receive stats leave warmup.
		if (Xavier.Warmup != 0)
		{
			if (Xavier.Player1Kills > 0)
			{
				Xavier.Warmup = 0;
			}
			if (Xavier.Player2Kills > 0)
			{
				Xavier.Warmup = 0;
			}
			if (Xavier.Player3Kills > 0)
			{
				Xavier.Warmup = 0;
			}
			if (Xavier.Player4Kills > 0)
			{
				Xavier.Warmup = 0;
			}
			if (Xavier.Player5Kills > 0)
			{
				Xavier.Warmup = 0;
			}
			if (Xavier.Player6Kills > 0)
			{
				Xavier.Warmup = 0;
			}
		}
		// The first kill seen in a ranked, unfinished match starts a high-score entry for this
		// player, but only while not spectating and while its own cube is alive.
		if ((Xavier.Player1Kills > 0 || Xavier.Player2Kills > 0 || Xavier.Player3Kills > 0 || Xavier.Player4Kills > 0 || Xavier.Player5Kills > 0 || Xavier.Player6Kills > 0) && HighScoresJava.STARTGAME == 0 && Xavier.IsPrivateGame == 0 && Xavier.MatchFinish == 0 && Xavier.Spectate != 1)
		{
			MoveCubeScript = (MoveCube)GameObject.Find(PhotonNetwork.player.ID.ToString()).GetComponent("MoveCube");
			if (MoveCubeScript.IsDeath == 0)
			{
				print("NJNJHHHH");
				HighScoresJava.PLAYERTOUPDATE = Xavier.Pname;
				HighScoresJava.STARTGAME = 1;
			}
		}
		// After the finish, the timer runs for about five seconds. The final-score view is held
		// back until a winner name is known.
		if (Xavier.MatchFinish == 1 && Xavier.MatchFinishShow == 0)
		{
			if (!(MatchFinishShowTimer < 0f))
			{
				MatchFinishShowTimer -= Time.deltaTime;
			}
			else if (Xavier.MatchWinner != "none")
			{
				Xavier.MatchFinishShow = 1;
			}
		}
		// Runs once per match, because ShowFinalScores is set to 1 straight away. MatchWinner has
		// the form "ID,r,g,b,name", so fields 1 to 3 give the winner's colour for the winning
		// screen's name.
		if (Xavier.MatchFinishShow == 1 && Xavier.ShowFinalScores == 0)
		{
			UnityEngine.Object.Instantiate(Resources.Load("WinnerGuiW"), new Vector3(0.5f, 1f, 0f), Quaternion.Euler(0f, 0f, 0f));
			Xavier.ShowFinalScores = 1;
			// Players who did not win get the winning screen and have their own cube marked dead
			// while keeping its rigidbody.
			if (Xavier.MatchWinner.Split(","[0])[0] != PhotonNetwork.player.ID.ToString())
			{
				WinnerScreen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("WinningScreen,100.0,100.0,100.0"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
				WinnerScreen.name = "WinningScreen," + Xavier.MatchWinner.Split(","[0])[1] + "," + Xavier.MatchWinner.Split(","[0])[2] + "," + Xavier.MatchWinner.Split(","[0])[3];
				MoveCubeScript = (MoveCube)GameObject.Find(PhotonNetwork.player.ID.ToString()).GetComponent("MoveCube");
				MoveCubeScript.DontDestroyRigidbody = 1;
				if (MoveCubeScript.IsDeath == 0)
				{
					MoveCubeScript.IsDeath = 1;
				}
			}
			// The winner gets a fresh death camera placed at the winning screen and set to follow
			// it by name. Any older dummy camera is destroyed first, so only one exists.
			if (Xavier.MatchWinner.Split(","[0])[0] == PhotonNetwork.player.ID.ToString())
			{
				WinnerScreen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("WinningScreen,100.0,100.0,100.0"), new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
				WinnerScreen.name = "WinningScreen," + Xavier.MatchWinner.Split(","[0])[1] + "," + Xavier.MatchWinner.Split(","[0])[2] + "," + Xavier.MatchWinner.Split(","[0])[3];
				if (GameObject.Find("DeathCameraDummy") != null)
				{
					UnityEngine.Object.Destroy(GameObject.Find("DeathCameraDummy"));
				}
				MyDeathCam = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("DeathCameraDummy"), transform.position, Quaternion.Euler(0f, 180f, 0f));
				MyDeathCam.name = "DeathCameraDummy";
				MyDeathCam.transform.position = WinnerScreen.transform.position;
				ScriptMyDeathCam = (__DeathCamera)MyDeathCam.transform.GetComponent("__DeathCamera");
				ScriptMyDeathCam.ok = 0;
				__DeathCamera.WhoToFollow = WinnerScreen.name;
				ScriptMyDeathCam.DontCollide = 1;
			}
		}
		// Only the master counts the vote down, once per second. It sends the remaining time and
		// all three tallies to the others each second, so their displays follow the master.
		if (Xavier.ShowFinalScores == 1 && PhotonNetwork.isMasterClient)
		{
			Xavier.MapVoteCounterHelper += Time.deltaTime;
			if (!(Xavier.MapVoteCounterHelper < 1f))
			{
				Xavier.MapVoteCounterHelper = 0f;
				Xavier.MapVoteCounter--;
				photonView.RPC("MapVoteCounterFunc", PhotonTargets.Others, Xavier.MapVoteCounter, Xavier.VoteRoom1, Xavier.VoteUbahn, Xavier.VoteCyro);
				// At zero the highest tally wins. Room beats both others on a tie, and Ubahn beats
				// Cryo on a tie: votes 2/2/1 give Room, 1/3/3 give Ubahn, and 0/1/2 give Cryo.
				if (Xavier.MapVoteCounter <= 0)
				{
					if (Xavier.VoteRoom1 >= Xavier.VoteUbahn)
					{
						if (Xavier.VoteRoom1 >= Xavier.VoteCyro)
						{
							Xavier.TempSortingVar = "DM-RoomV4";
						}
						else
						{
							Xavier.TempSortingVar = "DM-CryoV1";
						}
					}
					else if (Xavier.VoteUbahn >= Xavier.VoteCyro)
					{
						Xavier.TempSortingVar = "DM-UbahnV1";
					}
					else
					{
						Xavier.TempSortingVar = "DM-CryoV1";
					}
					customRoomProperties = new Hashtable();
					customRoomProperties.Add("levelName", Xavier.TempSortingVar);
					customRoomProperties.Add("InWarmup", 1);
					PhotonNetwork.room.SetCustomProperties(customRoomProperties);
					Xavier.WhatMapToStart = Xavier.TempSortingVar;
				}
			}
		}
		// A level reload starts either when the countdown reaches 0, which clients learn from
		// MapVoteCounterFunc, or when the loaded level differs from the room's levelName.
		// LevelLoading keeps it to one call.
		if (Application.loadedLevelName != "START" && Xavier.MapVoteCounter == 0 && LevelLoading == 0)
		{
			LOADLEVEL();
		}
		if (Application.loadedLevelName != "START" && Application.loadedLevelName != PhotonNetwork.room.customProperties["levelName"].ToString() && LevelLoading == 0)
		{
			LOADLEVEL();
		}
		if (IngameMenu.OptionsOpen == 1)
		{
			if (DisconnectWarningA == 1)
			{
				DisconnectWarningColor += Time.deltaTime;
				if (!(DisconnectWarningColor < 1f))
				{
					DisconnectWarningA = 0;
				}
			}
			if (DisconnectWarningA == 0)
			{
				DisconnectWarningColor -= Time.deltaTime;
				if (!(DisconnectWarningColor > 0.5f))
				{
					DisconnectWarningA = 1;
				}
			}
		}
		// A change in the in-game player count starts a two-second wait, so brief joins and leaves
		// settle first.
		if (Application.loadedLevelName != "START")
		{
			if (Xavier.ActualPlayersIngameCount != LastPlayerCount)
			{
				LastPlayerCountTimer = 2f;
				LastPlayerCount = Xavier.ActualPlayersIngameCount;
			}
			if (LastPlayerCountTimer != 0f)
			{
				LastPlayerCountTimer -= Time.deltaTime;
				if (!(LastPlayerCountTimer > 0f))
				{
					LastPlayerCountTimer = 0f;
					print(Xavier.ActualPlayersIngameCount - Xavier.SpectatorCount);
					// When the wait ends in a ranked match past warmup with only this player left
					// in the room, this player wins by default and tells the others.
					if (Application.loadedLevelName != "START" && PhotonNetwork.room.playerCount == 1 && Xavier.Warmup == 0 && Xavier.MatchFinish == 0 && MainSettings.GameType == "ranked" && (Xavier.Spectate == 0 || Xavier.Spectate == -1))
					{
						Xavier.MatchFinish = 1;
						Xavier.MatchWinner = PhotonNetwork.playerName;
						photonView.RPC("WarmupToZeroAndTheWinner", PhotonTargets.Others, Xavier.MatchWinner);
					}
				}
			}
		}
	}

	/// <summary>
	/// Fixed-step logic. It handles the master's once-per-second stats broadcast, sending this
	/// client's hits to the master, the start of the match when enough players are in, and the
	/// fading of text.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (PhotonNetwork.isMasterClient)
		{
			// Only the master's interval advances. Once it reaches 1 it becomes 0, and the
			// broadcast branch below fires on that same step.
			Xavier.ScoreboardUpdateRate += Time.deltaTime;
		}
		if (!(Xavier.ScoreboardUpdateRate < 1f))
		{
			Xavier.ScoreboardUpdateRate = 0f;
		}
		// A hit recorded locally makes the target's cube pulse and asks the master to credit the
		// kill. HitEnemy is then cleared, so each hit is sent once.
		if (Application.loadedLevelName != "START" && Xavier.HitEnemy != "none")
		{
			HitMoveCubeScript = (MoveCube)GameObject.Find(Xavier.HitEnemy).GetComponent("MoveCube");
			HitMoveCubeScript.PulsateBeforeDeath = 1;
			photonView.RPC("SendKill", PhotonTargets.MasterClient, PhotonNetwork.player.ID.ToString(), Xavier.HitEnemy);
			Xavier.HitEnemy = "none";
		}
		// On a broadcast step the master skips the else branch below, so its fades and the
		// match-start check wait one step.
		if (Application.loadedLevelName != "START" && PhotonNetwork.isMasterClient && Xavier.ScoreboardUpdateRate == 0f)
		{
			Xavier.numb_MM = 1;
			photonView.RPC("UpdateStatsOnAllOtherPlayers", PhotonTargets.Others, Xavier.Player1Name, Xavier.Player1Kills, Xavier.Player1Deaths, Xavier.Player2Name, Xavier.Player2Kills, Xavier.Player2Deaths, Xavier.Player3Name, Xavier.Player3Kills, Xavier.Player3Deaths, Xavier.Player4Name, Xavier.Player4Kills, Xavier.Player4Deaths, Xavier.Player5Name, Xavier.Player5Kills, Xavier.Player5Deaths, Xavier.Player6Name, Xavier.Player6Kills, Xavier.Player6Deaths);
		}
		else if (Application.loadedLevelName != "START" && Scoreboard != null)
		{
			Xavier.PlayerCount = PhotonNetwork.room.playerCount;
			// When the room reaches the minimum player count during warmup, the master ends
			// warmup, marks the room as not in warmup, starts high-score tracking for public
			// games, and kills every occupied slot's cube.
			if (PhotonNetwork.room.playerCount >= Xavier.MinimumPlayersToStart && PhotonNetwork.isMasterClient && Xavier.Warmup == 1)
			{
				Xavier.Warmup = 0;
				customRoomProperties = new Hashtable();
				customRoomProperties.Add("levelName", Application.loadedLevelName);
				customRoomProperties.Add("InWarmup", 0);
				PhotonNetwork.room.SetCustomProperties(customRoomProperties);
				if (HighScoresJava.STARTGAME == 0 && Xavier.IsPrivateGame == 0)
				{
					print("NJNJHHHH");
					HighScoresJava.PLAYERTOUPDATE = Xavier.Pname;
					HighScoresJava.STARTGAME = 1;
				}
				// Only the ID part of each slot name is sent. Empty slots stay "none" and are
				// skipped by WarmupDeath.
				string p = ((!(Xavier.Player1Name != "none")) ? "none" : Xavier.Player1Name.Split(","[0])[0]);
				string p2 = ((!(Xavier.Player2Name != "none")) ? "none" : Xavier.Player2Name.Split(","[0])[0]);
				string p3 = ((!(Xavier.Player3Name != "none")) ? "none" : Xavier.Player3Name.Split(","[0])[0]);
				string p4 = ((!(Xavier.Player4Name != "none")) ? "none" : Xavier.Player4Name.Split(","[0])[0]);
				string p5 = ((!(Xavier.Player5Name != "none")) ? "none" : Xavier.Player5Name.Split(","[0])[0]);
				string p6 = ((!(Xavier.Player6Name != "none")) ? "none" : Xavier.Player6Name.Split(","[0])[0]);
				photonView.RPC("WarmupDeath", PhotonTargets.All, p, p2, p3, p4, p5, p6);
			}
			// Text fades are per fixed step rather than per second, so their length depends on the
			// physics step.
			KillTextAlpha -= 0.01f;
			if (!(KillTextAlpha > 0f))
			{
				KillTextAlpha = 0f;
			}
			JoinTextAlpha -= 0.01f;
			if (!(JoinTextAlpha > 0f))
			{
				JoinTextAlpha = 0f;
			}
			if (JoinStart <= 90)
			{
				JoinStart++;
				JoinText = string.Empty;
			}
		}
		// The banner only fades once warmup is over, so it appears fully when the match starts.
		if (Xavier.Warmup == 0 && !(MatchHasBegunAlpha <= 0f))
		{
			MatchHasBegunAlpha -= Time.deltaTime;
		}
	}

	/// <summary>
	/// A drop during a match saves the key and display settings, destroys this persistent object
	/// and returns to START, where a fresh copy's Awake resets everything. A drop on the start
	/// scene, which the probe causes, does nothing here.
	/// </summary>
	public virtual void OnDisconnectedFromPhoton()
	{
		if (Application.loadedLevelName != "START")
		{
			PlayerPrefs.SetInt("InputForward", (int)MainSettings.InputForward);
			PlayerPrefs.SetInt("InputBackward", (int)MainSettings.InputBackward);
			PlayerPrefs.SetInt("InputLeft", (int)MainSettings.InputLeft);
			PlayerPrefs.SetInt("InputRight", (int)MainSettings.InputRight);
			PlayerPrefs.SetInt("InputJump", (int)MainSettings.InputJump);
			PlayerPrefs.SetFloat("InputMousespeed", MainSettings.InputMousespeed);
			PlayerPrefs.SetInt("InputIngameMenu", (int)MainSettings.InputIngameMenu);
			PlayerPrefs.SetInt("InputFullscreen", (int)MainSettings.InputFullscreen);
			PlayerPrefs.SetInt("InputChat", (int)MainSettings.InputChat);
			PlayerPrefs.SetInt("CurrentRes", MainSettings.CurrentRes);
			PlayerPrefs.SetFloat("InputAudioVolume", MainSettings.InputAudioVolume);
			PlayerPrefs.SetInt("FOV", MainSettings.FOV);
			PlayerPrefs.SetInt("MouseYinv", MainSettings.MouseYinv);
			UnityEngine.Object.Destroy(gameObject);
			Application.LoadLevel("START");
		}
	}

	/// <summary>
	/// Brings a newcomer up to date. The placed-first player resends its winner stats after the
	/// finish, and a master past warmup sends the winner, which may be "none", and forces an
	/// immediate scoreboard send.
	/// </summary>
	public virtual void OnPhotonPlayerConnected()
	{
		if (HighScoresJava.PLAYERPLACE == 1 && Application.loadedLevelName != "START" && Xavier.MatchFinish == 1)
		{
			photonView.RPC("MatchWinnerStatsSend", PhotonTargets.All, "Ranked: " + HighScoresJava.WinnerRank + " | Wins: " + HighScoresJava.WinnerScore);
		}
		if (PhotonNetwork.isMasterClient && Xavier.Warmup == 0)
		{
			photonView.RPC("WarmupToZeroAndTheWinner", PhotonTargets.Others, Xavier.MatchWinner);
			Xavier.ScoreboardUpdateRate = 1f;
		}
	}

	/// <summary>
	/// Reached after each connection. With a server chosen and PLAY at 2, ranked mode joins a
	/// random room and private mode joins the named room. With PLAY at 0, this is a region probe,
	/// and the counts are stored for the region in PreConnectC.
	/// </summary>
	public virtual void OnJoinedLobby()
	{
		if (MainSettings.ServerToConnect != string.Empty && MainSettings.PLAY == 2)
		{
			if (MainSettings.GameType == "ranked")
			{
				PhotonNetwork.JoinRandomRoom();
				Xavier.IsPrivateGame = 0;
				Xavier.MinimumPlayersToStart = 2;
			}
			if (MainSettings.GameType == "private")
			{
				PhotonNetwork.JoinRoom(MainSettings.Gamename);
				Xavier.IsPrivateGame = 1;
				Xavier.IsPrivateGameName = MainSettings.Gamename;
				Xavier.MinimumPlayersToStart = 2;
			}
		}
		if (MainSettings.PLAY == 0)
		{
			if (PreConnectC == 1)
			{
				// One is taken from the count, presumably to leave out this client's own probe
				// connection.
				MainSettings.PlayerCountUS = PhotonNetwork.countOfPlayers - 1;
				MainSettings.PingUS = PhotonNetwork.GetPing();
			}
			if (PreConnectC == 2)
			{
				MainSettings.PlayerCountEU = PhotonNetwork.countOfPlayers - 1;
				MainSettings.PingEU = PhotonNetwork.GetPing();
			}
			if (PreConnectC == 3)
			{
				MainSettings.PlayerCountJP = PhotonNetwork.countOfPlayers - 1;
				MainSettings.PingJP = PhotonNetwork.GetPing();
			}
			print(PhotonNetwork.countOfPlayers.ToString());
		}
	}

	/// <summary>
	/// A failed room creation in private mode sets RoomFull and puts PlayTimer at 12.
	/// </summary>
	public virtual void OnPhotonCreateRoomFailed()
	{
		if (MainSettings.GameType == "private")
		{
			MainSettings.RoomFull = 1;
			MainSettings.PlayTimer = 12f;
		}
	}

	/// <summary>
	/// If joining the named private room fails, a room with that name is created instead, so the
	/// first player in a private game becomes its host. The room allows six players.
	/// </summary>
	public virtual void OnPhotonJoinRoomFailed()
	{
		PhotonNetwork.CreateRoom(MainSettings.Gamename, false, true, 6);
	}

	/// <summary>
	/// If no ranked room can be joined, an unnamed room for six players is created, and this client
	/// becomes its master.
	/// </summary>
	public virtual void OnPhotonRandomJoinFailed()
	{
		PhotonNetwork.CreateRoom(null, true, true, 6);
	}

	/// <summary>
	/// The master sets the room's map to its own roll and loads it. Others load whatever map the
	/// room names, and they join as spectators if the match is already past warmup.
	/// </summary>
	public virtual void OnJoinedRoom()
	{
		if (PhotonNetwork.isMasterClient)
		{
			customRoomProperties = new Hashtable();
			customRoomProperties.Add("levelName", Xavier.WhatMapToStart);
			customRoomProperties.Add("InWarmup", 1);
			PhotonNetwork.room.SetCustomProperties(customRoomProperties);
			Application.LoadLevel(Xavier.WhatMapToStart);
		}
		else
		{
			Application.LoadLevel(PhotonNetwork.room.customProperties["levelName"].ToString());
			if (PhotonNetwork.room.customProperties["InWarmup"].ToString() == "0")
			{
				Xavier.Spectate = 1;
			}
		}
		Application.LoadLevelAdditive("PlayerPrefab");
		// Every client creates its networked cube below the map and colours it. Later code finds
		// cubes by the player's ID string.
		MoveCube = PhotonNetwork.Instantiate("MoveCube", new Vector3(0f, -100f, 0f), Quaternion.identity, 0);
		MoveCube.gameObject.renderer.material.color = MyColor;
		// The network name is built as "ID,r,g,b,name", for example "3,0.5,0.2,0.9,anon". Other
		// code splits it on commas: field 0 is the ID, fields 1 to 3 are the colour, and field 4
		// is the display name.
		PhotonNetwork.playerName = PhotonNetwork.player.ID.ToString() + "," + MyColor.r + "," + MyColor.g + "," + MyColor.b + "," + Xavier.Pname;
	}

	/// <summary>
	/// Draws all on-screen text and handles start-screen keys, map-vote buttons, chat input and
	/// connecting. Most labels are drawn twice, first in colorB shifted by 2 or 3 pixels, then in
	/// colorW on top.
	/// </summary>
	public virtual void OnGUI()
	{
		Event current;
		Color tint;
		if (Application.loadedLevelName == "START")
		{
			current = Event.current;
			if (current.isKey)
			{
				print(current);
				// On the start scene the fullscreen key works only while no game name is being
				// typed, so entering a room name that contains that letter does not switch modes.
				if (current.keyCode == MainSettings.InputFullscreen && !PchatStart && MainSettings.Gamename == string.Empty)
				{
					if (!Screen.fullScreen)
					{
						if (MainSettings.CurrentRes == MainSettings.Myresolutions.Count + 1)
						{
							Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
						}
						else
						{
							Screen.SetResolution(int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0]), int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1]), true);
						}
					}
					else
					{
						Screen.SetResolution(1280, 720, false);
					}
				}
				if (current.keyCode == KeyCode.Escape && Application.loadedLevelName == "START")
				{
					Application.Quit();
					JoinText = string.Empty;
					JoinStart = 0;
				}
			}
		}
		if (Application.loadedLevelName != "START" && IngameMenu.OptionsOpen == 0 && Xavier.Spectate == 1 && Xavier.MatchFinish == 0)
		{
			GUI.skin.font = fontBig;
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("- Spectating -")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 - 1 + 2, Screen.height / 2 - 120 + 3 + 2, 500f, 100f), "- Spectating -");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 - 1, Screen.height / 2 - 120 + 3, 500f, 100f), "- Spectating -");
			GUI.skin.font = fontsmall;
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Match in progress!")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 2 - 100 + 24 + 2, 500f, 100f), "Match in progress!");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 2 - 100 + 24, 500f, 100f), "Match in progress!");
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Please wait until the match ends, you will join the next match!")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 2 - 100 + 44 + 2, 500f, 100f), "Please wait until the match ends, you will join the next match!");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 2 - 100 + 44, 500f, 100f), "Please wait until the match ends, you will join the next match!");
			// The remaining-kills count is worked out from a fixed 30 minus the best score.
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(30 - Scoreboard.BestPlayerScore + " Kills remaining!")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 2 - 100 + 64 + 2, 500f, 100f), 30 - Scoreboard.BestPlayerScore + " Kills remaining!");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 2 - 100 + 64, 500f, 100f), 30 - Scoreboard.BestPlayerScore + " Kills remaining!");
		}
		// While the options menu is open, a Disconnect button appears. Pressing it triggers
		// OnDisconnectedFromPhoton, which returns to START.
		if (Application.loadedLevelName != "START" && IngameMenu.OptionsOpen == 1)
		{
			GUI.skin.font = fontBig;
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("- Disconnect -")).x;
			GUI.color = colorW;
			if (GUI.Button(new Rect(Screen.width / 2 - 260 - NameWidth / 2, Screen.height / 2 - 10, 250f, 50f), string.Empty, DisconnectButton))
			{
				PhotonNetwork.Disconnect();
			}
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - 260 - NameWidth / 2 - 1 + 2, Screen.height / 2 - 10 + 3 + 2, 500f, 100f), "- Disconnect -");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - 260 - NameWidth / 2 - 1, Screen.height / 2 - 10 + 3, 500f, 100f), "- Disconnect -");
			if (Xavier.IsPrivateGame == 0 && Xavier.Warmup == 0 && Xavier.MatchFinish == 0 && Xavier.Spectate != 1)
			{
				GUI.skin.font = fontsmall;
			}
		}
		if (Xavier.IsPrivateGame == 1 && Application.loadedLevelName != "START")
		{
			GUI.skin.font = fontsmall;
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Private Game! - Gamename: " + Xavier.IsPrivateGameName)).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, 12f, 500f, 100f), "Private Game! - Gamename: " + Xavier.IsPrivateGameName);
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, 10f, 500f, 100f), "Private Game! - Gamename: " + Xavier.IsPrivateGameName);
		}
		if (Xavier.ShowFinalScores == 1)
		{
			GUI.skin.font = font;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 203 + 2, Screen.height * 0.5f - 83f - 210 + 2 + 30, 500f, 100f), "- Map Voting -");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 203, Screen.height * 0.5f - 83f - 210 + 30, 500f, 100f), "- Map Voting -");
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 208 + 2, Screen.height * 0.5f - 83f + 350 + 2 - 30, 500f, 100f), "Match starts in");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 208, Screen.height * 0.5f - 83f + 350 - 30, 500f, 100f), "Match starts in");
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 180 + 2, Screen.height * 0.5f - 83f + 375 + 2 - 30, 500f, 100f), Xavier.MapVoteCounter + " seconds");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 180, Screen.height * 0.5f - 83f + 375 - 30, 500f, 100f), Xavier.MapVoteCounter + " seconds");
			GUI.color = colorW;
			tint = GUI.backgroundColor;
			tint.a = 1f;
			GUI.backgroundColor = tint;
			// Clicking the map the player already voted for does nothing. Any other map sends the
			// new vote together with the previous one, so the master can move this player's single
			// vote.
			if (GUI.Button(new Rect(Screen.width - 250, Screen.height * 0.5f - 83f - 154f, 243f, 172f), string.Empty, Room1Button) && Xavier.TempVoteFor != 1)
			{
				if (Xavier.TempVoteFor == 1)
				{
					TempVoteBack = "Room1";
				}
				if (Xavier.TempVoteFor == 2)
				{
					TempVoteBack = "Ubahn";
				}
				if (Xavier.TempVoteFor == 3)
				{
					TempVoteBack = "Cyro";
				}
				Xavier.TempVoteFor = 1;
				// Moving from Ubahn to Room sends ("Room1", "Ubahn"), so Room goes up by one and
				// Ubahn down by one on the master.
				photonView.RPC("MyMapVote", PhotonTargets.MasterClient, "Room1", TempVoteBack);
			}
			if (GUI.Button(new Rect(Screen.width - 250, Screen.height * 0.5f - 83f - 0f, 243f, 172f), string.Empty, UbahnButton) && Xavier.TempVoteFor != 2)
			{
				if (Xavier.TempVoteFor == 1)
				{
					TempVoteBack = "Room1";
				}
				if (Xavier.TempVoteFor == 2)
				{
					TempVoteBack = "Ubahn";
				}
				if (Xavier.TempVoteFor == 3)
				{
					TempVoteBack = "Cyro";
				}
				Xavier.TempVoteFor = 2;
				photonView.RPC("MyMapVote", PhotonTargets.MasterClient, "Ubahn", TempVoteBack);
			}
			if (GUI.Button(new Rect(Screen.width - 250, Screen.height * 0.5f - 83f + 154f, 243f, 172f), string.Empty, CyroButton) && Xavier.TempVoteFor != 3)
			{
				if (Xavier.TempVoteFor == 1)
				{
					TempVoteBack = "Room1";
				}
				if (Xavier.TempVoteFor == 2)
				{
					TempVoteBack = "Ubahn";
				}
				if (Xavier.TempVoteFor == 3)
				{
					TempVoteBack = "Cyro";
				}
				Xavier.TempVoteFor = 3;
				photonView.RPC("MyMapVote", PhotonTargets.MasterClient, "Cyro", TempVoteBack);
			}
			GUI.skin.font = fontBig;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 250 + 190 + 3, Screen.height * 0.5f - 83f - 154f + 10 + 3, 500f, 100f), Xavier.VoteRoom1.ToString());
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 250 + 190, Screen.height * 0.5f - 83f - 154f + 10, 500f, 100f), Xavier.VoteRoom1.ToString());
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 250 + 190 + 3, Screen.height * 0.5f - 83f + 10 + 3, 500f, 100f), Xavier.VoteUbahn.ToString());
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 250 + 190, Screen.height * 0.5f - 83f + 10, 500f, 100f), Xavier.VoteUbahn.ToString());
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 250 + 190 + 3, Screen.height * 0.5f - 83f + 154f + 10 + 3, 500f, 100f), Xavier.VoteCyro.ToString());
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 250 + 190, Screen.height * 0.5f - 83f + 154f + 10, 500f, 100f), Xavier.VoteCyro.ToString());
		}
		if (Xavier.ShowFinalScores == 1)
		{
			GUI.skin.font = fontBig;
			if (MatchWinnerStats != string.Empty)
			{
				NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MatchWinnerStats)).x;
				GUI.color = colorB;
				GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 3, Screen.height / 7 + 110 - 35 + 3, 900f, 100f), MatchWinnerStats);
				GUI.color = colorW;
				GUI.color = new Color(1f, 1f, 1f, 1f);
				GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 7 + 110 - 35, 900f, 100f), MatchWinnerStats);
			}
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - 175 + 3, Screen.height / 7 + 111 + 3, 500f, 100f), "has won the match!");
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width / 2 - 175, Screen.height / 7 + 111, 500f, 100f), "has won the match!");
		}
		if (Xavier.Warmup == 0 && !(MatchHasBegunAlpha <= 0f) && Xavier.MatchFinish == 0)
		{
			GUI.skin.font = fontBig;
			GUI.color = colorB;
			tint = GUI.color;
			tint.a = MatchHasBegunAlpha;
			GUI.color = tint;
			GUI.Label(new Rect(Screen.width / 2 - 251 + 3, Screen.height / 11 + 3, 500f, 100f), "- The match has started! -");
			GUI.color = colorW;
			tint = GUI.color;
			tint.a = MatchHasBegunAlpha;
			GUI.color = tint;
			GUI.Label(new Rect(Screen.width / 2 - 251, Screen.height / 11, 500f, 100f), "- The match has started! -");
			tint = GUI.color;
			tint.a = 1f;
			GUI.color = tint;
		}
		if (Xavier.MatchFinish == 1 && LateJoined != 1)
		{
			GUI.skin.font = fontVeryBig;
			GUI.color = colorB;
			tint = GUI.color;
			tint.a = MatchFinishShowTimer;
			GUI.color = tint;
			GUI.Label(new Rect(Screen.width / 2 - 205 + 3, Screen.height / 8 + 3, 500f, 100f), "- Finish! -");
			GUI.color = colorW;
			tint = GUI.color;
			tint.a = MatchFinishShowTimer;
			GUI.color = tint;
			GUI.Label(new Rect(Screen.width / 2 - 205, Screen.height / 8, 500f, 100f), "- Finish! -");
			tint = GUI.color;
			tint.a = 1f;
			GUI.color = tint;
		}
		GUI.skin.font = font;
		GUI.color = colorW;
		tint = GUI.backgroundColor;
		tint.a = 1f;
		GUI.backgroundColor = tint;
		// The warmup notice reads "Waiting for 1 more player to join." when the minimum is 2 and
		// one player is in the room.
		if (Application.loadedLevelName != "START" && PhotonNetwork.room.playerCount < Xavier.MinimumPlayersToStart && Xavier.Warmup != 0)
		{
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("- Warmup -")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 11 + 2, 500f, 40f), "- Warmup -");
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Waiting for " + (Xavier.MinimumPlayersToStart - PhotonNetwork.room.playerCount) + " more player to join.")).x;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 11 + 20 + 2, 500f, 40f), "Waiting for " + (Xavier.MinimumPlayersToStart - PhotonNetwork.room.playerCount) + " more player to join.");
			GUI.color = colorW;
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("- Warmup -")).x;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 11, 500f, 40f), "- Warmup -");
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Waiting for " + (Xavier.MinimumPlayersToStart - PhotonNetwork.room.playerCount) + " more player to join.")).x;
			GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 11 + 20, 500f, 40f), "Waiting for " + (Xavier.MinimumPlayersToStart - PhotonNetwork.room.playerCount) + " more player to join.");
		}
		NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(KillText)).x;
		GUI.color = colorB;
		tint = GUI.color;
		tint.a = KillTextAlpha;
		GUI.color = tint;
		GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 4 + 2, 500f, 40f), KillText);
		GUI.color = colorW;
		tint = GUI.color;
		tint.a = KillTextAlpha;
		GUI.color = tint;
		GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 4, 500f, 40f), KillText);
		tint = GUI.color;
		tint.a = 1f;
		GUI.color = tint;
		// JoinText is blanked here as well as in FixedUpdate while JoinStart is 90 or less, so no
		// stale join text draws before the count passes 90.
		if (JoinStart <= 90)
		{
			JoinText = string.Empty;
		}
		NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(JoinText)).x;
		GUI.color = colorB;
		tint = GUI.color;
		tint.a = JoinTextAlpha;
		GUI.color = tint;
		GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2 + 2, Screen.height / 4.5f + 2f, 500f, 40f), JoinText);
		GUI.color = colorW;
		tint = GUI.color;
		tint.a = JoinTextAlpha;
		GUI.color = tint;
		GUI.Label(new Rect(Screen.width / 2 - NameWidth / 2, Screen.height / 4.5f, 500f, 40f), JoinText);
		tint = GUI.color;
		tint.a = 1f;
		GUI.color = tint;
		GUI.skin.font = fontAnnouncer;
		NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(AnnouncerText)).x;
		GUI.color = new Color(1f, 0f, 0f, 1f);
		tint = GUI.color;
		tint.a = AnnouncerTextAlpha;
		GUI.color = tint;
		// The 512x128 multi-kill image is centred horizontally and scaled around its middle by
		// AnnouncerScale. The red tint's alpha is AnnouncerTextAlpha.
		GUI.DrawTexture(new Rect(Screen.width / 2f - 512f * AnnouncerScale / 2f, Screen.height / 3.4f + 20f - 128f * AnnouncerScale / 2f, 512f * AnnouncerScale, 128f * AnnouncerScale), kill_img, ScaleMode.StretchToFill, true);
		tint = GUI.color;
		tint.a = 1f;
		GUI.color = tint;
		GUI.skin.font = font;
		if (Application.loadedLevelName != "START")
		{
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 160 + 2, 12f, 500f, 40f), "Ping:" + PhotonNetwork.GetPing() + " | " + "Fps:" + FPS1.Fps);
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 160, 10f, 500f, 40f), "Ping:" + PhotonNetwork.GetPing() + " | " + "Fps:" + FPS1.Fps);
			GUI.skin.font = fontsmall;
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Press [" + MainSettings.InputIngameMenu + "] to open")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 90 - NameWidth / 2 + 2, 37f, 500f, 40f), "Press [" + MainSettings.InputIngameMenu + "] to open");
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("the ingame menu.")).x;
			GUI.color = colorB;
			GUI.Label(new Rect(Screen.width - 90 - NameWidth / 2 + 2, 52f, 500f, 40f), "the ingame menu.");
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Press [" + MainSettings.InputIngameMenu + "] to open")).x;
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 90 - NameWidth / 2, 35f, 500f, 40f), "Press [" + MainSettings.InputIngameMenu + "] to open");
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("the ingame menu.")).x;
			GUI.color = colorW;
			GUI.Label(new Rect(Screen.width - 90 - NameWidth / 2, 50f, 500f, 40f), "the ingame menu.");
		}
		// The start screen sets PLAY to 1 when the player picks play. That happens once, because
		// PLAY becomes 2 at once. The connection to the chosen region then leads to OnJoinedLobby,
		// which joins a room.
		if (Application.loadedLevelName == "START" && MainSettings.PLAY == 1)
		{
			MainSettings.PLAY = 2;
			Disc = 0;
			// This is the only place photonView is assigned. Every RPC sent from this class
			// depends on it.
			photonView = (PhotonView)GetComponent("PhotonView");
			if (MainSettings.ServerToConnect == "US")
			{
				PhotonNetwork.Connect("app-us.exitgamescloud.com", 5055, "YOUR_PHOTON_APP_ID", "1.4");
			}
			if (MainSettings.ServerToConnect == "EU")
			{
				PhotonNetwork.Connect("app-eu.exitgamescloud.com", 5055, "YOUR_PHOTON_APP_ID", "1.4");
			}
			if (MainSettings.ServerToConnect == "JP")
			{
				PhotonNetwork.Connect("app-asia.exitgamescloud.com", 5055, "YOUR_PHOTON_APP_ID", "1.4");
			}
		}
		if (Application.loadedLevelName != "START")
		{
			if (PchatStart)
			{
				tint = GUI.backgroundColor;
				tint.a = 0f;
				GUI.backgroundColor = tint;
				// Return or any mouse click closes chat and sends the text. Escape closes it
				// without sending. Because every other event resets PchatDontsend, only the Escape
				// pass skips the send.
				if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return || Event.current.type == EventType.MouseDown)
				{
					PchatStart = false;
				}
				if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape)
				{
					PchatDontsend = 1;
					PchatStart = false;
				}
				else
				{
					PchatDontsend = 0;
				}
				if (PchatStart)
				{
					GUI.SetNextControlName("MyTextField");
				}
				GUI.color = colorB;
				GUI.Label(new Rect(12f, Screen.height - 67, Screen.width - 30, 30f), "__________");
				GUI.Label(new Rect(12f, Screen.height - 40, Screen.width - 30, 30f), "Say:");
				GUI.Label(new Rect(55f, Screen.height - 40, Screen.width - 30, 30f), Pchat);
				GUI.color = colorW;
				GUI.Label(new Rect(10f, Screen.height - 69, Screen.width - 30, 30f), "__________");
				GUI.Label(new Rect(10f, Screen.height - 42, Screen.width - 30, 30f), "Say:");
				Pchat = GUI.TextField(new Rect(50f, Screen.height - 42, Screen.width - 30, 30f), Pchat);
				if (PchatDeleteFirstChar < 10)
				{
					Pchat = string.Empty;
					PchatDeleteFirstChar++;
				}
				if (PchatStart)
				{
					GUI.FocusControl("MyTextField");
				}
				// The send happens on the same OnGUI pass that closed chat, and later passes skip
				// this block, so each close sends at most once.
				if (!PchatStart)
				{
					GUI.UnfocusWindow();
					if (PchatDontsend == 0)
					{
						photonView.RPC("SendChat", PhotonTargets.All, Xavier.Pname + ": " + Pchat);
					}
				}
			}
			GUI.color = colorB;
			GUI.Label(new Rect(12f, Screen.height - 80, Screen.width - 30, 30f), PchatM1);
			GUI.Label(new Rect(12f, Screen.height - 80 - 20, Screen.width - 30, 30f), PchatM2);
			GUI.Label(new Rect(12f, Screen.height - 80 - 40, Screen.width - 30, 30f), PchatM3);
			GUI.Label(new Rect(12f, Screen.height - 80 - 60, Screen.width - 30, 30f), PchatM4);
			GUI.Label(new Rect(12f, Screen.height - 80 - 80, Screen.width - 30, 30f), PchatM5);
			GUI.Label(new Rect(12f, Screen.height - 80 - 100, Screen.width - 30, 30f), PchatM6);
			GUI.color = colorW;
			GUI.Label(new Rect(10f, Screen.height - 82, Screen.width - 30, 30f), PchatM1);
			GUI.Label(new Rect(10f, Screen.height - 82 - 20, Screen.width - 30, 30f), PchatM2);
			GUI.Label(new Rect(10f, Screen.height - 82 - 40, Screen.width - 30, 30f), PchatM3);
			GUI.Label(new Rect(10f, Screen.height - 82 - 60, Screen.width - 30, 30f), PchatM4);
			GUI.Label(new Rect(10f, Screen.height - 82 - 80, Screen.width - 30, 30f), PchatM5);
			GUI.Label(new Rect(10f, Screen.height - 82 - 100, Screen.width - 30, 30f), PchatM6);
		}
		tint = GUI.backgroundColor;
		tint.a = 0f;
		GUI.backgroundColor = tint;
		// An invisible button covers the whole screen. Any click clears KlickAfterFullscreen, so
		// the cursor locks again after leaving fullscreen mode.
		if (GUI.Button(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty))
		{
			KlickAfterFullscreen = 0;
		}
	}

	/// <summary>
	/// Sent by the master about once per second and at the finish. It overwrites all six slots on
	/// the other clients, so their win checks and warmup checks run on the master's numbers.
	/// </summary>
	[RPC]
	public virtual void UpdateStatsOnAllOtherPlayers(string P1name, int P1Kills, int P1Deaths, string P2name, int P2Kills, int P2Deaths, string P3name, int P3Kills, int P3Deaths, string P4name, int P4Kills, int P4Deaths, string P5name, int P5Kills, int P5Deaths, string P6name, int P6Kills, int P6Deaths)
	{
		Xavier.Player1Name = P1name;
		Xavier.Player1Kills = P1Kills;
		Xavier.Player1Deaths = P1Deaths;
		Xavier.Player2Name = P2name;
		Xavier.Player2Kills = P2Kills;
		Xavier.Player2Deaths = P2Deaths;
		Xavier.Player3Name = P3name;
		Xavier.Player3Kills = P3Kills;
		Xavier.Player3Deaths = P3Deaths;
		Xavier.Player4Name = P4name;
		Xavier.Player4Kills = P4Kills;
		Xavier.Player4Deaths = P4Deaths;
		Xavier.Player5Name = P5name;
		Xavier.Player5Kills = P5Kills;
		Xavier.Player5Deaths = P5Deaths;
		Xavier.Player6Name = P6name;
		Xavier.Player6Kills = P6Kills;
		Xavier.Player6Deaths = P6Deaths;
	}

	/// <summary>
	/// Keeps the last six chat lines. The oldest drops off when a new one arrives.
	/// </summary>
	[RPC]
	public virtual void SendChat(string Ptext)
	{
		PchatM6 = PchatM5;
		PchatM5 = PchatM4;
		PchatM4 = PchatM3;
		PchatM3 = PchatM2;
		PchatM2 = PchatM1;
		PchatM1 = Ptext;
	}

	/// <summary>
	/// Only the master acts, and only when both the shooter's and the target's cubes are alive, so
	/// a shot at an already dead cube or from a dead shooter is ignored. Every client then gets the
	/// death, while kills count only between warmup and the finish.
	/// </summary>
	[RPC]
	public virtual void SendKill(string PlayerNumber, string HitNumber)
	{
		if (PhotonNetwork.isMasterClient)
		{
			MoveCubeScript = (MoveCube)GameObject.Find(PlayerNumber).GetComponent("MoveCube");
			if (MoveCubeScript.IsDeath == 0)
			{
				HitMoveCubeScript = (MoveCube)GameObject.Find(HitNumber).GetComponent("MoveCube");
				if (HitMoveCubeScript.IsDeath == 0)
				{
					photonView.RPC("SendDeath", PhotonTargets.All, HitNumber, PlayerNumber);
					if (Xavier.Warmup == 0 && Xavier.MatchFinish == 0)
					{
						// A kill is credited to the slot whose name starts with the shooter's ID.
						// For example, slot "4,0.1,0.2,0.3,anon" matches shooter "4".
						if (PlayerNumber == Xavier.Player1Name.Split(","[0])[0])
						{
							Xavier.Player1Kills++;
						}
						if (PlayerNumber == Xavier.Player2Name.Split(","[0])[0])
						{
							Xavier.Player2Kills++;
						}
						if (PlayerNumber == Xavier.Player3Name.Split(","[0])[0])
						{
							Xavier.Player3Kills++;
						}
						if (PlayerNumber == Xavier.Player4Name.Split(","[0])[0])
						{
							Xavier.Player4Kills++;
						}
						if (PlayerNumber == Xavier.Player5Name.Split(","[0])[0])
						{
							Xavier.Player5Kills++;
						}
						if (PlayerNumber == Xavier.Player6Name.Split(","[0])[0])
						{
							Xavier.Player6Kills++;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// On every client, this marks the victim's cube dead and records the killer. The killer sees
	/// "You killed" with the victim's display name and extends its kill chain, and the victim sees
	/// who killed them.
	/// </summary>
	[RPC]
	public virtual void SendDeath(string PlayerNumber, string KilledBy)
	{
		MoveCubeScript = (MoveCube)GameObject.Find(PlayerNumber).GetComponent("MoveCube");
		MoveCubeScript.KilledBy = KilledBy;
		MoveCubeScript.IsDeath = 1;
		if (PhotonNetwork.player.ID.ToString() == KilledBy)
		{
			KillText = "- You killed " + MoveCubeScript.owner.Split(","[0])[4] + " -";
			KillTextAlpha = 1.5f;
			LocalKills++;
			Xavier.KillCount++;
			Xavier.AnnouncerCounter = 3f;
		}
		if (PhotonNetwork.player.ID.ToString() == PlayerNumber)
		{
			MoveCubeScript = (MoveCube)GameObject.Find(KilledBy).GetComponent("MoveCube");
			KillText = "- " + MoveCubeScript.owner.Split(","[0])[4] + " killed you -";
			KillTextAlpha = 1.5f;
		}
	}

	/// <summary>
	/// Places the named player's cube at the sent position and sets its state to 3. This is sent
	/// after the sender's camera reports that state.
	/// </summary>
	[RPC]
	public virtual void SendLife(string PlayerNumber, float PosX, float PosY, float PosZ)
	{
		MoveCubeScript = (MoveCube)GameObject.Find(PlayerNumber).GetComponent("MoveCube");
		MoveCubeScript.EnewPosX = PosX;
		MoveCubeScript.EnewPosY = PosY;
		MoveCubeScript.EnewPosZ = PosZ;
		MoveCubeScript.IsDeath = 3;
	}

	/// <summary>
	/// Sets a slot's kills when the full name matches, not just the ID part. Several slots with the
	/// same name all get the value.
	/// </summary>
	[RPC]
	public virtual void SendLocalKills(string PlayerName, int Kills)
	{
		if (PlayerName == Xavier.Player1Name)
		{
			Xavier.Player1Kills = Kills;
		}
		if (PlayerName == Xavier.Player2Name)
		{
			Xavier.Player2Kills = Kills;
		}
		if (PlayerName == Xavier.Player3Name)
		{
			Xavier.Player3Kills = Kills;
		}
		if (PlayerName == Xavier.Player4Name)
		{
			Xavier.Player4Kills = Kills;
		}
		if (PlayerName == Xavier.Player5Name)
		{
			Xavier.Player5Kills = Kills;
		}
		if (PlayerName == Xavier.Player6Name)
		{
			Xavier.Player6Kills = Kills;
		}
	}

	/// <summary>
	/// Ends warmup on each client and marks every listed cube dead with the killer "noner". A cube
	/// that is already dead keeps its death state, but its killer is still overwritten.
	/// </summary>
	[RPC]
	public virtual void WarmupDeath(string P1, string P2, string P3, string P4, string P5, string P6)
	{
		Xavier.Warmup = 0;
		if (P1 != "none")
		{
			MoveCubeScript = (MoveCube)GameObject.Find(P1).GetComponent("MoveCube");
			MoveCubeScript.KilledBy = "noner";
			if (MoveCubeScript.IsDeath == 0)
			{
				MoveCubeScript.IsDeath = 1;
			}
		}
		if (P2 != "none")
		{
			MoveCubeScript = (MoveCube)GameObject.Find(P2).GetComponent("MoveCube");
			MoveCubeScript.KilledBy = "noner";
			if (MoveCubeScript.IsDeath == 0)
			{
				MoveCubeScript.IsDeath = 1;
			}
		}
		if (P3 != "none")
		{
			MoveCubeScript = (MoveCube)GameObject.Find(P3).GetComponent("MoveCube");
			MoveCubeScript.KilledBy = "noner";
			if (MoveCubeScript.IsDeath == 0)
			{
				MoveCubeScript.IsDeath = 1;
			}
		}
		if (P4 != "none")
		{
			MoveCubeScript = (MoveCube)GameObject.Find(P4).GetComponent("MoveCube");
			MoveCubeScript.KilledBy = "noner";
			if (MoveCubeScript.IsDeath == 0)
			{
				MoveCubeScript.IsDeath = 1;
			}
		}
		if (P5 != "none")
		{
			MoveCubeScript = (MoveCube)GameObject.Find(P5).GetComponent("MoveCube");
			MoveCubeScript.KilledBy = "noner";
			if (MoveCubeScript.IsDeath == 0)
			{
				MoveCubeScript.IsDeath = 1;
			}
		}
		if (P6 != "none")
		{
			MoveCubeScript = (MoveCube)GameObject.Find(P6).GetComponent("MoveCube");
			MoveCubeScript.KilledBy = "noner";
			if (MoveCubeScript.IsDeath == 0)
			{
				MoveCubeScript.IsDeath = 1;
			}
		}
	}

	/// <summary>
	/// A winner of "none" only ends warmup, which is how the master brings newcomers out of warmup
	/// mid-match. A real name finishes the match, and if it arrives while LateJoined is 0, this
	/// client goes straight to the final scores without the "Finish!" banner.
	/// </summary>
	[RPC]
	public virtual void WarmupToZeroAndTheWinner(string winner)
	{
		Xavier.MatchWinner = winner;
		if (Xavier.MatchWinner != "none")
		{
			Xavier.MatchFinish = 1;
			if (LateJoined == 0)
			{
				Xavier.MatchFinishShow = 1;
				LateJoined = 1;
			}
		}
		Xavier.Warmup = 0;
	}

	/// <summary>
	/// Copies the master's countdown and tallies. When the countdown reaches 0, Update on this
	/// client calls LOADLEVEL.
	/// </summary>
	[RPC]
	public virtual void MapVoteCounterFunc(int time, int VoteRoom1F, int VoteUbahnF, int VoteCyroF)
	{
		Xavier.MapVoteCounter = time;
		Xavier.VoteRoom1 = VoteRoom1F;
		Xavier.VoteUbahn = VoteUbahnF;
		Xavier.VoteCyro = VoteCyroF;
	}

	/// <summary>
	/// Runs on the master. It adds the new vote and takes back the previous one; an unknown map
	/// name changes nothing, so a first vote only adds.
	/// </summary>
	[RPC]
	public virtual void MyMapVote(string vote, string voteBack)
	{
		print(voteBack);
		if (vote == "Room1")
		{
			Xavier.VoteRoom1++;
		}
		if (vote == "Ubahn")
		{
			Xavier.VoteUbahn++;
		}
		if (vote == "Cyro")
		{
			Xavier.VoteCyro++;
		}
		if (voteBack == "Room1")
		{
			Xavier.VoteRoom1--;
		}
		if (voteBack == "Ubahn")
		{
			Xavier.VoteUbahn--;
		}
		if (voteBack == "Cyro")
		{
			Xavier.VoteCyro--;
		}
	}

	[RPC]
	public virtual void MatchWinnerStatsSend(string stat)
	{
		MatchWinnerStats = stat;
	}

	/// <summary>
	/// Each client finds its own entry by matching its ID to field 0 of each name, then takes its
	/// place and its display name from field 4. In public games a non-spectator then asks for its
	/// high score to be updated; private games skip this.
	/// </summary>
	[RPC]
	public virtual void Points(string P1name, int P1Pos, string P2name, int P2Pos, string P3name, int P3Pos, string P4name, int P4Pos, string P5name, int P5Pos, string P6name, int P6Pos)
	{
		print(P1name + "   " + P1Pos);
		print(P2name + "   " + P2Pos);
		print(P3name + "   " + P3Pos);
		print(P4name + "   " + P4Pos);
		print(P5name + "   " + P5Pos);
		print(P6name + "   " + P6Pos);
		if (Xavier.IsPrivateGame == 0)
		{
			string myName = string.Empty;
			if (PhotonNetwork.player.ID.ToString() == P1name.Split(","[0])[0])
			{
				myName = P1name.Split(","[0])[4];
				HighScoresJava.PLAYERPLACE = P1Pos;
			}
			if (PhotonNetwork.player.ID.ToString() == P2name.Split(","[0])[0])
			{
				myName = P2name.Split(","[0])[4];
				HighScoresJava.PLAYERPLACE = P2Pos;
			}
			if (PhotonNetwork.player.ID.ToString() == P3name.Split(","[0])[0])
			{
				myName = P3name.Split(","[0])[4];
				HighScoresJava.PLAYERPLACE = P3Pos;
			}
			if (PhotonNetwork.player.ID.ToString() == P4name.Split(","[0])[0])
			{
				myName = P4name.Split(","[0])[4];
				HighScoresJava.PLAYERPLACE = P4Pos;
			}
			if (PhotonNetwork.player.ID.ToString() == P5name.Split(","[0])[0])
			{
				myName = P5name.Split(","[0])[4];
				HighScoresJava.PLAYERPLACE = P5Pos;
			}
			if (PhotonNetwork.player.ID.ToString() == P6name.Split(","[0])[0])
			{
				myName = P6name.Split(","[0])[4];
				HighScoresJava.PLAYERPLACE = P6Pos;
			}
			if (Xavier.Spectate != 1)
			{
				HighScoresJava.PLAYERTOUPDATE = myName;
				HighScoresJava.UPDATESCORES = 1;
			}
		}
	}

	/// <summary>
	/// Opens a connection to the region for "US", "EU" or "JP". Any other code makes no connection.
	/// </summary>
	public virtual void PreConnect(string serv)
	{
		if (serv == "US")
		{
			PhotonNetwork.Connect("app-us.exitgamescloud.com", 5055, "YOUR_PHOTON_APP_ID", "1.4");
		}
		if (serv == "EU")
		{
			PhotonNetwork.Connect("app-eu.exitgamescloud.com", 5055, "YOUR_PHOTON_APP_ID", "1.4");
		}
		if (serv == "JP")
		{
			PhotonNetwork.Connect("app-asia.exitgamescloud.com", 5055, "YOUR_PHOTON_APP_ID", "1.4");
		}
	}

	/// <summary>
	/// Loads the room's current map and resets every per-match field, including all six slots to
	/// "none", so the scoreboard rebuilds as players report in. It then adds the player prefab
	/// scene and creates a fresh networked cube, just as OnJoinedRoom does.
	/// </summary>
	public virtual void LOADLEVEL()
	{
		LevelLoading = 1;
		print("AAA");
		Application.LoadLevel(PhotonNetwork.room.customProperties["levelName"].ToString());
		KillTextAlpha = 1f;
		KillText = string.Empty;
		MatchHasBegunAlpha = 4f;
		JoinTextAlpha = 1f;
		JoinText = string.Empty;
		JoinStart = 0;
		PlayerJoined = 0;
		WinnerStatsSend = 0;
		Xavier.ScoreboardUpdateRate = 0f;
		LocalKills = 0;
		Xavier.Warmup = 1;
		Xavier.MatchFinish = 0;
		Xavier.MatchWinner = "none";
		LateJoined = 0;
		MatchFinishShowTimer = 5f;
		Xavier.MatchFinishShow = 0;
		Xavier.ShowFinalScores = 0;
		Xavier.SpectatorCount = 0;
		Xavier.Spectate = 0;
		Xavier.MapVoteCounter = 25;
		Xavier.MapVoteCounterHelper = 0f;
		Xavier.TempVoteFor = 0;
		Xavier.VoteRoom1 = 0;
		Xavier.VoteUbahn = 0;
		Xavier.VoteCyro = 0;
		TempVoteBack = "no";
		Xavier.Warmup = 1;
		Xavier.MatchFinish = 0;
		Xavier.MatchFinishShow = 0;
		JoinTextAlpha = 1f;
		JoinText = string.Empty;
		JoinStart = 0;
		Xavier.MatchWinner = "none";
		Xavier.Player1Name = "none";
		Xavier.Player2Name = "none";
		Xavier.Player3Name = "none";
		Xavier.Player4Name = "none";
		Xavier.Player5Name = "none";
		Xavier.Player6Name = "none";
		Application.LoadLevelAdditive("PlayerPrefab");
		MoveCube = PhotonNetwork.Instantiate("MoveCube", new Vector3(0f, -100f, 0f), Quaternion.identity, 0);
		MoveCube.gameObject.renderer.material.color = MyColor;
	}
}
