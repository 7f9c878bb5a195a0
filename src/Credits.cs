/*
 * Draws a fixed credits screen with Unity's immediate-mode GUI and returns to the START scene
 * through the fade shared with Fadein. OnGUI redraws every element on each GUI event: a faint
 * band, a background image, centered headers and names, two underline bars, a logo strip with
 * captions, and a Back button. Each text is drawn twice, first a black copy shifted two pixels
 * right and down as a shadow, then a white copy on top. Back sets Fadein.go to 2, and once Fadein
 * reports 3, Update loads START.
 */
using UnityEngine;

[System.Serializable]
public class Credits : MonoBehaviour
{

	/// <summary>
	/// Scratch value holding the pixel width of whichever string is about to be centered, measured
	/// with the font currently set on the skin.
	/// </summary>
	private int NameWidth;
	public Font font;
	public Font fontBig;
	public Font fontBignotSo;
	
	public Texture Unterstrich;
	public Texture Logos;
	public Font fontsmall;
	
	public Texture rat;	
	public Texture grau;	
		

void Start ()
{
}

void Update ()
{
	// Fadein sets go to 3 only after its fade to black finishes, so the scene switches while the
	// screen is fully dark.
	if (Fadein.go == 3)	
		Application.LoadLevel("START");


}
	
	
/// <summary>
/// Vertical offsets added to element y positions: runta shifts only the thanks block, rauf only the
/// top three text lines, while runta2 and raufNochmal shift every element except the two background
/// images.
/// </summary>
int runta = 48;
int runta2 = 28;
int rauf = -25;
int raufNochmal = -15;	

void OnGUI ()
{
	// Reset to opaque on every call because the Back section at the end leaves the skin background
	// transparent.
	Color backColor = GUI.backgroundColor;
	backColor.a = 1;
	GUI.backgroundColor = backColor;

	// Near-transparent tint; the 9999-wide rect covers any ordinary screen width, giving a
	// 444-pixel band centered vertically.
	GUI.color = new Color(1,1,1, 0.034f);
	GUI.DrawTexture(new Rect(0,Screen.height / 2 - 222,9999,444), grau, ScaleMode.StretchToFill, true, 0);

	GUI.color = new Color(1,1,1, 0.3f);
	GUI.DrawTexture(new Rect(Screen.width / 2 - 738,Screen.height / 2 -512,1024,1024), rat, ScaleMode.ScaleToFit, true, 0);
	
	
	GUI.skin.font = fontBignotSo;
	// Centering puts x half the measured width left of center; for a 1024-wide screen and
	// 200-pixel text, x = 412. The width must be measured again after each font change.
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Design, Code and Art:")).x;
	GUI.color = new Color(0,0,0, 1);
	// With the current offsets, y = H/2 - 240 + 40 + 28 - 25 - 15 = H/2 - 212, plus 2 for the
	// shadow, so 174 on a 768-high screen.
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-240 +2 +40 +runta2 +rauf +raufNochmal, 600, 40),"Design, Code and Art:");		
	GUI.color = new Color(1,1,1, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-240 +40 +runta2 +rauf +raufNochmal, 600, 40),"Design, Code and Art:");
	
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Aron Feldkamper ( )")).x;
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-240 +2 +70 +runta2 +rauf +raufNochmal, 600, 40),"Aron Feldkamper ( )");
	// This letter sits at a fixed x rather than a measured one, moves 7 pixels further right in
	// the web player, and is raised 2 pixels above the name line.
	if(Application.isWebPlayer)
		GUI.Label(new Rect(Screen.width / 2 + 83 +2 +7,Screen.height/2-240 +70 +runta2 -2 +2 +rauf +raufNochmal, 600, 40),"c");
	else
		GUI.Label(new Rect(Screen.width / 2 + 83 +2,Screen.height/2-240 +70 +runta2 -2 +2 +rauf +raufNochmal, 600, 40),"c");
	GUI.color = new Color(1,1,1, 1);	
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-240 +70 +runta2 +rauf +raufNochmal, 600, 40),"Aron Feldkamper ( )");
	if(Application.isWebPlayer)
		GUI.Label(new Rect(Screen.width / 2 + 83 +7,Screen.height/2-240 +70 +runta2 -2 +rauf +raufNochmal, 600, 40),"c");
	else
		GUI.Label(new Rect(Screen.width / 2 + 83,Screen.height/2-240 +70 +runta2 -2 +rauf +raufNochmal, 600, 40),"c");
	
	// The underlines start from H/2 - 200 and leave out rauf, so changing rauf moves the text
	// above them but not the bars.
	GUI.DrawTexture(new Rect(Screen.width / 2 - 128,Screen.height/2-200 +67 +runta2 +raufNochmal, 256, 16), Unterstrich, ScaleMode.ScaleToFit, true, 0);
	
	GUI.DrawTexture(new Rect(Screen.width / 2 - 128,Screen.height/2-200 +220 +runta2 +22 +raufNochmal, 256, 16), Unterstrich, ScaleMode.ScaleToFit, true, 0);	
	
	GUI.skin.font = font;
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Cryo-Room Concept by Tobias Reindl")).x;
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-240 +2 +70 +33 +runta2 +rauf +raufNochmal, 600, 40),"Cryo-Room Concept by Tobias Reindl");	
	GUI.color = new Color(1,1,1, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-240 +70 +33 +runta2 +rauf +raufNochmal, 600, 40),"Cryo-Room Concept by Tobias Reindl");
	
	GUI.skin.font = fontBignotSo;
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Special Thanks to:")).x;
	GUI.color = new Color(0,0,0, 1);
	// The thanks block is placed by runta instead of rauf, and each name below it adds 22 pixels
	// to the line above.
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-165 +2 +runta +runta2 +raufNochmal, 500, 40),"Special Thanks to:");
	GUI.color = new Color(1,1,1, 1);	
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-165 +runta +runta2 +raufNochmal, 500, 40),"Special Thanks to:");
	
	GUI.skin.font = font;
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Marta Kellner <3")).x;	
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-130 +2 +runta +runta2 +raufNochmal, 200, 40),"Marta Kellner <3");
	GUI.color = new Color(1,1,1, 1);	
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-130 +runta +runta2 +raufNochmal, 200, 40),"Marta Kellner <3");
	

	
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Jonas Pfeifer - video.example")).x;	
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-130 +22 +2 +runta +runta2 +raufNochmal, 500, 40),"Jonas Pfeifer - video.example");
	GUI.color = new Color(1,1,1, 1);	
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-130 +22 +runta +runta2 +raufNochmal, 500, 40),"Jonas Pfeifer - video.example");
	
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Felix Brandner")).x;	
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-130 +44 +2 +runta +runta2 +raufNochmal, 500, 40),"Felix Brandner");
	GUI.color = new Color(1,1,1, 1);	
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-130 +44 +runta +runta2 +raufNochmal, 500, 40),"Felix Brandner");
	
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Stefan Lorenz")).x;	
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-130 +66 +2 +runta +runta2 +raufNochmal, 500, 40),"Stefan Lorenz");
	GUI.color = new Color(1,1,1, 1);		
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-130 +66 +runta +runta2 +raufNochmal, 500, 40),"Stefan Lorenz");
	
	NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Niklas Hofbauer")).x;	
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2-130 +66 +22 +2 +runta +runta2 +raufNochmal, 500, 40),"Niklas Hofbauer");	
	GUI.color = new Color(1,1,1, 1);		
	GUI.Label(new Rect(Screen.width / 2 - NameWidth/2,Screen.height/2-130 +66 +22 +runta +runta2 +raufNochmal, 500, 40),"Niklas Hofbauer");
	

	
	GUI.DrawTexture(new Rect(Screen.width / 2 -256, Screen.height/2-50 +runta2 +22 +raufNochmal, 512, 256), Logos, ScaleMode.ScaleToFit, true, 0);
	
	GUI.skin.font = fontsmall;
	GUI.color = new Color(0,0,0, 1);
	GUI.Label(new Rect(Screen.width / 2 -150 +2,Screen.height/2+50 +66 +2 +runta2 +22 +raufNochmal, 500, 40),"Exitgames.com");
	GUI.color = new Color(1,1,1, 1);
	GUI.Label(new Rect(Screen.width / 2 -150,Screen.height/2+50 +66 +runta2 +22 +raufNochmal, 500, 40),"Exitgames.com");
	
	GUI.color = new Color(0,0,0, 1);	
	GUI.Label(new Rect(Screen.width / 2 + 75 +2,Screen.height/2+50 +66 +2 +runta2+22 +raufNochmal, 500, 40),"GameStudio.example");
	GUI.color = new Color(1,1,1, 1);		
	GUI.Label(new Rect(Screen.width / 2 + 75,Screen.height/2+50 +66 +runta2 +22 +raufNochmal, 500, 40),"GameStudio.example");


	
		// Transparent background so the button shows only its white text over the black label
		// drawn just before it; that shadow is offset 2 right and 6 down.
		backColor = GUI.backgroundColor;
		backColor.a = 0;
		GUI.backgroundColor = backColor;
		GUI.skin.font = fontBignotSo;
		GUI.color = new Color(0,0,0, 1);
		NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize (new GUIContent("Back")).x;
		GUI.Label(new Rect(Screen.width / 2 - NameWidth/2 +2,Screen.height/2+150 +6 +runta2 +22 +raufNochmal, 500, 40),"Back");
		GUI.color = new Color(1,1,1, 1);	
		// Setting go to 2 starts Fadein's fade to black, which in turn leads Update to load START.
		if(GUI.Button(new Rect(Screen.width / 2 - 40,Screen.height/2+150 +runta2 +22 +raufNochmal, 80, 40),"Back"))
		{
				Fadein.go = 2;
		}
		
}

}
