/*
 * Builds a ranked kill scoreboard from six player slots held on a XavierSC component, then draws
 * it with immediate-mode GUI. Start finds that component on the "PlayerName" object and blanks all
 * six slots. Update and OnGUI both rely on the reference Start stores. Each frame Update flags
 * empty slots and counts occupied ones. Once per second it selection-sorts the slots by kills into
 * this component's six display rows, parsing each slot's comma-separated name string for the shown
 * name and tint. OnGUI draws those rows in a top-left list while the match runs, and in a centred
 * list once the match is finished and its result is to be shown.
 */
using UnityEngine;

[System.Serializable]
public class Scoreboard : MonoBehaviour {
	/// <summary>
	/// XavierSC component whose six slots, counters and match flags this class both reads and
	/// writes. Its numb field also serves as the ranking loop counter in Update.
	/// </summary>
	private XavierSC Xavier;
	public Font font;
	public Color colorB;
	public Color colorW;
	/// <summary>
	/// Set to 1 by the timer in Update and cleared when the ranking runs, so the sort happens at
	/// most once per second instead of every frame.
	/// </summary>
	private int ScoreBoardRefresh;
	/// <summary>
	/// Seconds accumulated since the last refresh. It is reset to 0 rather than reduced by 1.0 when
	/// it reaches 1.0, so any time past the second is dropped.
	/// </summary>
	private float ScoreBoardRefreshCounter;
	/// <summary>
	/// Display row 1 of 6, filled with the highest-ranked slot; row N holds the Nth pick of a
	/// ranking pass. Kills of -1 means the last pass did not fill the row, and OnGUI hides it. Pos
	/// is the dense rank, Spec the slot's spectator value, Col the parsed tint, and Numb the row
	/// index that OnGUI matches against.
	/// </summary>
	public string Player1Name = "none";
	public int Player1Kills;
	public int Player1Pos;
	public int Player1Spec;
	public Color Player1Col;
	public int Player1Numb;
	public string Player2Name = "none";
	public int Player2Kills;
	public int Player2Pos;
	public int Player2Spec;
	public Color Player2Col;
	public int Player2Numb;
	public string Player3Name = "none";
	public int Player3Kills;
	public int Player3Pos;
	public int Player3Spec;
	public Color Player3Col;
	public int Player3Numb;
	public string Player4Name = "none";
	public int Player4Kills;
	public int Player4Pos;
	public int Player4Spec;
	public Color Player4Col;
	public int Player4Numb;
	public string Player5Name = "none";
	public int Player5Kills;
	public int Player5Pos;
	public int Player5Spec;
	public Color Player5Col;
	public int Player5Numb;
	public string Player6Name = "none";
	public int Player6Kills;
	public int Player6Pos;
	public int Player6Spec;
	public Color Player6Col;
	public int Player6Numb;
	/// <summary>
	/// Row counter for the drawing loop in OnGUI, kept apart from the Xavier.numb counter that
	/// Update uses.
	/// </summary>
	private int numb;
	/// <summary>
	/// Scratch values for the slot being picked in a ranking pass. GuiKills starts each pick at -2,
	/// so even an empty slot (kills -1) beats it. GuiKillsB4 and GuiPlaceSub carry the previous
	/// pick's kills and the running place from one pick to the next.
	/// </summary>
	private string GuiName = "none";
	private int GuiKills;
	private int GuiDeaths;
	private int GuiIsSpec;
	private int GuiPlace;
	private int GuiPlaceSub;
	private int GuiKillsB4;
	public Texture ScoreBG;
	public Texture ScoreBG2;
	public int YourPlace;
	/// <summary>
	/// Count of slots whose name is not "none", rebuilt every frame in Update and published as
	/// Xavier.ActualPlayersIngameCount.
	/// </summary>
	private int PlayersAct;
	/// <summary>
	/// Makes BestPlayerScore come only from the first pick of each ranking pass.
	/// </summary>
	private int BestPlayerGot;
	/// <summary>
	/// Static, so all Scoreboard instances share it. It holds the kills of the top-ranked slot from
	/// the latest ranking pass.
	/// </summary>
	public static int BestPlayerScore;
	
	
	/// <summary>
	/// Caches the XavierSC component from the object named "PlayerName", then resets all six slots
	/// to empty ("none" with zeroed counters), PlayerCount to 1 and both derived counts to 0.
	/// GameObject.Find returns null when no active object has that name, and the GetComponent call
	/// then throws.
	/// </summary>
	public void Start(){
		Xavier = (XavierSC) GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		Xavier.numb=0;
		Xavier.PlayerCount=1;
		Xavier.Player1Name = "none";
		Xavier.Player1Kills = 0;
		Xavier.Player1Deaths = 0;
		Xavier.Player1TakeOutList = 0;
		Xavier.Player1Spec = 0;
		Xavier.Player1ActualIngame = 0;
		Xavier.Player2Name = "none";
		Xavier.Player2Kills = 0;
		Xavier.Player2Deaths = 0;
		Xavier.Player2TakeOutList = 0;
		Xavier.Player2Spec = 0;
		Xavier.Player2ActualIngame = 0;
		Xavier.Player3Name = "none";
		Xavier.Player3Kills = 0;
		Xavier.Player3Deaths = 0;
		Xavier.Player3TakeOutList = 0;
		Xavier.Player3Spec = 0;
		Xavier.Player3ActualIngame = 0;
		Xavier.Player4Name = "none";
		Xavier.Player4Kills = 0;
		Xavier.Player4Deaths = 0;
		Xavier.Player4TakeOutList = 0;
		Xavier.Player4Spec = 0;
		Xavier.Player4ActualIngame = 0;
		Xavier.Player5Name = "none";
		Xavier.Player5Kills = 0;
		Xavier.Player5Deaths = 0;
		Xavier.Player5TakeOutList = 0;
		Xavier.Player5Spec = 0;
		Xavier.Player5ActualIngame = 0;
		Xavier.Player6Name = "none";
		Xavier.Player6Kills = 0;
		Xavier.Player6Deaths = 0;
		Xavier.Player6TakeOutList = 0;
		Xavier.Player6Spec = 0;
		Xavier.Player6ActualIngame = 0;
		Xavier.SpectatorCount=0;
		Xavier.ActualPlayersIngameCount=0;
	}
	
	public void Update(){
		if(Application.loadedLevelName!="START"){
			
			// Once-per-second throttle. At a steady 60 fps the counter passes 1.0 after about 60
			// frames; the flag is then set and the counter restarts at 0.
			ScoreBoardRefreshCounter+=Time.deltaTime;
			if(ScoreBoardRefreshCounter >= 1.0f){
				ScoreBoardRefresh=1;
				ScoreBoardRefreshCounter=0;
			}
			
			// Rebuilt from zero every frame by the six checks below.
			PlayersAct=0;
			
			// An empty slot gets kills -1, so it ranks below any real player with 0 or more kills
			// but still above the -2 starting value of a pick. Its deaths and flags are zeroed so
			// they add nothing to SpectatorCount.
			if(Xavier.Player1Name=="none"){Xavier.Player1Kills = -1; Xavier.Player1Deaths = 0; Xavier.Player1Spec = 0; Xavier.Player1ActualIngame = 0;}else{PlayersAct++;}
			if(Xavier.Player2Name=="none"){Xavier.Player2Kills = -1; Xavier.Player2Deaths = 0; Xavier.Player2Spec = 0; Xavier.Player2ActualIngame = 0;}else{PlayersAct++;}
			if(Xavier.Player3Name=="none"){Xavier.Player3Kills = -1; Xavier.Player3Deaths = 0; Xavier.Player3Spec = 0; Xavier.Player3ActualIngame = 0;}else{PlayersAct++;}
			if(Xavier.Player4Name=="none"){Xavier.Player4Kills = -1; Xavier.Player4Deaths = 0; Xavier.Player4Spec = 0; Xavier.Player4ActualIngame = 0;}else{PlayersAct++;}
			if(Xavier.Player5Name=="none"){Xavier.Player5Kills = -1; Xavier.Player5Deaths = 0; Xavier.Player5Spec = 0; Xavier.Player5ActualIngame = 0;}else{PlayersAct++;}
			if(Xavier.Player6Name=="none"){Xavier.Player6Kills = -1; Xavier.Player6Deaths = 0; Xavier.Player6Spec = 0; Xavier.Player6ActualIngame = 0;}else{PlayersAct++;}

			// Ranking pass: a selection sort over the six slots that fills display rows
			// 1..PlayerCount in descending kill order.
			if(ScoreBoardRefresh==1){
				ScoreBoardRefresh=0;
				
				// Xavier.numb counts picks, and TakeOutList marks a slot already placed in this
				// pass, so every mark is cleared before the first pick.
				Xavier.numb=0;
				Xavier.Player1TakeOutList=0;
				Xavier.Player2TakeOutList=0;
				Xavier.Player3TakeOutList=0;
				Xavier.Player4TakeOutList=0;
				Xavier.Player5TakeOutList=0;
				Xavier.Player6TakeOutList=0;
				
				GuiPlace=0;
				GuiKillsB4=-1;
				GuiPlaceSub=0;
				GuiIsSpec=0;
				
				BestPlayerGot=0;
				
				// Every row is hidden first. Rows this pass does not fill, because PlayerCount is
				// lower or the pick was an empty slot, stay at -1 and OnGUI skips them.
				Player1Kills=-1;
				Player2Kills=-1;
				Player3Kills=-1;
				Player4Kills=-1;
				Player5Kills=-1;
				Player6Kills=-1;
				
				// Runs PlayerCount times. A PlayerCount of 0 or less leaves every row hidden, and
				// picks past the sixth have no row to store them in.
				while(Xavier.numb < Xavier.PlayerCount){
					Xavier.numb++;
					
					GuiName="none";
					GuiKills=-2;
					GuiDeaths=-2;
					GuiIsSpec=0;
					
					// The strict less-than keeps the earlier slot on equal kills, so ties are
					// ordered by slot number. Example: slot 1 "a" with 3 kills, slot 2 "b" with 5
					// and slot 3 "c" with 3 give the picks b, a, c.
					if(Xavier.Player1TakeOutList == 0 && GuiKills < Xavier.Player1Kills){
						GuiName=Xavier.Player1Name;
						GuiKills=Xavier.Player1Kills;
						GuiDeaths=Xavier.Player1Deaths;
						GuiIsSpec=Xavier.Player1Spec;
					}
					if(Xavier.Player2TakeOutList == 0 && GuiKills < Xavier.Player2Kills){
						GuiName=Xavier.Player2Name;
						GuiKills=Xavier.Player2Kills;
						GuiDeaths=Xavier.Player2Deaths;
						GuiIsSpec=Xavier.Player2Spec;
					}
					if(Xavier.Player3TakeOutList == 0 && GuiKills < Xavier.Player3Kills){
						GuiName=Xavier.Player3Name;
						GuiKills=Xavier.Player3Kills;
						GuiDeaths=Xavier.Player3Deaths;
						GuiIsSpec=Xavier.Player3Spec;	
					}
					if(Xavier.Player4TakeOutList == 0 && GuiKills < Xavier.Player4Kills){
						GuiName=Xavier.Player4Name;
						GuiKills=Xavier.Player4Kills;
						GuiDeaths=Xavier.Player4Deaths;
						GuiIsSpec=Xavier.Player4Spec;
					}
					if(Xavier.Player5TakeOutList == 0 && GuiKills < Xavier.Player5Kills){
						GuiName=Xavier.Player5Name;
						GuiKills=Xavier.Player5Kills;
						GuiDeaths=Xavier.Player5Deaths;
						GuiIsSpec=Xavier.Player5Spec;
					}
					if(Xavier.Player6TakeOutList == 0 && GuiKills < Xavier.Player6Kills){
						GuiName=Xavier.Player6Name;
						GuiKills=Xavier.Player6Kills;
						GuiDeaths=Xavier.Player6Deaths;
						GuiIsSpec=Xavier.Player6Spec;
					}
					
					
					// The first pick of a pass has the most kills, so its count becomes
					// BestPlayerScore. When all six slots are empty this is -1.
					if(BestPlayerGot==0){
						BestPlayerScore=GuiKills;
						BestPlayerGot=1;
					}
					
					// Marking goes by name, not by the slot that won, so every slot sharing the
					// picked name is removed at once. When an empty slot is picked, all "none"
					// slots are taken out together.
					if(GuiName==Xavier.Player1Name) Xavier.Player1TakeOutList=1;
					if(GuiName==Xavier.Player2Name) Xavier.Player2TakeOutList=1;
					if(GuiName==Xavier.Player3Name) Xavier.Player3TakeOutList=1;
					if(GuiName==Xavier.Player4Name) Xavier.Player4TakeOutList=1;
					if(GuiName==Xavier.Player5Name) Xavier.Player5TakeOutList=1;
					if(GuiName==Xavier.Player6Name) Xavier.Player6TakeOutList=1;
				
					// Dense ranking: the place rises only when kills differ from the previous
					// pick. In the example above, kills of 5, 3, 3 give places 1, 2, 2.
					if(GuiKillsB4==GuiKills){
					}else{
						GuiPlaceSub++;
					}
					
					GuiPlace=GuiPlaceSub;
					
					GuiKillsB4=GuiKills;
					
					// An empty pick stores no row, but it has already advanced the place counter
					// and the pick index.
					if(GuiName=="none") continue;
					// Pick N goes to row N. The name string must have at least five
					// comma-separated fields. Field 4 is the shown name, and fields 1 to 3 are
					// red, green and blue, parsed with the invariant culture so a dot is the
					// decimal separator on any system locale. Subtracting (0,0,0,0.4) keeps the
					// colour and lowers alpha from 1 to 0.6.
					if(Xavier.numb == 1){
						if(GuiName!=string.Empty) Player1Name=GuiName.Split(","[0])[4];
						Player1Kills=GuiKills;
						Player1Pos=GuiPlace;
						Player1Spec=GuiIsSpec;
						Player1Numb=Xavier.numb;
						Player1Col=new Color(float.Parse(GuiName.Split(","[0])[1],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[2],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[3],System.Globalization.CultureInfo.InvariantCulture.NumberFormat))-new Color(0,0,0,0.4f);
					}
					// Rows 2 to 6 repeat row 1's mapping, each keyed to its own pick index.
					if(Xavier.numb == 2){
						if(GuiName!=string.Empty) Player2Name=GuiName.Split(","[0])[4];
						Player2Kills=GuiKills;
						Player2Pos=GuiPlace;
						Player2Spec=GuiIsSpec;
						Player2Numb=Xavier.numb;
						Player2Col=new Color(float.Parse(GuiName.Split(","[0])[1],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[2],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[3],System.Globalization.CultureInfo.InvariantCulture.NumberFormat))-new Color(0,0,0,0.4f);
					}
					if(Xavier.numb == 3){
						if(GuiName!=string.Empty) Player3Name=GuiName.Split(","[0])[4];
						Player3Kills=GuiKills;
						Player3Pos=GuiPlace;
						Player3Spec=GuiIsSpec;
						Player3Numb=Xavier.numb;
						Player3Col=new Color(float.Parse(GuiName.Split(","[0])[1],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[2],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[3],System.Globalization.CultureInfo.InvariantCulture.NumberFormat))-new Color(0,0,0,0.4f);
					}
					if(Xavier.numb == 4){
						if(GuiName!=string.Empty) Player4Name=GuiName.Split(","[0])[4];
						Player4Kills=GuiKills;
						Player4Pos=GuiPlace;
						Player4Spec=GuiIsSpec;
						Player4Numb=Xavier.numb;
						Player4Col=new Color(float.Parse(GuiName.Split(","[0])[1],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[2],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[3],System.Globalization.CultureInfo.InvariantCulture.NumberFormat))-new Color(0,0,0,0.4f);
					}
					if(Xavier.numb == 5){
						if(GuiName!=string.Empty) Player5Name=GuiName.Split(","[0])[4];
						Player5Kills=GuiKills;
						Player5Pos=GuiPlace;
						Player5Spec=GuiIsSpec;
						Player5Numb=Xavier.numb;
						Player5Col=new Color(float.Parse(GuiName.Split(","[0])[1],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[2],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[3],System.Globalization.CultureInfo.InvariantCulture.NumberFormat))-new Color(0,0,0,0.4f);
					}
					if(Xavier.numb == 6){
						if(GuiName!=string.Empty) Player6Name=GuiName.Split(","[0])[4];
						Player6Kills=GuiKills;
						Player6Pos=GuiPlace;
						Player6Spec=GuiIsSpec;
						Player6Numb=Xavier.numb;
						Player6Col=new Color(float.Parse(GuiName.Split(","[0])[1],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[2],System.Globalization.CultureInfo.InvariantCulture.NumberFormat),float.Parse(GuiName.Split(","[0])[3],System.Globalization.CultureInfo.InvariantCulture.NumberFormat))-new Color(0,0,0,0.4f);
					}
				
				}
			}
			
		}
		
		// These two lines sit outside the level check, so they are still written in the "START"
		// level, where PlayersAct keeps its value from the last frame outside it. SpectatorCount
		// is the plain sum of the six Spec values, so two slots with Spec 1 give 2.
		Xavier.SpectatorCount = Xavier.Player1Spec + Xavier.Player2Spec + Xavier.Player3Spec + Xavier.Player4Spec + Xavier.Player5Spec + Xavier.Player6Spec;
		Xavier.ActualPlayersIngameCount=PlayersAct;
	}
	
	/// <summary>
	/// Draws each filled row on the matching pass of a row counter running 1..PlayerCount. Since
	/// Update sets row N's Numb to N, row N is drawn on pass N and its height on screen follows
	/// from that index. OnGUI can run several times per frame, and every call recomputes all
	/// positions from fields.
	/// </summary>
	public void OnGUI(){
		if(Application.loadedLevelName!="START"){
			// Applies the assigned font to every label drawn below.
			GUI.skin.font=font;
			
			numb = 0;
			while(numb < Xavier.PlayerCount){
				numb++;
				
				// In-match list, anchored at the top-left. Row N's text sits at y = -15 + 30N (15,
				// 45, 75 ...). Its background rect starts at y = -50 + 30N and is 300x100, and
				// ScaleToFit at aspect 6 fits the texture to a 300x50 strip centred in that rect.
				if(Xavier.MatchFinish == 0){
					// Kills of -1 marks a row the last ranking pass left unfilled, so it is not
					// drawn.
					if(Player1Numb == numb && Player1Kills != -1){
						GUI.color=Player1Col;
						// Spectators get the tint at half strength. Multiplying a Color scales
						// alpha too, so 0.6 becomes 0.3.
						if(Player1Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(0,-50+(numb*30),300,100),ScoreBG,ScaleMode.ScaleToFit,true,6.0f);
						// Each label is drawn twice: first in colorB, shifted 2 pixels right and
						// down as a shadow, then in colorW on top. Spectators show the name
						// without a place, with "Load" where the kill count would be.
						GUI.color=colorB;
						if(Player1Spec == 0){
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),Player1Pos+". "+Player1Name);
							GUI.Label(new Rect(202,-15+(numb*30)+2,800,50),"K: "+Player1Kills);
						}else{
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),""+Player1Name);
							GUI.Label(new Rect(199,-15+(numb*30)+2,800,50),"Load");
						}
						GUI.color=colorW;
						if(Player1Spec == 0){
							GUI.Label(new Rect(15,-15+(numb*30),800,50),Player1Pos+". "+Player1Name);
							GUI.Label(new Rect(200,-15+(numb*30),800,50),"K: "+Player1Kills);
						}else{
							GUI.Label(new Rect(15,-15+(numb*30),800,50),""+Player1Name);
							GUI.Label(new Rect(197,-15+(numb*30),800,50),"Load");
						}
					}
					// Rows 2 to 6 use the same drawing, each with its own fields.
					if(Player2Numb == numb && Player2Kills != -1){
						GUI.color=Player2Col;
						if(Player2Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(0,-50+(numb*30),300,100),ScoreBG,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player2Spec == 0){
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),Player2Pos+". "+Player2Name);
							GUI.Label(new Rect(202,-15+(numb*30)+2,800,50),"K: "+Player2Kills);	
						}else{
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),""+Player2Name);
							GUI.Label(new Rect(199,-15+(numb*30)+2,800,50),"Load");
						}
						GUI.color=colorW;
						if(Player2Spec == 0){
							GUI.Label(new Rect(15,-15+(numb*30),800,50),Player2Pos+". "+Player2Name);
							GUI.Label(new Rect(200,-15+(numb*30),800,50),"K: "+Player2Kills);	
						}else{
							GUI.Label(new Rect(15,-15+(numb*30),800,50),""+Player2Name);
							GUI.Label(new Rect(197,-15+(numb*30),800,50),"Load");
						}
					}
					if(Player3Numb == numb && Player3Kills != -1){
						GUI.color=Player3Col;
						if(Player3Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(0,-50+(numb*30),300,100),ScoreBG,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player3Spec == 0){
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),Player3Pos+". "+Player3Name);			
							GUI.Label(new Rect(202,-15+(numb*30)+2,800,50),"K: "+Player3Kills);
						}else{
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),""+Player3Name);
							GUI.Label(new Rect(199,-15+(numb*30)+2,800,50),"Load");
						}
						GUI.color=colorW;
						if(Player3Spec == 0){
							GUI.Label(new Rect(15,-15+(numb*30),800,50),Player3Pos+". "+Player3Name);			
							GUI.Label(new Rect(200,-15+(numb*30),800,50),"K: "+Player3Kills);	
						}else{
							GUI.Label(new Rect(15,-15+(numb*30),800,50),""+Player3Name);
							GUI.Label(new Rect(197,-15+(numb*30),800,50),"Load");
						}
					}
					if(Player4Numb == numb && Player4Kills != -1){
						GUI.color=Player4Col;
						if(Player4Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(0,-50+(numb*30),300,100),ScoreBG,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player4Spec == 0){
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),Player4Pos+". "+Player4Name);
							GUI.Label(new Rect(202,-15+(numb*30)+2,800,50),"K: "+Player4Kills);	
						}else{
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),""+Player4Name);
							GUI.Label(new Rect(199,-15+(numb*30)+2,800,50),"Load");
						}
						GUI.color=colorW;
						if(Player4Spec == 0){
							GUI.Label(new Rect(15,-15+(numb*30),800,50),Player4Pos+". "+Player4Name);
							GUI.Label(new Rect(200,-15+(numb*30),800,50),"K: "+Player4Kills);	
						}else{
							GUI.Label(new Rect(15,-15+(numb*30),800,50),""+Player4Name);
							GUI.Label(new Rect(197,-15+(numb*30),800,50),"Load");
						}
					}
					if(Player5Numb == numb && Player5Kills != -1){
						GUI.color=Player5Col;
						if(Player5Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(0,-50+(numb*30),300,100),ScoreBG,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player5Spec == 0){
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),Player5Pos+". "+Player5Name);			
							GUI.Label(new Rect(202,-15+(numb*30)+2,800,50),"K: "+Player5Kills);
						}else{
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),""+Player5Name);
							GUI.Label(new Rect(199,-15+(numb*30)+2,800,50),"Load");
						}
						GUI.color=colorW;
						if(Player5Spec == 0){
							GUI.Label(new Rect(15,-15+(numb*30),800,50),Player5Pos+". "+Player5Name);			
							GUI.Label(new Rect(200,-15+(numb*30),800,50),"K: "+Player5Kills);	
						}else{
							GUI.Label(new Rect(15,-15+(numb*30),800,50),""+Player5Name);
							GUI.Label(new Rect(197,-15+(numb*30),800,50),"Load");
						}
					}
					if(Player6Numb == numb && Player6Kills != -1){
						GUI.color=Player6Col;
						if(Player6Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(0,-50+(numb*30),300,100),ScoreBG,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player6Spec == 0){
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),Player6Pos+". "+Player6Name);
							GUI.Label(new Rect(202,-15+(numb*30)+2,800,50),"K: "+Player6Kills);	
						}else{
							GUI.Label(new Rect(17,-15+(numb*30)+2,800,50),""+Player6Name);
							GUI.Label(new Rect(199,-15+(numb*30)+2,800,50),"Load");
						}
						GUI.color=colorW;
						if(Player6Spec == 0){
							GUI.Label(new Rect(15,-15+(numb*30),800,50),Player6Pos+". "+Player6Name);
							GUI.Label(new Rect(200,-15+(numb*30),800,50),"K: "+Player6Kills);	
						}else{
							GUI.Label(new Rect(15,-15+(numb*30),800,50),""+Player6Name);
							GUI.Label(new Rect(197,-15+(numb*30),800,50),"Load");
						}
					}
				}
				
				// End-of-match list, drawn only while both flags are 1. Rows start at
				// Screen.width/2 - 130 and are pushed down by 40% of the screen height. On a
				// 1080-pixel-high screen, row 1's text lands at y = -15 + 30 + 432 = 447.
				// Spectators show "Spec", moved 12 pixels right of where the kill count would be.
				if(Xavier.MatchFinish == 1 && Xavier.MatchFinishShow==1){
					if(Player1Numb == numb && Player1Kills != -1){
						// Uses the same tint, spectator dimming and shadow-then-text order as the
						// in-match list, with the ScoreBG2 texture and slightly wider text
						// offsets.
						GUI.color=Player1Col;
						if(Player1Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(Screen.width/2-130,-50+(numb*30)+(Screen.height*0.4f),300,100),ScoreBG2,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player1Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),Player1Pos+". "+Player1Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"K: "+Player1Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),""+Player1Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2+12,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"Spec");
						}
						GUI.color=colorW;
						if(Player1Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),Player1Pos+". "+Player1Name);
							GUI.Label(new Rect(Screen.width/2-130+204,-15+(numb*30)+(Screen.height*0.4f),800,50),"K: "+Player1Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),""+Player1Name);
							GUI.Label(new Rect(Screen.width/2-130+204+12,-15+(numb*30)+(Screen.height*0.4f),800,50),"Spec");
						}
					}
					if(Player2Numb == numb && Player2Kills != -1){
						GUI.color=Player2Col;
						if(Player2Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(Screen.width/2-130,-50+(numb*30)+(Screen.height*0.4f),300,100),ScoreBG2,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player2Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),Player2Pos+". "+Player2Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"K: "+Player2Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),""+Player2Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2+12,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"Spec");
						}
						GUI.color=colorW;
						if(Player2Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),Player2Pos+". "+Player2Name);
							GUI.Label(new Rect(Screen.width/2-130+204,-15+(numb*30)+(Screen.height*0.4f),800,50),"K: "+Player2Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),""+Player2Name);
							GUI.Label(new Rect(Screen.width/2-130+204+12,-15+(numb*30)+(Screen.height*0.4f),800,50),"Spec");
						}
					}
					if(Player3Numb == numb && Player3Kills != -1){
						GUI.color=Player3Col;
						if(Player3Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(Screen.width/2-130,-50+(numb*30)+(Screen.height*0.4f),300,100),ScoreBG2,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player3Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),Player3Pos+". "+Player3Name);			
							GUI.Label(new Rect(Screen.width/2-130+204+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"K: "+Player3Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),""+Player3Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2+12,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"Spec");	
						}
						GUI.color=colorW;
						if(Player3Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),Player3Pos+". "+Player3Name);			
							GUI.Label(new Rect(Screen.width/2-130+204,-15+(numb*30)+(Screen.height*0.4f),800,50),"K: "+Player3Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),""+Player3Name);
							GUI.Label(new Rect(Screen.width/2-130+204+12,-15+(numb*30)+(Screen.height*0.4f),800,50),"Spec");
						}
					}
					if(Player4Numb == numb && Player4Kills != -1){
						GUI.color=Player4Col;
						if(Player4Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(Screen.width/2-130,-50+(numb*30)+(Screen.height*0.4f),300,100),ScoreBG2,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player4Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),Player4Pos+". "+Player4Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"K: "+Player4Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),""+Player4Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2+12,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"Spec");
						}
						GUI.color=colorW;
						if(Player4Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),Player4Pos+". "+Player4Name);
							GUI.Label(new Rect(Screen.width/2-130+204,-15+(numb*30)+(Screen.height*0.4f),800,50),"K: "+Player4Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),""+Player4Name);
							GUI.Label(new Rect(Screen.width/2-130+204+12,-15+(numb*30)+(Screen.height*0.4f),800,50),"Spec");
						}
					}
					if(Player5Numb == numb && Player5Kills != -1){
						GUI.color=Player5Col;
						if(Player5Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(Screen.width/2-130,-50+(numb*30)+(Screen.height*0.4f),300,100),ScoreBG2,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player5Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),Player5Pos+". "+Player5Name);			
							GUI.Label(new Rect(Screen.width/2-130+204+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"K: "+Player5Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),""+Player5Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2+12,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"Spec");
						}
						GUI.color=colorW;
						if(Player5Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),Player5Pos+". "+Player5Name);			
							GUI.Label(new Rect(Screen.width/2-130+204,-15+(numb*30)+(Screen.height*0.4f),800,50),"K: "+Player5Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),""+Player5Name);
							GUI.Label(new Rect(Screen.width/2-130+204+12,-15+(numb*30)+(Screen.height*0.4f),800,50),"Spec");
						}
					}
					if(Player6Numb == numb && Player6Kills != -1){
						GUI.color=Player6Col;
						if(Player6Spec == 1) GUI.color*=0.5f;
						GUI.DrawTexture(new Rect(Screen.width/2-130,-50+(numb*30)+(Screen.height*0.4f),300,100),ScoreBG2,ScaleMode.ScaleToFit,true,6.0f);
						GUI.color=colorB;
						if(Player6Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),Player6Pos+". "+Player6Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"K: "+Player6Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19+2,-15+(numb*30)+2+(Screen.height*0.4f),800,50),""+Player6Name);
							GUI.Label(new Rect(Screen.width/2-130+204+2+12,-15+(numb*30)+2+(Screen.height*0.4f),800,50),"Spec");
						}
						GUI.color=colorW;
						if(Player6Spec == 0){
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),Player6Pos+". "+Player6Name);
							GUI.Label(new Rect(Screen.width/2-130+204,-15+(numb*30)+(Screen.height*0.4f),800,50),"K: "+Player6Kills);
						}else{
							GUI.Label(new Rect(Screen.width/2-130+19,-15+(numb*30)+(Screen.height*0.4f),800,50),""+Player6Name);
							GUI.Label(new Rect(Screen.width/2-130+204+12,-15+(numb*30)+(Screen.height*0.4f),800,50),"Spec");
						}
					}
				}
			}
			
			
			
		}//end if
	}
}
