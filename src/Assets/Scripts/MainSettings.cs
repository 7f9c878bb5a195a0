/*
 * Draws and runs the main menu with Unity's immediate-mode GUI. It covers server choice with ping
 * and player counts, ranked or private game type with a game name, and beam and enemy colors. It
 * also shows a ranking panel and an options panel for key bindings, mouse speed, volume, FOV,
 * resolution and mouse Y inversion. Most choices are kept in public static fields so other scripts
 * can read them after the menu is gone. Update advances the timers, the pulsing text and the panel
 * fades, and OnGUI draws everything and writes the controls' values back into those statics. OnGUI
 * also records the last key event in GetInput, which the ChangeInput coroutine polls to rebind a
 * key, while PingServers measures the three servers one after another.
 */
using UnityEngine;
using System.Collections;
		
[System.Serializable]
public class MainSettings : MonoBehaviour {

public Font font;
public Font fontSmall;
public Font fontBignotSo;
public Font fontBignotSo2;
public Font fontBigPLAY;
public Font fontBig;
public Font fontVeryBig;
public Color colorB;
public Color colorW;
public Texture PlayBG;
public Texture Highlight;
public Texture EnemyModelColorChar;
public Texture GuiSTrahlBG;
public Texture GuiSTrahltop;
public Texture Settings_RankingBG;
public Texture PfeilLinks;
public Texture PfeilRechts;
public Texture Unterstrich;

/// <summary>
/// Holds "EU", "US", "JP" or empty; while it is empty the PLAY button does not set PLAY.
/// </summary>
public static string ServerToConnect=string.Empty;
/// <summary>
/// Either "ranked" or "private"; the game-type buttons switch it only while PLAY is 0.
/// </summary>
public static string GameType="ranked";
/// <summary>
/// Filled by the text field in OnGUI, which accepts only lowercase letters and digits and at most
/// 10 characters; it is cleared on every GUI pass while GameType is "ranked".
/// </summary>
public static string Gamename=string.Empty;
/// <summary>
/// Stays empty until Update first runs on a screen narrower than 1100 pixels, after which it is
/// "Ranking" or "Options".
/// </summary>
private string Untermenue=string.Empty;

/// <summary>
/// Round-trip times taken from Unity's Ping.time; 999 marks a failed, timed-out or unknown ping,
/// and 0 means not measured since the last refresh.
/// </summary>
public static int PingEU;
public static int PingUS;
public static int PingJP;
/// <summary>
/// Reset to 0 on every frame that PingServers waits, and otherwise raised by Update until it
/// reaches 2.5.
/// </summary>
private float pinging = 3.0f;
/// <summary>
/// A request flag: when it is 1, the next Update, or the end of PingServers, picks the lowest-ping
/// server and sets it back to 0.
/// </summary>
public static int StartLowestPingServer;

/// <summary>
/// 0 while idle; any other value means a connection attempt is shown and PlayTimer is running.
/// </summary>
public static int PLAY;

public GUIStyle WhatPlayButton;
public GUIStyle InputButton1;
public GUIStyle InputButtonSpace;
public GUIStyle InputButtonResL;
public GUIStyle InputButtonResR;
public GUIStyle RefreshButton;
public GUISkin GamenameInputButton2;
public Texture rat;

/// <summary>
/// Offset subtracted from nearly every x coordinate in OnGUI, so the whole menu slides sideways; it
/// is copied from DummyToMove's x position on each GUI pass.
/// </summary>
private float XUmschalt;
private float XPutAwaYLeft;
private float XPutAwaYRight;
/// <summary>
/// Opacity, from 0 to 1, of the ranking panel (left) and the options panel (right); OnGUI writes
/// them into GUI.color.a before drawing each panel.
/// </summary>
private float XAlphaLeft;
private float XAlphaRight;

/// <summary>
/// Used as the gray level of the pulsing "Connecting..." and "Please Wait!" text; Update swings it
/// roughly between 0.5 and 1.
/// </summary>
private float ConnectingTimer = 0.5f;
/// <summary>
/// Direction and rate of that swing: +2 or -2 units per second once the first bound is reached,
/// starting at +1.
/// </summary>
private float ConnectingTimerHelper = 1f;

/// <summary>
/// Scratch value for a measured label width; labels are centered by subtracting half of it from
/// their x.
/// </summary>
private int NameWidth;


/// <summary>
/// Set by a slider from 0 to 8 and rounded to tenths.
/// </summary>
public static float InputMousespeed=1.5f;
/// <summary>
/// Set by a slider from 0 to 2 and rounded to hundredths.
/// </summary>
public static float InputAudioVolume=1.0f;
/// <summary>
/// Stored in tens of degrees: the slider keeps it between 6 and 16, and the label shows FOV*10, so
/// the default 11 reads "FOV:110".
/// </summary>
public static int FOV=11;


private Vector2 scrollPosition ;

//INPUTSETTINGS
public static KeyCode InputForward;
public static KeyCode InputBackward;
public static KeyCode InputLeft;
public static KeyCode InputRight;
public static KeyCode InputJump;
public static KeyCode InputIngameMenu;
public static KeyCode InputFullscreen;
public static KeyCode InputChat;
//INPUT=0-play 1-wait key
private int INPUT;
/// <summary>
/// Last key code seen in a key event by OnGUI; ChangeInput resets it to None and then polls it each
/// frame.
/// </summary>
private KeyCode GetInput;
public Texture Stricheimmenu;
public Texture MinputButton;
public Texture MinputButtonSpace;

/// <summary>
/// Copy of Screen.resolutions taken in Start.
/// </summary>
private Resolution[] resolutions;
private int ResCount;
/// <summary>
/// Maps keys 1..n to "width,height" strings; there is no key 0.
/// </summary>
public static Hashtable Myresolutions;
/// <summary>
/// Index into Myresolutions; the extra value Myresolutions.Count+1 means the desktop resolution and
/// is shown as "getDesktop".
/// </summary>
public static int CurrentRes;

/// <summary>
/// Seconds since PLAY became non-zero; at 15 the attempt is reset.
/// </summary>
public static float PlayTimer;
/// <summary>
/// When it is 1 the PLAY button is shown, and when it is 0 "Please Wait!" is shown instead; the
/// refresh button sets it back to 0.
/// </summary>
public static int GoPlayerCounts;
public static int PlayerCountUS;
public static int PlayerCountEU;
public static int PlayerCountJP;

/// <summary>
/// 0 or 1, flipped by the "Mouse Y Invert" button in the options panel.
/// </summary>
public static int MouseYinv;
/// <summary>
/// While PLAY is non-zero, 1 shows "Room is full!" in place of "Connecting...".
/// </summary>
public static int RoomFull;

  /// <summary>
  /// Resets the match state kept in statics, which survive scene loads, and fills Myresolutions
  /// from the screen's resolution list.
  /// </summary>
  public virtual  void  Start (){
RoomFull=0;
PlayTimer=0;
PLAY=0;
GameType="ranked";
Gamename=string.Empty;
resolutions = Screen.resolutions;
Myresolutions = new Hashtable();

// Entries with a zero width or height are skipped; ResCount is raised before Add, so the first
// kept entry gets key 1.
foreach(Resolution a   in    resolutions)  {
if((a.width>0    &&    a.height>0 ))  {
			ResCount++;
			Myresolutions.Add(ResCount,(((a.width.ToString()+",")+a.height.ToString()))     );
}
}

// Sets ResCount to the number of stored entries.
ResCount=Myresolutions.Count;
// Unless the PlayerPrefs key "NEWSettings" is 1, the selection starts on the desktop slot; with 5
// stored resolutions CurrentRes becomes 6.
if(PlayerPrefs.GetInt("NEWSettings")!=1){CurrentRes=Myresolutions.Count+1;}

}
	
  /// <summary>
  /// Runs once per frame. It fixes up missing pings, settles a lowest-ping request, times out
  /// connection attempts, starts the credits scene and moves the panel fades.
  /// </summary>
  public virtual  void  Update (){

// Once player counts are in, any ping still 0 is shown as 999, which draws it in the high-ping
// color.
if(GoPlayerCounts==1){
	if(PingEU==0){PingEU=999;}
	if(PingUS==0){PingUS=999;}
	if(PingJP==0){PingJP=999;}
	

}
if(StartLowestPingServer==1){
string TServerName="US";
// Picks the smallest ping, with ties going to US before EU and JP, and to EU before JP. For US
// 120, EU 80, JP 200, PingUS<=PingEU fails and PingEU<=PingJP holds, so EU is chosen; with US and
// EU both at 80, US wins.
if(PingUS<=PingEU){if(PingUS<=PingJP){TServerName="US";}else{TServerName="JP";}}else{if(PingEU<=PingJP){TServerName="EU";}else{TServerName="JP";}}
ServerToConnect=TServerName;
StartLowestPingServer=0;
}
	
// Counts time only while a connection attempt is shown.
if(PLAY!=0){
PlayTimer+=Time.deltaTime;
	
	// After 15 seconds the attempt is abandoned, clearing PLAY, the timer and the room-full flag
	// so the PLAY button returns.
	if(PlayTimer>=15){
		RoomFull=0;
		PlayTimer=0;
		PLAY=0;
		
	}
}
	
// The Credits button sets Fadein.go to 2; once it reads 3, the object named "__NetworkScripts" is
// destroyed before the credits scene is loaded.
if(Fadein.go==3){
Destroy(GameObject.Find("__NetworkScripts"));
Application.LoadLevel("SCREDITS");
}

	// ping network
			 if (pinging < 2.5f) {
			  		    pinging += Time.deltaTime;
			  		}
	
// The pulse runs while connecting, or while player counts are still pending and "Please Wait!" is
// shown.
if(PLAY!=0||GoPlayerCounts==0){

ConnectingTimer+=ConnectingTimerHelper*Time.deltaTime;
// The two checks flip the direction at the bounds.
if(ConnectingTimer>=1.0f){ConnectingTimerHelper=-2.0f;}
if(ConnectingTimer<=0.5f){ConnectingTimerHelper=2.0f;}

	
}
	
//XPositionsmenue
if(Screen.width<1100){
// On a narrow screen only one side panel is shown; the first frame picks Ranking, moves
// DummyToMove to x -125 and shows the left panel fully.
if(Untermenue==string.Empty){
Untermenue="Ranking";

var position = GameObject.Find("DummyToMove").transform.position;
position.x = -125f;
GameObject.Find("DummyToMove").transform.position = position;
XAlphaLeft=1.0f;
}
if(Untermenue=="Ranking"){
// An x of exactly 0 means the wide layout placed the dummy, so it is snapped to the Ranking
// position instead of waiting for an iTween move.
if(GameObject.Find("DummyToMove").transform.position.x==0){
var position = GameObject.Find("DummyToMove").transform.position;
position.x = -125f;
GameObject.Find("DummyToMove").transform.position = position;
}
// The panels cross-fade at 1 per second, so a full switch takes one second, matching the
// one-second iTween move started by the panel buttons.
XAlphaLeft+=Time.deltaTime;
XAlphaRight-=Time.deltaTime;
XPutAwaYLeft=0.0f;
if(XAlphaLeft>=1.0f){XAlphaLeft=1.0f;}
// The fade values are clamped to the range 0..1 here.
if(XAlphaRight<=0.0f){XAlphaRight=0.0f;XPutAwaYRight=9999f;}


}
if(Untermenue=="Options"){
// Same snap as for Ranking, but to the Options position at x 138.
if(GameObject.Find("DummyToMove").transform.position.x==0){
var position = GameObject.Find("DummyToMove").transform.position;
position.x = 138f;
GameObject.Find("DummyToMove").transform.position = position;
}
// This is the mirror of the Ranking fade: the left panel fades out and the right panel fades in.
XAlphaLeft-=Time.deltaTime;
XAlphaRight+=Time.deltaTime;
XPutAwaYRight=0.0f;
if(XAlphaLeft<=0.0f){XAlphaLeft=0.0f;XPutAwaYLeft=9999f;}
if(XAlphaRight>=1.0f){XAlphaRight=1.0f;}
}
}
else{


// At 1100 pixels or wider both panels are fully visible and the menu is not shifted, because
// DummyToMove's x, and with it XUmschalt, is 0.
XAlphaLeft=1.0f;
XAlphaRight=1.0f;
XPutAwaYLeft=0;
XPutAwaYRight=0;
var position = GameObject.Find("DummyToMove").transform.position;
position.x = 0f;
GameObject.Find("DummyToMove").transform.position = position;

}
}
	
 
  /// <summary>
  /// Unity calls this several times per frame, once for each GUI event such as layout, repaint,
  /// mouse and key, so every control below is both drawn and checked for input on each call. Most
  /// text is drawn twice, first in colorB shifted by about 2 or 3 pixels and then in colorW, which
  /// gives it a drop shadow.
  /// </summary>
  public virtual  void  OnGUI (){
Event e = Event.current;
// Records the key of every key event, including releases, for ChangeInput; events without a key
// code leave None in GetInput.
if(e.isKey){GetInput = e.keyCode;}

GUI.color = new Color(1, 1, 1, 0.3f);
// Faint background image drawn first so the rest of the menu is painted over it.
GUI.DrawTexture(new Rect (Screen.width/2-738-XUmschalt, Screen.height/2-1024/2, 1024,1024), rat, ScaleMode.ScaleToFit);


//Buttons am start
   var _0 = GUI.backgroundColor;
   // A zero background alpha hides the button frames, so the server buttons below show only their
   // text over the shadow labels.
   _0.a= 0; GUI.backgroundColor = _0;

GUI.color = colorW;
GUI.DrawTexture(new Rect (Screen.width/2-128-XUmschalt, Screen.height/2-287, 256,256), PlayBG, ScaleMode.ScaleToFit);

GUI.color = new Color(1, 1, 1, 0.3f);
GUI.DrawTexture(new Rect (Screen.width/2-256+5-XUmschalt, Screen.height/2-410, 512,512), Stricheimmenu, ScaleMode.ScaleToFit);


			//# PLAY LABEL EU 
GUI.skin.font= fontBignotSo;
GUI.color = colorB;
// Shadow label for the EU button; the button drawn after it supplies the colored text.
GUI.Label(new Rect (Screen.width/2-8+1-XUmschalt, Screen.height/2-260, 50,40), "EU");

// The selected server is drawn in colorW and the others in light gray.
if(ServerToConnect=="EU"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
if(GUI.Button(new Rect (Screen.width/2-16-XUmschalt, Screen.height/2-260, 41,30), "EU")){
ServerToConnect="EU";
}


GUI.skin.font= fontBignotSo;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-8-60+1-XUmschalt, Screen.height/2-260, 50,40), "US");if(ServerToConnect=="US"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}if(GUI.Button(new Rect (Screen.width/2-16-60-XUmschalt, Screen.height/2-260, 41,30), "US")){ServerToConnect="US";}


GUI.skin.font= fontBignotSo;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-8+60+1-XUmschalt, Screen.height/2-260, 50,40), "JP");if(ServerToConnect=="JP"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}if(GUI.Button(new Rect (Screen.width/2-16+60-XUmschalt, Screen.height/2-260, 41,30), "JP")){ServerToConnect="JP";}		

			
GUI.skin.font= fontBignotSo;
GUI.color = colorW;			
// Draws brackets around whichever server is selected; nothing is drawn when ServerToConnect is
// empty.
if(ServerToConnect=="EU"){GUI.Label(new Rect (Screen.width/2-8-12-XUmschalt, Screen.height/2-260-3, 50,40), "[  ]");}
if(ServerToConnect=="US"){GUI.Label(new Rect (Screen.width/2-8-60-12-XUmschalt, Screen.height/2-260-3, 50,40), "[  ]");}
if(ServerToConnect=="JP"){GUI.Label(new Rect (Screen.width/2-8+60-12-XUmschalt, Screen.height/2-260-3, 50,40), "[  ]");}


			//# PLAY LABEL EU 
GUI.skin.font= font;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-150+2-XUmschalt, Screen.height/2-253-3+2, 80,40), "Server:");

GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-150-XUmschalt, Screen.height/2-253-3, 80,40), "Server:");

GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-124+2-XUmschalt, Screen.height/2-223-3+2, 80,40), "Ping:");

GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-124-XUmschalt, Screen.height/2-223-3, 80,40), "Ping:");




GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-124-30+2-XUmschalt, Screen.height/2-253-30-3+2, 80,40), "Players:");

GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-124-30-XUmschalt, Screen.height/2-253-30-3, 80,40), "Players:");



// Player counts are centered under their server label; US, EU and JP sit at offsets 68, 128 and
// 188 from the same base, 60 pixels apart like the server buttons.
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(PlayerCountUS.ToString())).x;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-124+2+68-XUmschalt, Screen.height/2-253-30-3+2, 80,40), PlayerCountUS.ToString());

GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-124+68-XUmschalt, Screen.height/2-253-30-3, 80,40), PlayerCountUS.ToString());



NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(PlayerCountEU.ToString())).x;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-124+2+68+60-XUmschalt, Screen.height/2-253-30-3+2, 80,40), PlayerCountEU.ToString());

GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-124+68+60-XUmschalt, Screen.height/2-253-30-3, 80,40), PlayerCountEU.ToString());



NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(PlayerCountJP.ToString())).x;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-124+2+68+60+60-XUmschalt, Screen.height/2-253-30-3+2, 80,40), PlayerCountJP.ToString());

GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-124+68+60+60-XUmschalt, Screen.height/2-253-30-3, 80,40), PlayerCountJP.ToString());



GUI.color = colorB;
// Ping text is shifted left by its digit count to roughly center it: 2 pixels for one digit, 7 for
// two and 11 for three or more, so 999 gets the widest shift.
if(PingEU.ToString().Length==1){
GUI.Label(new Rect (Screen.width/2-2+2-XUmschalt, Screen.height/2-223-3+2, 80,40), PingEU.ToString());
}

if(PingEU.ToString().Length==2){
GUI.Label(new Rect (Screen.width/2-7+2-XUmschalt, Screen.height/2-223-3+2, 80,40),PingEU.ToString());
}

if(PingEU.ToString().Length>=3){
GUI.Label(new Rect (Screen.width/2-7-4+2-XUmschalt, Screen.height/2-223-3+2, 80,40),PingEU.ToString());
}
// Pings under 200 are shown in green and the rest in orange, including the 999 failure value.
if(PingEU<200){
GUI.color = new Color(0, 1, 0, 1);
}else{
GUI.color = new Color(1, 0.3f, 0, 1);
}
if(PingEU.ToString().Length==1){
GUI.Label(new Rect (Screen.width/2-2-XUmschalt, Screen.height/2-223-3, 80,40), PingEU.ToString());
}

if(PingEU.ToString().Length==2){
GUI.Label(new Rect (Screen.width/2-7-XUmschalt, Screen.height/2-223-3, 80,40),PingEU.ToString());
}

if(PingEU.ToString().Length>=3){
GUI.Label(new Rect (Screen.width/2-7-4-XUmschalt, Screen.height/2-223-3, 80,40),PingEU.ToString());
}



GUI.color = colorB;
if(PingUS.ToString().Length==1){
GUI.Label(new Rect (Screen.width/2-2+2-60+1-XUmschalt, Screen.height/2-223-3+2, 80,40), PingUS.ToString());
}

if(PingUS.ToString().Length==2){
GUI.Label(new Rect (Screen.width/2-7+2-60+1-XUmschalt, Screen.height/2-223-3+2, 80,40),PingUS.ToString());
}

if(PingUS.ToString().Length>=3){
GUI.Label(new Rect (Screen.width/2-7-4+2-60+1-XUmschalt, Screen.height/2-223-3+2, 80,40),PingUS.ToString());

}
if(PingUS<200){
GUI.color = new Color(0, 1, 0, 1);
}else{
GUI.color = new Color(1, 0.3f, 0, 1);
}
if(PingUS.ToString().Length==1){
GUI.Label(new Rect (Screen.width/2-2-60+1-XUmschalt, Screen.height/2-223-3, 80,40), PingUS.ToString());
}

if(PingUS.ToString().Length==2){
GUI.Label(new Rect (Screen.width/2-7-60+1-XUmschalt, Screen.height/2-223-3, 80,40),PingUS.ToString());
}

if(PingUS.ToString().Length>=3){
GUI.Label(new Rect (Screen.width/2-7-4-60+1-XUmschalt, Screen.height/2-223-3, 80,40),PingUS.ToString());
}



GUI.color = colorB;
if(PingJP.ToString().Length==1){
GUI.Label(new Rect (Screen.width/2-2+2+60-1-XUmschalt, Screen.height/2-223-3+2, 80,40), PingJP.ToString());
}

if(PingJP.ToString().Length==2){
GUI.Label(new Rect (Screen.width/2-7+2+60-1-XUmschalt, Screen.height/2-223-3+2, 80,40),PingJP.ToString());
}

if(PingJP.ToString().Length>=3){
GUI.Label(new Rect (Screen.width/2-7-4+2+60-1-XUmschalt, Screen.height/2-223-3+2, 80,40),PingJP.ToString());

}
if(PingJP<200){
GUI.color = new Color(0, 1, 0, 1);
}else{
GUI.color = new Color(1, 0.3f, 0, 1);
}
if(PingJP.ToString().Length==1){
GUI.Label(new Rect (Screen.width/2-2+60-1-XUmschalt, Screen.height/2-223-3, 80,40), PingJP.ToString());
}

if(PingJP.ToString().Length==2){
GUI.Label(new Rect (Screen.width/2-7+60-1-XUmschalt, Screen.height/2-223-3, 80,40),PingJP.ToString());
}

if(PingJP.ToString().Length>=3){
GUI.Label(new Rect (Screen.width/2-7-4+60-1-XUmschalt, Screen.height/2-223-3, 80,40),PingJP.ToString());
}


//#PLAY BUTTON PLAY

   var _1 = GUI.backgroundColor;
   // Turns the button background back on so the refresh button's style shows.
   _1.a= 1; GUI.backgroundColor = _1;
GUI.color = new Color(1, 1, 1, 0.5f);     


// The refresh button is drawn only when MainMatchmaker.getServerDatas is 7, because && skips
// GUI.Button otherwise. Clicking it zeroes the pings and counters and puts the menu back into its
// "Please Wait!" state.
if(MainMatchmaker.getServerDatas==7 && GUI.Button(new Rect (Screen.width/2+120-20-XUmschalt, Screen.height/2-272+10, 40,40), "",RefreshButton)){
GoPlayerCounts=0;
PingEU=0;
PingUS=0;
PingJP=0;
MainMatchmaker.getServerDatas=0;
}

   var _2 = GUI.backgroundColor;
   _2.a= 0; GUI.backgroundColor = _2;
GUI.skin.font= fontBigPLAY;

		GUI.color = colorB;
		
		// The PLAY area has two states: with counts in it shows PLAY or the connection status, and
		// otherwise it shows a countdown of 7 minus getServerDatas, so 3 reads "Please Wait! 4".
		if(GoPlayerCounts==1){
		  if(PLAY==0){GUI.Label(new Rect (Screen.width/2-40-XUmschalt, Screen.height/2-187, 120,60), "PLAY!");
		  	}
		GUI.skin.font= fontBig;
		// PlayTimer is rounded to whole seconds for display; Round(x*1)/1 is a plain round, so 3.6
		// s shows as "Connecting...4".
		if(PLAY!=0 && RoomFull==0){GUI.Label(new Rect (Screen.width/2-85-XUmschalt, Screen.height/2-187, 280,60), "Connecting..." + (Mathf.Round(PlayTimer*1)/1));
		  	}
		// The second copy is tinted by the pulsing gray value and drawn 3 pixels up and left, so
		// it flickers over the still shadow.
		GUI.color =new  Color(ConnectingTimer, ConnectingTimer, ConnectingTimer, 1.0f);
		if(PLAY!=0 && RoomFull==0){GUI.Label(new Rect (Screen.width/2-85-3-XUmschalt, Screen.height/2-187-3, 280,60), "Connecting..." + (Mathf.Round(PlayTimer*1)/1));
		  	}
		GUI.color = colorB;
		// "Room is full!" replaces "Connecting..." under the same PLAY condition until the
		// 15-second reset clears RoomFull.
		if(PLAY!=0 && RoomFull==1){GUI.Label(new Rect (Screen.width/2-85-10-XUmschalt, Screen.height/2-187, 280,60), "Room is full!");
		  	}
		GUI.color =new  Color(ConnectingTimer, ConnectingTimer, ConnectingTimer, 1.0f);
		if(PLAY!=0 && RoomFull==1){GUI.Label(new Rect (Screen.width/2-85-10-3-XUmschalt, Screen.height/2-187-3, 280,60), "Room is full!");
		  	}
		  
		GUI.skin.font= fontBigPLAY;
		GUI.color = colorW;
		// PLAY starts an attempt only with a server chosen and counts loaded; a private game also
		// needs a non-empty Gamename, so a private PLAY with no name does nothing.
		if(PLAY==0 && GUI.Button(new Rect (Screen.width/2-55-XUmschalt, Screen.height/2-195, 120,60), "PLAY!")){if(PLAY==0){if(GameType=="ranked" && ServerToConnect!=string.Empty && GoPlayerCounts==1){PLAY=1;}else{if(GameType=="private" && Gamename!=string.Empty && ServerToConnect!=string.Empty && GoPlayerCounts==1){PLAY=1;}}}		  	}
		}else{
		GUI.skin.font= fontBig;
		GUI.color = colorB;
		GUI.Label(new Rect (Screen.width/2-40-15-55+3-XUmschalt, Screen.height/2-187+3, 520,60), "Please Wait! " + (7-MainMatchmaker.getServerDatas).ToString());
		
		GUI.color =new  Color(ConnectingTimer, ConnectingTimer, ConnectingTimer, 1.0f);
		GUI.Label(new Rect (Screen.width/2-40-15-55-XUmschalt, Screen.height/2-187, 520,60), "Please Wait! " + (7-MainMatchmaker.getServerDatas).ToString());
		}

   var _3 = GUI.backgroundColor;
   _3.a= 1; GUI.backgroundColor = _3;


//Type von Spiel ranked oder private

if(GameType=="ranked"){GUI.color = colorW;}else{GUI.color = colorB;}
// GUI.Button runs before the PLAY check, so a click is still consumed while connecting but does
// not change GameType.
if(GUI.Button(new Rect (Screen.width/2-234-XUmschalt, Screen.height/2-128, 469,77), "" ,WhatPlayButton) && PLAY==0){GameType="ranked";}

if(GameType=="private"){GUI.color = colorW;}else{GUI.color = colorB;}
// The private-game button is taller at 104 pixels because its area also holds the game name field.
if(GUI.Button(new Rect (Screen.width/2-234-XUmschalt, Screen.height/2-128+98, 469,104), "" ,WhatPlayButton) && PLAY==0){GameType="private";}

//WAS GEDRÜCKT?
GUI.DrawTexture(new Rect (Screen.width/2-150*2-XUmschalt, Screen.height/2-(128+98)/2+49, 600,20), Highlight, ScaleMode.ScaleToFit,true,15);
//POSSIBLE CLICKS

   var _4 = GUI.backgroundColor;
   _4.a= 0; GUI.backgroundColor = _4;
GUI.skin.font= fontBignotSo2;

GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-65+2-XUmschalt, Screen.height/2-128+7+2, 200,40), "Ranked Game");

if(GameType=="ranked"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
GUI.Label(new Rect (Screen.width/2-65-XUmschalt, Screen.height/2-128+7, 200,40), "Ranked Game");
		
GUI.skin.font= fontSmall;
GUI.color = colorB;
 GUI.Label(new Rect (Screen.width/2-59+2-XUmschalt-118, Screen.height/2-128+7+98/2-3+4, 350,40), "Compete with players worldwide");

if(GameType=="ranked"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
GUI.Label(new Rect (Screen.width/2-59-XUmschalt-118, Screen.height/2-128+7+98/2-3+2, 350,40), "Compete with players worldwide");

GUI.color = colorB;
 GUI.Label(new Rect (Screen.width/2-42+2-XUmschalt-82, Screen.height/2-128+7+98/2-3+26/2+4, 350,40), "and improve your rank!");

if(GameType=="ranked"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
 GUI.Label(new Rect (Screen.width/2-42-XUmschalt-82, Screen.height/2-128+7+98/2-3+26/2+2, 350,40), "and improve your rank!");

GUI.skin.font= fontBignotSo2;
GUI.color = colorB;
 GUI.Label(new Rect (Screen.width/2-65+2-49/2-10-XUmschalt, Screen.height/2-30+2, 200,40), "Private Game");

if(GameType=="private"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
GUI.Label(new Rect (Screen.width/2-65-49/2-10-XUmschalt, Screen.height/2-30, 200,40), "Private Game");

GUI.skin.font= fontSmall;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-59+2-XUmschalt-118, Screen.height/2-30+32+3+2, 350,40), "Challange your friends! (Unranked)");
if(GameType=="private"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
GUI.Label(new Rect (Screen.width/2-59-XUmschalt-118, Screen.height/2-30+32+3, 350,40), "Challange your friends! (Unranked)");
		
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-176/2-XUmschalt-13+2, Screen.height/2-30+26/2+37+2, 450,40), "Everyone needs to input the same gamename below.");
if(GameType=="private"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
GUI.Label(new Rect (Screen.width/2-176/2-XUmschalt-13, Screen.height/2-30+26/2+37, 450,40), "Everyone needs to input the same gamename below.");
GUI.skin.font= font;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-176/2+35-XUmschalt-13+2, Screen.height/2-30+26+15+2, 450,40), "Gamename:");
 
if(GameType=="private"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
 GUI.Label(new Rect (Screen.width/2-176/2+35-XUmschalt-13, Screen.height/2-30+26+15, 450,40), "Gamename:");



//########################################

if(PLAY!=0){
if(GameType=="private"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
// While connecting, the typed game name is shown as a fixed label in place of the text field.
GUI.Label(new Rect (Screen.width/2-102/2+35+3-XUmschalt-17, Screen.height/2-30+26+15+3-3, 650,40), Gamename);
}

//INPUTNAME
GUI.skin.font= fontSmall;

var _5 = GUI.backgroundColor;
_5.a = 0.5f;
GUI.backgroundColor = _5;

			// The game name field exists only while idle, so the name cannot be edited during an
			// attempt.
			if(PLAY==0){

			GUI.SetNextControlName ("MyTextField");
			
			// Swaps in the skin for the input field; GUI.skin is set back to null further down,
			// which Unity treats as the default skin.
			GUI.skin=GamenameInputButton2;
			
			
			GUI.skin.font= fontSmall;
			
			if(GameType=="private"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
			// Blanking the event's character before TextField reads it drops anything outside a-z
			// and 0-9, so "Ab 3!" enters as "b3".
			char c = Event.current.character; //read input
			if (c < 'a' || c > 'z')
	          if (c < '0' || c > '9')
			Event.current.character = '\0'; //blank it out
			
			// The last argument caps the name at 10 characters.
			Gamename = GUI.TextField (new Rect(Screen.width/2-102/2+35-XUmschalt-17,Screen.height/2-30+26+15,120,20),Gamename,10);
			// A private game keeps the field focused; for ranked the name is cleared and focus
			// goes to a second field of the same control name placed 9999 pixels off screen, so
			// typing does not reach the visible field.
			if(GameType=="private"){GUI.FocusControl ("MyTextField");}else{Gamename="";GUI.UnfocusWindow();GUI.SetNextControlName ("MyTextField");GUI.TextField (new Rect(Screen.width/2+9999-102/2+35-XUmschalt-17,Screen.height/2-30+26+15,120,20),Gamename,10);GUI.FocusControl ("MyTextField");}
			  
			}
			
			   var _6 = GUI.backgroundColor;
			   _6.a= 0; GUI.backgroundColor = _6;
			//####################################
GUI.skin.font= font;


//Buttons im Menü :
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-38-XUmschalt-162+2, Screen.height/2+90+2, 450,40), "Your Beam Color");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-38-XUmschalt-162, Screen.height/2+90, 450,40), "Your Beam Color");

GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-38-XUmschalt+40+2, Screen.height/2+90+2, 450,40), "Enemy Model Color");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-38-XUmschalt+40, Screen.height/2+90, 450,40), "Enemy Model Color");



// Adding 1 to alpha draws the beam preview opaque whatever alpha MyColor holds; only the drawing
// color changes, not the stored color.
GUI.color = MainMatchmaker.MyColor+new Color(0, 0, 0, 1);
GUI.DrawTexture(new Rect (Screen.width/2-250-XUmschalt+2, Screen.height/2+110, 256,32), GuiSTrahlBG, ScaleMode.ScaleToFit);
GUI.color = colorW;
GUI.DrawTexture(new Rect (Screen.width/2-250-XUmschalt+2, Screen.height/2+110, 256,32), GuiSTrahltop, ScaleMode.ScaleToFit);



   var _7 = GUI.backgroundColor;
   _7.a= 1; GUI.backgroundColor = _7;
GUI.color = new Color(1, 0, 0, 1);
		  		  // One slider per channel, each from 0 to 1, tinted red, green and blue; they
		  		  // write straight into MainMatchmaker.MyColor.
		  		  MainMatchmaker.MyColor.r= GUI.HorizontalSlider (new Rect (Screen.width/2-175-XUmschalt+2, Screen.height/2+100+40, 100,30),MainMatchmaker.MyColor.r, 0, 1.0f);
GUI.color =new  Color(0, 1, 0, 1);
		  		 MainMatchmaker.MyColor.g=  GUI.HorizontalSlider (new Rect (Screen.width/2-175-XUmschalt+2, Screen.height/2+130+40, 100,30),MainMatchmaker.MyColor.g, 0, 1.0f);
GUI.color =new  Color(0, 0, 1, 1);
		  		 MainMatchmaker.MyColor.b=  GUI.HorizontalSlider (new Rect (Screen.width/2-175-XUmschalt+2, Screen.height/2+160+40, 100,30),MainMatchmaker.MyColor.b, 0, 1.0f);

// Channels are rounded to tenths, leaving 11 steps each; 0.46 becomes 0.5.
MainMatchmaker.MyColor.r=Mathf.Round(MainMatchmaker.MyColor.r*10)/10;		  		  	
MainMatchmaker.MyColor.g=Mathf.Round(MainMatchmaker.MyColor.g*10)/10;		  		  		
MainMatchmaker.MyColor.b=Mathf.Round(MainMatchmaker.MyColor.b*10)/10;


// The enemy model preview is drawn opaque with the same +1 alpha trick.
GUI.color = MainMatchmaker.EnemyModelColor+new Color(0, 0, 0, 1);
GUI.DrawTexture(new Rect (Screen.width/2+130-XUmschalt+2, Screen.height/2+160-45, 128,128), EnemyModelColorChar, ScaleMode.ScaleToFit);

   var _8 = GUI.backgroundColor;
   _8.a= 1; GUI.backgroundColor = _8;
GUI.color = new Color(1, 0, 0, 1);
		  		  MainMatchmaker.EnemyModelColor.r= GUI.HorizontalSlider (new Rect (Screen.width/2+56-XUmschalt+2, Screen.height/2+100+40, 100,30),MainMatchmaker.EnemyModelColor.r, 0, 1.0f);
GUI.color =new  Color(0, 1, 0, 1);
		  		 MainMatchmaker.EnemyModelColor.g=  GUI.HorizontalSlider (new Rect (Screen.width/2+56-XUmschalt+2, Screen.height/2+130+40, 100,30),MainMatchmaker.EnemyModelColor.g, 0, 1.0f);
GUI.color =new  Color(0, 0, 1, 1);
		  		 MainMatchmaker.EnemyModelColor.b=  GUI.HorizontalSlider (new Rect (Screen.width/2+56-XUmschalt+2, Screen.height/2+160+40, 100,30),MainMatchmaker.EnemyModelColor.b, 0, 1.0f);
		  		 
		  		 MainMatchmaker.EnemyModelColor.r=Mathf.Round(MainMatchmaker.EnemyModelColor.r*10)/10;		  		  	
MainMatchmaker.EnemyModelColor.g=Mathf.Round(MainMatchmaker.EnemyModelColor.g*10)/10;		  		  		
MainMatchmaker.EnemyModelColor.b=Mathf.Round(MainMatchmaker.EnemyModelColor.b*10)/10;



// Unlike MyColor, the enemy color is stored back with 1 added to its alpha on each GUI pass.
MainMatchmaker.EnemyModelColor=MainMatchmaker.EnemyModelColor+new Color(0, 0, 0, 1);

// Restores the default skin after the input-field skin; the font set next then applies to the
// default skin.
GUI.skin=null;
GUI.skin.font= fontBignotSo;


							   var _9 = GUI.backgroundColor;
							   _9.a= 0; GUI.backgroundColor = _9;

// Below 1100 pixels, Ranking and Options buttons with arrows replace the side-by-side layout.
if(Screen.width<1100){
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-181+14-XUmschalt, Screen.height/2+225+14, 120,60), "Ranking");
if(Untermenue=="Ranking"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
// iTween moves DummyToMove to x -125 over one second with quartic ease-out, while Update
// cross-fades the panels in parallel.
if(GUI.Button(new Rect (Screen.width/2-181-XUmschalt, Screen.height/2+225, 120,60), "Ranking")){Untermenue="Ranking";iTween.MoveTo(GameObject.Find("DummyToMove"),new Hashtable{{"x",-125},{"time",1},{"easetype","easeOutQuart"}});
		  			}
GUI.DrawTexture(new Rect (Screen.width/2-211-XUmschalt, Screen.height/2+224, 64,64), PfeilLinks, ScaleMode.ScaleToFit);

GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+65+14-XUmschalt, Screen.height/2+225+14, 120,60), "Options");
if(Untermenue=="Options"){GUI.color = colorW;}else{GUI.color = new Color(0.7f, 0.7f, 0.7f, 1);}
// The Options button moves the dummy to x 138 in the same way.
if(GUI.Button(new Rect (Screen.width/2+65-XUmschalt, Screen.height/2+225, 120,60), "Options")){Untermenue="Options";iTween.MoveTo(GameObject.Find("DummyToMove"),new Hashtable{{"x",138},{"time",1},{"easetype","easeOutQuart"}});
	  				}
	
GUI.DrawTexture(new Rect (Screen.width/2+65+17-XUmschalt+2+74, Screen.height/2+225-1, 64,64), PfeilRechts, ScaleMode.ScaleToFit);
	
	}
	
	
// XUmschalt is read after most controls are drawn, so those controls used the value from the
// previous pass; the menu follows the dummy's movement one pass late.
XUmschalt=GameObject.Find("DummyToMove").transform.position.x;

//#############################################
//Credits

GUI.skin.font= fontBignotSo2;
GUI.color = new Color(0, 0, 0, 1);
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Credits")).x;
GUI.Label(new Rect (Screen.width/2-NameWidth/2-XUmschalt+3, Screen.height/2+150+110-10+6, 500,40), "Credits");

GUI.color = new Color(1, 1, 1, 1);
// Starts the credits transition; Update loads the credits scene once Fadein.go reaches 3.
if(GUI.Button(new Rect (Screen.width/2-120/2-XUmschalt, Screen.height/2+150+110-10,120,40), "Credits")){Fadein.go=2;}


//#############################################
//STATS

//Position 2

GUI.color = colorW;
   // The ranking panel's background and text take their alpha from XAlphaLeft, so they fade with
   // the panel switch.
   var _11 = GUI.color;
   _11.a = XAlphaLeft; GUI.color = _11;
GUI.DrawTexture(new Rect (Screen.width/2-256+7-400-XUmschalt, Screen.height/2-300, 512,600), Settings_RankingBG, ScaleMode.ScaleToFit,true);
GUI.skin.font= fontBignotSo;

// The player's name is centered at 394 pixels left of the screen center, the panel's middle.
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(PlayerName.Name)).x;
GUI.color = colorB;
   var _44 = GUI.color;
   _44.a = XAlphaLeft; GUI.color = _44;
GUI.Label(new Rect (Screen.width/2-394-NameWidth/2+3-XUmschalt, Screen.height/2-275+3, 320,60), PlayerName.Name);
GUI.color = colorW;
   var _12 = GUI.color;
   _12.a = XAlphaLeft; GUI.color = _12;
GUI.Label(new Rect (Screen.width/2-394-NameWidth/2-XUmschalt, Screen.height/2-275, 320,60), PlayerName.Name);
		
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Top 100 Ranking")).x;
GUI.color = colorB;
   var _13 = GUI.color;
   _13.a = XAlphaLeft; GUI.color = _13;
GUI.Label(new Rect (Screen.width/2-394-NameWidth/2+3-XUmschalt, Screen.height/2-135+3, 320,60), "Top 100 Ranking");
GUI.color = colorW;
   var _14 = GUI.color;
   _14.a = XAlphaLeft; GUI.color = _14;
GUI.Label(new Rect (Screen.width/2-394-NameWidth/2-XUmschalt, Screen.height/2-135, 320,60), "Top 100 Ranking");


// Two underline textures frame the name and the "Top 100 Ranking" heading.
GUI.DrawTexture(new Rect (Screen.width/2-394-128-XUmschalt, Screen.height/2-128+98-85-16+21, 256,16), Unterstrich, ScaleMode.ScaleToFit);
GUI.DrawTexture(new Rect (Screen.width/2-394-128-XUmschalt, Screen.height/2-135+35, 256,16), Unterstrich, ScaleMode.ScaleToFit);


//#############################################
//STATS
//Position 2
GUI.skin.font= font;
// Rank and games won are centered 394 pixels left of center as well, which is -454+60.
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Rank: " + HighScoresJava.PLAYERSCORE_RANK)).x;
GUI.color = colorB;
   var _15 = GUI.color;
   _15.a = XAlphaLeft; GUI.color = _15;
GUI.Label(new Rect (Screen.width/2-454+60-NameWidth/2+2-XUmschalt, Screen.height/2-135-60+3, 320,60), "Rank: " + HighScoresJava.PLAYERSCORE_RANK);
GUI.color = colorW;
   var _16 = GUI.color;
   _16.a = XAlphaLeft; GUI.color = _16;
GUI.Label(new Rect (Screen.width/2-454+60-NameWidth/2-XUmschalt, Screen.height/2-135-60, 320,60), "Rank: " + HighScoresJava.PLAYERSCORE_RANK);


NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Games Won: " + HighScoresJava.PLAYERSCORE_SCORE)).x;
GUI.color = colorB;
   var _17 = GUI.color;
   _17.a = XAlphaLeft; GUI.color = _17;
GUI.Label(new Rect (Screen.width/2-454+60-NameWidth/2+2-XUmschalt, Screen.height/2-135-60+25+2, 320,60), "Games Won: " + HighScoresJava.PLAYERSCORE_SCORE);
GUI.color = colorW;
   var _18 = GUI.color;
   _18.a = XAlphaLeft; GUI.color = _18;
GUI.Label(new Rect (Screen.width/2-454+60-NameWidth/2-XUmschalt, Screen.height/2-135-60+25, 320,60), "Games Won: " + HighScoresJava.PLAYERSCORE_SCORE);



   var _19 = GUI.color;
   _19.a = XAlphaLeft; GUI.color = _19;


GUI.skin.font= fontSmall;

// The scroll list appears only once HighScoresJava.PLAYERSCORE_GAMESPLAYED is no longer "Loading".
if(HighScoresJava.PLAYERSCORE_GAMESPLAYED!="Loading"){
   var _20 = GUI.backgroundColor;
   _20.a= 1; GUI.backgroundColor = _20;

   // The offset terms add up to -400, so the 280x340 view starts at screen center minus 400 minus
   // XUmschalt, 258 pixels above center. The content area is 260x1710, and anything taller cannot
   // be scrolled to.
   scrollPosition  =    GUI.BeginScrollView  ( new Rect(Screen.width/2-400/2-XUmschalt-104-3+7-77+4+5+12-20+2-14-15+3,Screen.height/2-128-70+20-80,280,340),scrollPosition, new Rect (0,0,260,1710));
			  //HIGHSCORES
   var _21 = GUI.backgroundColor;
   _21.a= 0; GUI.backgroundColor = _21;

GUI.color = colorB;
   var _22 = GUI.color;
   _22.a = XAlphaLeft; GUI.color = _22;



// The three high-score columns sit at x 0, 24 and 195, with shadow copies 2 pixels lower and to
// the right.
GUI.Label(new Rect (2,2, 880,2000), HighScoresJava.HIGHSCORES);
GUI.Label(new Rect (26,2, 880,2000), HighScoresJava.HIGHSCORES2);
GUI.Label(new Rect (197,2, 880,2000), HighScoresJava.HIGHSCORES3);



GUI.color = colorW;
   var _23 = GUI.color;
   _23.a = XAlphaLeft; GUI.color = _23;
GUI.Label(new Rect (0,0, 880,2000), HighScoresJava.HIGHSCORES);
GUI.Label(new Rect (24,0, 880,2000), HighScoresJava.HIGHSCORES2);
GUI.Label(new Rect (195,0, 880,2000), HighScoresJava.HIGHSCORES3);



			// Closes the scroll view opened above; it has to pair with BeginScrollView on the same
			// pass.
			GUI.EndScrollView ();

}

//#############################################
GUI.color = colorW;
   var _24 = GUI.color;
   _24.a = XAlphaRight; GUI.color = _24;
// The options panel mirrors the ranking panel 400 pixels to the right of center, faded by
// XAlphaRight.
GUI.DrawTexture(new Rect (Screen.width/2-256+7+400-XUmschalt, Screen.height/2-300, 512,600), Settings_RankingBG, ScaleMode.ScaleToFit,true);
GUI.skin.font= fontBignotSo;
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Options")).x;
GUI.color = colorB;
   var _25 = GUI.color;
   _25.a = XAlphaRight; GUI.color = _25;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+3-XUmschalt, Screen.height/2-275+3, 320,60), "Options");
GUI.color = colorW;
   var _26 = GUI.color;
   _26.a = XAlphaRight; GUI.color = _26;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2-275, 320,60), "Options");
		
GUI.DrawTexture(new Rect (Screen.width/2+405-128-XUmschalt, Screen.height/2-128+98-85-16+21, 256,16), Unterstrich, ScaleMode.ScaleToFit);


GUI.skin.font= font;
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Movement")).x;
GUI.color = colorB;
   var _27 = GUI.color;
   _27.a = XAlphaRight; GUI.color = _27;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+2-XUmschalt, Screen.height/2-50-30-90-80-2+2, 320,60), "Movement");
GUI.color = colorW;
   var _28 = GUI.color;
   _28.a = XAlphaRight; GUI.color = _28;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2, 320,60), "Movement");


NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Jump")).x;
GUI.color = colorB;
   var _29 = GUI.color;
   _29.a = XAlphaRight; GUI.color = _29;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+2-XUmschalt, Screen.height/2-50-30-90-80+130+2, 320,60), "Jump");
GUI.color = colorW;
   var _30 = GUI.color;
   _30.a = XAlphaRight; GUI.color = _30;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80+130, 320,60), "Jump");



   var _31 = GUI.backgroundColor;
   _31.a= 1; GUI.backgroundColor = _31;

// Rebinding: the coroutine is started before the binding is set to None, so it receives the old
// key to restore if the user cancels. While the binding is None, the button shows the waiting
// texture and the key name is hidden.
if(GUI.Button(new Rect (Screen.width/2+406-22-XUmschalt, Screen.height/2-202+10, 44,44), "", InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputForward,"Forward"));InputForward=KeyCode.None;}
// The None state of a binding doubles as the "waiting for a key" indicator.
if(InputForward==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406-32-XUmschalt, Screen.height/2-202, 64,64), MinputButton, ScaleMode.ScaleToFit,true);}
		



if(GUI.Button(new Rect (Screen.width/2+406-22-XUmschalt, Screen.height/2-202+56, 44,44), "",InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputBackward,"Backward"));InputBackward=KeyCode.None;}
if(InputBackward==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406-32-XUmschalt, Screen.height/2-202+45, 64,64), MinputButton, ScaleMode.ScaleToFit,true);}


if(GUI.Button(new Rect (Screen.width/2+406-22-45-XUmschalt, Screen.height/2-202+56, 44,44), "",InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputLeft,"Left"));InputLeft=KeyCode.None;}
if(InputLeft==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406-32-45-XUmschalt, Screen.height/2-202+45, 64,64), MinputButton, ScaleMode.ScaleToFit,true);}


if(GUI.Button(new Rect (Screen.width/2+406-22+45-XUmschalt, Screen.height/2-202+56, 44,44), "",InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputRight,"Right"));InputRight=KeyCode.None;}
if(InputRight==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406+45-32-XUmschalt, Screen.height/2-202+45, 64,64), MinputButton, ScaleMode.ScaleToFit,true);}


// Jump uses the wide space-bar style button; the others use the square style.
if(GUI.Button(new Rect (Screen.width/2+406-64-XUmschalt, Screen.height/2-202+45+80, 128,64), "", InputButtonSpace) && INPUT==0){StartCoroutine (ChangeInput(InputJump,"Jump"));InputJump=KeyCode.None;}
if(InputJump==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406-64-XUmschalt, Screen.height/2-202+45+80, 128,64), MinputButtonSpace, ScaleMode.ScaleToFit);}



// The three small buttons for ingame menu, fullscreen and chat use the same rebind pattern at a
// 30x30 size.
if(GUI.Button(new Rect (Screen.width/2+406-15+45+20-XUmschalt, Screen.height/2-202+56+179, 30,30), "", InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputIngameMenu,"IngameMenu"));InputIngameMenu=KeyCode.None;}
if(InputIngameMenu==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406+45-25+20-XUmschalt, Screen.height/2-202+45+180, 50,50), MinputButton, ScaleMode.ScaleToFit,true);}


if(GUI.Button(new Rect (Screen.width/2+406-15+32+20-XUmschalt, Screen.height/2-202+56+179+44, 30,30), "", InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputFullscreen,"Fullscreen"));InputFullscreen=KeyCode.None;}
if(InputFullscreen==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406+32-25+20-XUmschalt, Screen.height/2-202+45+180+44, 50,50), MinputButton, ScaleMode.ScaleToFit,true);}


if(GUI.Button(new Rect (Screen.width/2+406-15+32+20-80-10-XUmschalt, Screen.height/2-202+56+179+44+44, 30,30), "", InputButton1) && INPUT==0){StartCoroutine (ChangeInput(InputChat,"Chat"));InputChat=KeyCode.None;}
if(InputChat==KeyCode.None){GUI.DrawTexture(new Rect (Screen.width/2+406+32-25+20-80-10-XUmschalt, Screen.height/2-202+45+180+44+44, 50,50), MinputButton, ScaleMode.ScaleToFit,true);}

//####################################
//Tasten
   var _32 = GUI.backgroundColor;
   _32.a= 0; GUI.backgroundColor = _32;

   
   GUI.skin.font= fontBignotSo;
// A key name is drawn only when the action has a binding; ToString gives the KeyCode enum name,
// such as "W" or "Space".
if(InputForward!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputForward.ToString())).x;
GUI.color = colorB;
   var _33 = GUI.color;
   _33.a = XAlphaRight; GUI.color = _33;



GUI.Label(new Rect (Screen.width/2+405+1+3-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2+2+50, 200,40), InputForward.ToString());
GUI.color = colorW;
   var _34 = GUI.color;
   _34.a = XAlphaRight; GUI.color = _34;



GUI.Label(new Rect (Screen.width/2+405+1-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2+50, 200,40), InputForward.ToString());
}

if(InputBackward!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputBackward.ToString())).x;
GUI.color = colorB;
   var _35 = GUI.color;
   _35.a = XAlphaRight; GUI.color = _35;



GUI.Label(new Rect (Screen.width/2+405+1+3-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46, 200,40), InputBackward.ToString());
GUI.color = colorW;
   var _36 = GUI.color;
   _36.a = XAlphaRight; GUI.color = _36;



GUI.Label(new Rect (Screen.width/2+405+1-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2+50+46, 200,40), InputBackward.ToString());
}

if(InputLeft!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputLeft.ToString())).x;
GUI.color = colorB;
   var _37 = GUI.color;
   _37.a = XAlphaRight; GUI.color = _37;



GUI.Label(new Rect (Screen.width/2+405+1+3-NameWidth/2-45-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46, 200,40), InputLeft.ToString());
GUI.color = colorW;
   var _38 = GUI.color;
   _38.a = XAlphaRight; GUI.color = _38;



GUI.Label(new Rect (Screen.width/2+405+1-NameWidth/2-45-XUmschalt, Screen.height/2-50-30-90-80-2+50+46, 200,40), InputLeft.ToString());
}

if(InputRight!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputRight.ToString())).x;
GUI.color = colorB;
   var _39 = GUI.color;
   _39.a = XAlphaRight; GUI.color = _39;



GUI.Label(new Rect (Screen.width/2+405+1+3-NameWidth/2+45-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46, 200,40), InputRight.ToString());
GUI.color = colorW;
   var _40 = GUI.color;
   _40.a = XAlphaRight; GUI.color = _40;



GUI.Label(new Rect (Screen.width/2+405+1-NameWidth/2+45-XUmschalt, Screen.height/2-50-30-90-80-2+50+46, 200,40), InputRight.ToString());
}

if(InputJump!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputJump.ToString())).x;
GUI.color = colorB;
   var _41 = GUI.color;
   _41.a = XAlphaRight; GUI.color = _41;



GUI.Label(new Rect (Screen.width/2+405+1+3-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46+79, 200,40), InputJump.ToString());
GUI.color = colorW;
   var _42 = GUI.color;
   _42.a = XAlphaRight; GUI.color = _42;



GUI.Label(new Rect (Screen.width/2+405+1-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2+50+46+79, 200,40), InputJump.ToString());
}
//small buttons

   GUI.skin.font= fontBignotSo2;

// The small-button key names use the smaller fontBignotSo2 so they fit the 30-pixel buttons.
if(InputIngameMenu!=KeyCode.None){
			NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputIngameMenu.ToString())).x;
GUI.color = colorB;
   var _43 = GUI.color;
   _43.a = XAlphaRight; GUI.color = _43;



GUI.Label(new Rect (Screen.width/2+405+1+3-NameWidth/2+45+18-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46-2+2+50+80+44, 200,40), InputIngameMenu.ToString());
GUI.color = colorW;
   var _45 = GUI.color;
   _45.a = XAlphaRight; GUI.color = _45;



GUI.Label(new Rect (Screen.width/2+405+1-NameWidth/2+45+18-XUmschalt, Screen.height/2-50-30-90-80-2+50+46-2+2+50+24+50+44, 200,40), InputIngameMenu.ToString());
}

if(InputFullscreen!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputFullscreen.ToString())).x;
GUI.color = colorB;
   var _46 = GUI.color;
   _46.a = XAlphaRight; GUI.color = _46;



GUI.Label(new Rect (Screen.width/2+406+1+3-NameWidth/2+32+18-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46-2+2+50+80+44+44, 200,40), InputFullscreen.ToString());
GUI.color = colorW;
   var _47 = GUI.color;
   _47.a = XAlphaRight; GUI.color = _47;



GUI.Label(new Rect (Screen.width/2+406+1-NameWidth/2+32+18-XUmschalt, Screen.height/2-50-30-90-80-2+50+46-2+2+50+24+50+44+44, 200,40), InputFullscreen.ToString());
}

if(InputChat!=KeyCode.None){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(InputChat.ToString())).x;
GUI.color = colorB;
   var _48 = GUI.color;
   _48.a = XAlphaRight; GUI.color = _48;



GUI.Label(new Rect (Screen.width/2+406+1+3-NameWidth/2+32+18-80-10-XUmschalt, Screen.height/2-50-30-90-80-2+2+50+46-2+2+50+80+44+44, 200,40), InputChat.ToString());
GUI.color = colorW;
   var _49 = GUI.color;
   _49.a = XAlphaRight; GUI.color = _49;



GUI.Label(new Rect (Screen.width/2+406+1-NameWidth/2+32+18-80-10-XUmschalt, Screen.height/2-50-30-90-80-2+50+46-2+2+50+24+50+44+44, 200,40), InputChat.ToString());
}

GUI.skin.font= font;

//####################################
//Mouseempfindlichkeit
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Mousespeed: "+InputMousespeed)).x;
GUI.color = colorB;
   var _50 = GUI.color;
   _50.a = XAlphaRight; GUI.color = _50;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+2-XUmschalt, Screen.height/2-50-30-90-80-2-13-13+2, 320,60), "Mousespeed: "+InputMousespeed);
GUI.color = colorW;
   var _52 = GUI.color;
   _52.a = XAlphaRight; GUI.color = _52;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2-13-13, 320,60), "Mousespeed: "+InputMousespeed);


   var _51 = GUI.backgroundColor;
   _51.a= 1; GUI.backgroundColor = _51;

   
   GUI.color = colorW;
   var _53 = GUI.color;
   _53.a = XAlphaRight; GUI.color = _53;
// The mouse speed slider ranges from 0 to 8.
InputMousespeed= GUI.HorizontalSlider (new Rect (Screen.width/2+406-89-XUmschalt+222, Screen.height/2-50-30-90-80-2-13-13+22, 180,30),InputMousespeed, 0, 8.0f);
// The value is rounded to tenths, so a slider value of 2.37 is stored and shown as 2.4.
InputMousespeed=    Mathf.Round (InputMousespeed*10)/10; 

GUI.skin.font= font;

//####################################
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Audio Volume: "+InputAudioVolume)).x;
GUI.color = colorB;
   var _54 = GUI.color;
   _54.a = XAlphaRight; GUI.color = _54;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+2-XUmschalt, Screen.height/2-50-30-90-80-2-13-13+204+25+2, 320,60), "Audio Volume: "+InputAudioVolume);
GUI.color = colorW;
   var _56 = GUI.color;
   _56.a = XAlphaRight; GUI.color = _56;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2-50-30-90-80-2-13-13+204+25, 320,60), "Audio Volume: "+InputAudioVolume);




   var _55 = GUI.backgroundColor;
   _55.a= 1; GUI.backgroundColor = _55;

   
   GUI.color = colorW;
   var _58 = GUI.color;
   _58.a = XAlphaRight; GUI.color = _58;
// The volume slider ranges from 0 to 2, so it can go above full volume.
InputAudioVolume= GUI.HorizontalSlider (new Rect (Screen.width/2+406-89-XUmschalt+222, Screen.height/2-50-30-90-80-2-13-13+204+26+15, 180,15),InputAudioVolume, 0, 2.0f);
// The value is rounded to hundredths, so 1.234 becomes 1.23.
InputAudioVolume=    Mathf.Round (InputAudioVolume*100)/100; 
//#####################################################


GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+405-2-90-XUmschalt, Screen.height/2-13-13+35+2, 320,60), "Ingame Menu:");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2+405-2-90-XUmschalt, Screen.height/2-13-13+35, 320,60), "Ingame Menu:");

GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+405-2-70-XUmschalt, Screen.height/2-13-13+35+50+2, 320,60), "Fullscreen:");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2+405-2-70-XUmschalt, Screen.height/2-13-13+35+50, 320,60), "Fullscreen:");

GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+405-118/2-60-XUmschalt, Screen.height/2-13-13+35+50+42+2, 320,60), "Chat:");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2+405-118/2-60-XUmschalt, Screen.height/2-13-13+35+50+42, 320,60), "Chat:");



GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+405-118/2+40-XUmschalt, Screen.height/2-13-13+35+50+42+2, 320,60), "FOV:"+(FOV*10));
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2+405-118/2+40-XUmschalt, Screen.height/2-13-13+35+50+42, 320,60), "FOV:"+(FOV*10));

// The slider runs from 6 to 16, and the int cast truncates, so 16 is reached only at the far right
// end; the label shows 60 to 160.
FOV= ((int)GUI.HorizontalSlider (new Rect (Screen.width/2+405+60-XUmschalt, Screen.height/2-13-13+35+50+42+14+25, 40,30),FOV, 6, 16));
//Resolution Chooser

NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Fullscreen Resolution")).x;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+2-XUmschalt, Screen.height/2+135-13-13+35+2,320,60), "Fullscreen Resolution");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2+135-13-13+35,320,60), "Fullscreen Resolution");



GUI.color = colorW;
// The arrows step CurrentRes down or up, and the clamp below keeps it inside 1..Count+1.
if(GUI.Button(new Rect (Screen.width/2+320-XUmschalt, Screen.height/2+145-2+35, 32, 32), "",InputButtonResL)){CurrentRes--;}
GUI.color = colorW;
if(GUI.Button(new Rect (Screen.width/2+460-XUmschalt, Screen.height/2+145-2+35, 32, 32), "",InputButtonResR)){CurrentRes++;}

// Clamped after the buttons so that a click past either end goes no further.
if(CurrentRes<1){CurrentRes=1;}
if(CurrentRes>Myresolutions.Count+1){CurrentRes=Myresolutions.Count+1;}

if(CurrentRes!=Myresolutions.Count+1){
// Splits the stored "width,height" string at the comma, where ","[0] is the char ','; "1920,1080"
// is shown as "1920 x 1080".
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(Myresolutions[CurrentRes].ToString().Split(","[0])[0] +" x "+Myresolutions[CurrentRes].ToString().Split(","[0])[1])).x;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2-NameWidth/2+405+2-XUmschalt, Screen.height/2+135+160-13-13+35+2,320,60), Myresolutions[CurrentRes].ToString().Split(","[0])[0] +" x "+Myresolutions[CurrentRes].ToString().Split(","[0])[1]);
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2-NameWidth/2+405-XUmschalt, Screen.height/2+135+160-13-13+35,320,60), Myresolutions[CurrentRes].ToString().Split(","[0])[0] +" x "+Myresolutions[CurrentRes].ToString().Split(","[0])[1]);
}

// The extra slot past the last resolution is the desktop option.
if(CurrentRes==Myresolutions.Count+1){
NameWidth=(int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("getDesktop")).x;
GUI.color = colorB;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2+2-XUmschalt, Screen.height/2+135+160-13-13+35+2,320,60), "getDesktop");
GUI.color = colorW;
GUI.Label(new Rect (Screen.width/2+405-NameWidth/2-XUmschalt, Screen.height/2+135+160-13-13+35,320,60), "getDesktop");
}

   var _57 = GUI.backgroundColor;
   _57.a= 0; GUI.backgroundColor = _57;

   // The shadow and the main copy are both real buttons and both toggle the flag; the ON block
   // follows, so after a click its buttons are drawn on the same pass.
   if(MouseYinv==0){
   GUI.color = colorB;
   var _59 = GUI.color;
   _59.a = XAlphaRight; GUI.color = _59;
if(GUI.Button(new Rect (Screen.width/2+405+2-110-XUmschalt, Screen.height/2+135+160-13-13+35+50+22-30+60+2+2, 220, 22), "Mouse Y Invert [OFF]")){MouseYinv=1;}
GUI.color = colorW;
   var _60 = GUI.color;
   _60.a = XAlphaRight; GUI.color = _60;
if(GUI.Button(new Rect (Screen.width/2+405-110-XUmschalt, Screen.height/2+135+160-13-13+35+50+22-30+60+2, 220, 22), "Mouse Y Invert [OFF]")){MouseYinv=1;}
		}
   if(MouseYinv==1){
   var _61 = GUI.color;
   _61.a = XAlphaRight; GUI.color = _61;
   GUI.color = colorB;
   var _62 = GUI.color;
   _62.a = XAlphaRight; GUI.color = _62;
if(GUI.Button(new Rect (Screen.width/2+405+2-110-XUmschalt, Screen.height/2+135+160-13-13+35+50+22-30+60+2+2, 220, 22), "Mouse Y Invert [ON]")){MouseYinv=0;}
GUI.color = colorW;
   var _63 = GUI.color;
   _63.a = XAlphaRight; GUI.color = _63;
if(GUI.Button(new Rect (Screen.width/2+405-110-XUmschalt, Screen.height/2+135+160-13-13+35+50+22-30+60+2, 220, 22), "Mouse Y Invert [ON]")){MouseYinv=        0;}

}

}
  /// <summary>
  /// Waits for one key to assign to the action named by WhatKey; a left mouse click cancels and
  /// restores KeyB4. OnGUI sets the binding to None right after starting it, and INPUT stays 1
  /// until it finishes.
  /// </summary>
  public virtual   IEnumerator  ChangeInput ( KeyCode KeyB4, string WhatKey  ){
// GetInput is cleared first so a key event from before the click is not taken as the new binding.
GetInput=KeyCode.None;
INPUT=1;
// The loop yields before checking, so the first check happens on a later frame than the button
// click.
while(INPUT==1){
yield return null;

// Any key event that sets GetInput is accepted, with no check against the other bindings, so two
// actions can end up on the same key.
if(GetInput!=KeyCode.None){
if(WhatKey=="Forward"){InputForward=GetInput;}
		  	
if(WhatKey=="Backward"){InputBackward=GetInput;}
		  	
if(WhatKey=="Left"){InputLeft=GetInput;}
		  	
if(WhatKey=="Right"){InputRight=GetInput;}
		  	
if(WhatKey=="Jump"){InputJump=GetInput;}
		  	
if(WhatKey=="IngameMenu"){InputIngameMenu=GetInput;}
		  	
if(WhatKey=="Fullscreen"){InputFullscreen=GetInput;}
		  	
if(WhatKey=="Chat"){InputChat=GetInput;}
		  	
      // A WhatKey that matches none of the names assigns nothing, but still ends the wait.
      INPUT=0;}
		  	
// This check runs even after a key was accepted in the same frame, so a click in that frame puts
// the old key back.
if(Input.GetMouseButtonDown(0)){
if(WhatKey=="Forward"){InputForward=KeyB4;}
		  	
if(WhatKey=="Backward"){InputBackward=KeyB4;}
		  	
if(WhatKey=="Left"){InputLeft=KeyB4;}
		  	
if(WhatKey=="Right"){InputRight=KeyB4;}
		  	
if(WhatKey=="Jump"){InputJump=KeyB4;}
		  	
if(WhatKey=="IngameMenu"){InputIngameMenu=KeyB4;}
		  	
if(WhatKey=="Fullscreen"){InputFullscreen=KeyB4;}
		  	
if(WhatKey=="Chat"){InputChat=KeyB4;}
		  	
     INPUT=0;}
		  	
}
}
	
  /// <summary>
  /// Pings the three servers one after another, US then EU then JP, each for up to about 4 seconds,
  /// so a full run takes at most about 12 seconds. It then does the same lowest-ping pick as Update
  /// if StartLowestPingServer is set.
  /// </summary>
  public virtual   IEnumerator  PingServers (){
			 	float timer = 0f;
				Ping ping = new Ping ("203.0.113.10");
			    // The wait ends when the ping completes or the timer passes 4 s.
			    while (!ping.isDone && timer <= 4f) {
			        yield return null;
			        pinging = 0;
			        timer += Time.deltaTime;
			    }
			    // Ping.time is -1 while unfinished or on failure, so a timeout also stores 999.
			    if (ping.time != -1) {
			        PingUS = ping.time;
			    } else {
			        PingUS = 999;
			    }
			    
			     pinging = 0;
			     timer = 0f;
			    ping = new Ping ("203.0.113.20");
			    while (!ping.isDone && timer <= 4f) {
			        yield return null;
			        pinging = 0;
			        timer += Time.deltaTime;
			    }
			    if (ping.time != -1) {
			        PingEU = ping.time;
			    } else {
			        PingEU = 999;
			    }
			    
			     pinging = 0;
			     timer = 0f;
			       ping = new Ping ("203.0.113.30");
			    while (!ping.isDone && timer <= 4f) {
			        yield return null;
			        pinging = 0;
			        timer += Time.deltaTime;
			    }
			    if (ping.time != -1) {
			        PingJP = ping.time;
			    } else {
			        PingJP = 999;
			    }
			    
			     pinging = 0;
			     
			     // Uses the same lowest-ping rule and tie order as Update, then clears the request
			     // flag.
			     if(StartLowestPingServer==1){
		string TServerName="US";
					if(PingUS<=PingEU){if(PingUS<=PingJP){TServerName="US";}else{TServerName="JP";}}else{if(PingEU<=PingJP){TServerName="EU";}else{TServerName="JP";}}
		ServerToConnect=TServerName;
		StartLowestPingServer=0;
		}
	}
	
  public virtual  void  Main (){
	}
}
