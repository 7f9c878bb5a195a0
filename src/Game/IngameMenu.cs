/*
 * Shows an in-game options panel with Unity's immediate-mode GUI and writes the player's choices
 * into the static fields of MainSettings. Update opens and closes the panel on the configured menu
 * key. When the panel closes, Update saves every setting to PlayerPrefs. Update also keeps the
 * main camera's field of view in step with the FOV setting. While the panel is open, OnGUI draws
 * it, records the last pressed key, and starts the ChangeInput coroutine when a binding button is
 * clicked. OnGUI and the coroutine share GetInput and INPUT: OnGUI writes the key, the coroutine
 * reads it, and INPUT stops a second rebind from starting while one is waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class IngameMenu : MonoBehaviour {
	
	/// <summary>
	/// Panel state that other scripts can read through the class: 1 means open and drawn, 0 means
	/// closed. Start resets it, so each new instance begins closed.
	/// </summary>
	[NonSerialized] public static int OptionsOpen;
	/// <summary>
	/// Scratch width in pixels of the text being centred. Each label measures its text into it and
	/// subtracts half, so a 100 px wide word centred on x starts at x - 50.
	/// </summary>
	int NameWidth;
	
	public Font font;
	public Font fontSmall;
	public Font fontBignotSo;
	public Font fontBignotSo2;
	public Font fontBigPLAY;
	public Font fontBig;
	public Font fontVeryBig;
	/// <summary>
	/// Shadow and face colours. Most text is drawn twice: first in colorB, shifted 2 or 3 pixels
	/// right and down, then in colorW at the true place.
	/// </summary>
	public Color colorB;
	public Color colorW;
	public Texture Settings_RankingBG;
	public Texture Unterstrich;
	public GUIStyle InputButton1;
	public GUIStyle InputButtonSpace;
	public GUIStyle InputButtonResL;
	public GUIStyle InputButtonResR;
	
	/// <summary>
	/// Subtracted from every x position of the panel. At 400 it cancels the +400 in the background
	/// rectangle, so the background's left edge sits at Screen.width/2-249. The controls then
	/// centre on Screen.width/2+5.
	/// </summary>
	float XUmschalt = 400;
	
	float XPutAwaYLeft;
	float XPutAwaYRight;
	float XAlphaLeft = 1;
	/// <summary>
	/// Opacity of the whole panel. It is reapplied through SetGUIAlpha after each change of
	/// GUI.color.
	/// </summary>
	float XAlphaRight = 1;
	/// <summary>
	/// 1 while ChangeInput waits for a key, 0 otherwise. Binding buttons ignore clicks while it is
	/// 1.
	/// </summary>
	int INPUT;
	/// <summary>
	/// Last key code seen by OnGUI while the panel is open. ChangeInput clears it to None before
	/// waiting and takes any other value as the new binding.
	/// </summary>
	KeyCode GetInput;
	/// <summary>
	/// Drawn over a binding slot whose key is None, that is, while that slot waits for a new key.
	/// </summary>
	public Texture MinputButton;
	public Texture MinputButtonSpace;
	GameObject cam;
	
	void  Start (){
		// The scene needs an object named Main Camera that has a camera, because Update uses this
		// reference every frame.
		cam = GameObject.Find("Main Camera");
		
		OptionsOpen = 0;
		
	}
		
	void  Update (){
		
		// The menu key toggles the panel. Opening only flips the flag. Closing also writes each
		// setting to PlayerPrefs, with key codes stored as their integer enum values.
		if(Input.GetKeyDown(MainSettings.InputIngameMenu)){
			if(OptionsOpen==0)OptionsOpen = 1;else{
				OptionsOpen = 0;
				PlayerPrefs.SetInt("InputForward", (int)MainSettings.InputForward);
				PlayerPrefs.SetInt("InputBackward", (int)MainSettings.InputBackward);
				PlayerPrefs.SetInt("InputLeft", (int)MainSettings.InputLeft);
				PlayerPrefs.SetInt("InputRight", (int)MainSettings.InputRight);
				PlayerPrefs.SetInt("InputJump", (int)MainSettings.InputJump);
				PlayerPrefs.SetFloat("InputMousespeed", MainSettings.InputMousespeed);
				PlayerPrefs.SetInt("InputIngameMenu", (int)MainSettings.InputIngameMenu);
				PlayerPrefs.SetInt("InputFullscreen", (int)MainSettings.InputFullscreen);
				PlayerPrefs.SetInt("InputChat", (int)MainSettings.InputChat);
				// The resolution is stored as its index into MainSettings.Myresolutions, not as a
				// width and height.
				PlayerPrefs.SetInt("CurrentRes", MainSettings.CurrentRes);
				PlayerPrefs.SetFloat("InputAudioVolume", MainSettings.InputAudioVolume);
				PlayerPrefs.SetInt("FOV", MainSettings.FOV);
				PlayerPrefs.SetInt("MouseYinv", MainSettings.MouseYinv);
			}
		}
		
		// FOV holds tenths of the angle; the slider limits it to 6 to 16, which gives 60 to 160
		// degrees. The comparison skips writing an unchanged value every frame.
		if(cam.camera.fieldOfView != MainSettings.FOV*10)cam.camera.fieldOfView = MainSettings.FOV*10;
		
	}
	
	/// <summary>
	/// Changes only the alpha of GUI.color. Assigning GUI.color also replaces its alpha, so callers
	/// call this after every colour change.
	/// </summary>
	static void SetGUIAlpha (float alpha){
		Color c = GUI.color;
		c.a = alpha;
		GUI.color = c;
	}
	
	/// <summary>
	/// Same as SetGUIAlpha, for GUI.backgroundColor. At 0 the background tint of buttons and
	/// sliders drawn afterwards is hidden; at 1 it shows.
	/// </summary>
	static void SetBackgroundAlpha (float alpha){
		Color c = GUI.backgroundColor;
		c.a = alpha;
		GUI.backgroundColor = c;
	}
	
	void  OnGUI (){
		
		
		
		// While the panel is closed, nothing is drawn and no keys are captured.
		if(OptionsOpen == 1){
			
			// A lower depth draws in front of OnGUI scripts with a higher depth, so the panel
			// covers other immediate-mode GUI.
			GUI.depth = -50;
			Event e = Event.current;
			// Any key event, down or up, overwrites GetInput. Character events carry keyCode None,
			// and ChangeInput ignores None.
			if(e.isKey){
				GetInput = e.keyCode;
			}
			
			// Volume and field of view are applied live on every draw while the sliders move, not
			// only when the panel closes.
			AudioListener.volume = MainSettings.InputAudioVolume;
			
			GameObject.Find("Main Camera").camera.fieldOfView = MainSettings.FOV * 10;
			// DeathCamera is optional. It is looked up once for the null test and again for the
			// assignment.
			if(GameObject.Find("DeathCamera")!=null)GameObject.Find("DeathCamera").camera.fieldOfView = MainSettings.FOV * 10;
			
			GUI.color = colorW;
			SetGUIAlpha(XAlphaRight);
			// Background 512 by 600 pixels, centred vertically: its top is 300 pixels above the
			// screen centre.
			GUI.DrawTexture(new Rect(Screen.width/2-256+7+400-XUmschalt,Screen.height/2-300, 512, 600), Settings_RankingBG);	
		
			GUI.skin.font = fontBignotSo;
			// Measured only after the font is set, because CalcSize uses the skin's current font.
			NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Options")).x;

			GUI.color = colorB;
			SetGUIAlpha(XAlphaRight);
			// Shadow copy, 3 pixels right and down; the face copy on the next label covers it.
			GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+3-XUmschalt,Screen.height/2-275+3 ,320,60), "Options");
				GUI.color = colorW;	
				SetGUIAlpha(XAlphaRight);
			GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2-275 ,320,60), "Options");
				
				GUI.DrawTexture(new Rect(Screen.width/2+405-128-XUmschalt,Screen.height/2-240, 256, 16), Unterstrich, ScaleMode.ScaleToFit);	
				
				GUI.skin.font = font;
				NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Movement")).x;
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2-220-2+2 ,320,60), "Movement");
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2-220-2 ,320,60), "Movement");
				
				NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Jump")).x;
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2-220+130+2 ,320,60), "Jump");
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2-220+130 ,320,60), "Jump");

				// Background alpha 1 lets the binding buttons show their own style.
				SetBackgroundAlpha(1);
				// GUI.Button runs before INPUT is tested, so the button still draws and takes the
				// click while a rebind is pending, but no second coroutine starts. The old key
				// goes to the coroutine so that a left click can restore it. Setting the binding
				// to None shows the waiting marker and hides the key label.
				if(GUI.Button(new Rect(Screen.width/2+406-22-XUmschalt,Screen.height/2-202+10 ,44,44), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputForward,"Forward"));
					MainSettings.InputForward = KeyCode.None;
				}
				if(MainSettings.InputForward == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406-32-XUmschalt,Screen.height/2-202 ,64,64), MinputButton, ScaleMode.ScaleToFit);
				}
				
				
				// Backward sits 56 px below Forward, with Left and Right 45 px to either side of
				// it, forming a cross of four slots.
				if(GUI.Button(new Rect(Screen.width/2+406-22-XUmschalt,Screen.height/2-202+56 ,44,44), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputBackward,"Backward"));
					MainSettings.InputBackward = KeyCode.None;
				}
				if(MainSettings.InputBackward == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406-32-XUmschalt,Screen.height/2-202+45 ,64,64), MinputButton, ScaleMode.ScaleToFit);
				}
				
				if(GUI.Button(new Rect(Screen.width/2+406-22-45-XUmschalt,Screen.height/2-202+56 ,44,44), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputLeft,"Left"));
					MainSettings.InputLeft = KeyCode.None;
				}
				if(MainSettings.InputLeft == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406-32-45-XUmschalt,Screen.height/2-202+45 ,64,64), MinputButton, ScaleMode.ScaleToFit);
				}
					
				
				if(GUI.Button(new Rect(Screen.width/2+406-22+45-XUmschalt,Screen.height/2-202+56 ,44,44), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputRight,"Right"));
					MainSettings.InputRight = KeyCode.None;
				}
				if(MainSettings.InputRight == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406+45-32-XUmschalt,Screen.height/2-202+45 ,64,64), MinputButton, ScaleMode.ScaleToFit);
				}
				
				
				
				
				
				
				// Jump uses a wider 128 by 64 button with its own style and waiting marker.
				if(GUI.Button(new Rect(Screen.width/2+406-64-XUmschalt,Screen.height/2-202+45+80 ,128,64), string.Empty, InputButtonSpace) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputJump,"Jump"));
					MainSettings.InputJump = KeyCode.None;
				}
				if(MainSettings.InputJump == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406-64-XUmschalt,Screen.height/2-202+45+80 ,128,64), MinputButtonSpace);
				}
				
				
				// The menu, fullscreen and chat slots use smaller 30 px buttons, each 44 px below
				// the one before.
				if(GUI.Button(new Rect(Screen.width/2+406-15+45+20-XUmschalt,Screen.height/2-202+56+179 ,30,30), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputIngameMenu,"IngameMenu"));
					MainSettings.InputIngameMenu = KeyCode.None;
				}
				if(MainSettings.InputIngameMenu == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406+45-25+20-XUmschalt,Screen.height/2-202+45+180 ,50,50), MinputButton, ScaleMode.ScaleToFit);
				}
					
				
				if(GUI.Button(new Rect(Screen.width/2+406-15+32+20-XUmschalt,Screen.height/2-202+56+179+44 ,30,30), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputFullscreen,"Fullscreen"));
					MainSettings.InputFullscreen = KeyCode.None;
				}
				if(MainSettings.InputFullscreen == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406+32-25+20-XUmschalt,Screen.height/2-202+45+180+44 ,50,50), MinputButton, ScaleMode.ScaleToFit);
				}
					
				
				if(GUI.Button(new Rect(Screen.width/2+406-15+32+20-80-10-XUmschalt,Screen.height/2-202+56+179+44+44 ,30,30), string.Empty, InputButton1) && INPUT == 0){
					StartCoroutine(ChangeInput(MainSettings.InputChat,"Chat"));
					MainSettings.InputChat = KeyCode.None;
				}
				
				if(MainSettings.InputChat == KeyCode.None){
					GUI.DrawTexture(new Rect(Screen.width/2+406+32-25+20-80-10-XUmschalt,Screen.height/2-202+45+180+44+44 ,50,50), MinputButton, ScaleMode.ScaleToFit);
				}
				// Key labels draw with no background over their buttons, and only for slots that
				// have a key. Each label shows the KeyCode enum name, such as Space.
				SetBackgroundAlpha(0);
				GUI.skin.font = fontBignotSo;
				
				if(MainSettings.InputForward != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputForward.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1+3-NameWidth/2-XUmschalt,Screen.height/2-190+3 ,200,40), MainSettings.InputForward.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1-NameWidth/2-XUmschalt,Screen.height/2-190 ,200,40), MainSettings.InputForward.ToString());
				}
				
				if(MainSettings.InputBackward != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputBackward.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1+3-NameWidth/2-XUmschalt,Screen.height/2-190+3+46 ,200,40), MainSettings.InputBackward.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1-NameWidth/2-XUmschalt,Screen.height/2-190+46 ,200,40), MainSettings.InputBackward.ToString());
				}
				
				if(MainSettings.InputLeft != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputLeft.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1+3-NameWidth/2-45-XUmschalt,Screen.height/2-190+3+46 ,200,40), MainSettings.InputLeft.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1-NameWidth/2-45-XUmschalt,Screen.height/2-190+46 ,200,40), MainSettings.InputLeft.ToString());
				}
				
				if(MainSettings.InputRight != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputRight.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1+3-NameWidth/2+45-XUmschalt,Screen.height/2-190+3+46 ,200,40), MainSettings.InputRight.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1-NameWidth/2+45-XUmschalt,Screen.height/2-190+46 ,200,40), MainSettings.InputRight.ToString());
				}
				
				if(MainSettings.InputJump != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputJump.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1+3-NameWidth/2-XUmschalt,Screen.height/2-190+3+46+79 ,200,40), MainSettings.InputJump.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1-NameWidth/2-XUmschalt,Screen.height/2-190+46+79 ,200,40), MainSettings.InputJump.ToString());
				}
				
				// Smaller font for the three lower bindings, whose buttons are smaller.
				GUI.skin.font = fontBignotSo2;
				
				if(MainSettings.InputIngameMenu != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputIngameMenu.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1+3-NameWidth/2+45+18-XUmschalt,Screen.height/2-190+3+46+174 ,200,40), MainSettings.InputIngameMenu.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405+1-NameWidth/2+45+18-XUmschalt,Screen.height/2-190+46+174 ,200,40), MainSettings.InputIngameMenu.ToString());
				}
				
				if(MainSettings.InputFullscreen != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputFullscreen.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+406+1+3-NameWidth/2+32+18-XUmschalt,Screen.height/2-190+3+46+174+44 ,200,40), MainSettings.InputFullscreen.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+406+1-NameWidth/2+32+18-XUmschalt,Screen.height/2-190+46+174+44 ,200,40), MainSettings.InputFullscreen.ToString());
				}
				
				if(MainSettings.InputChat != KeyCode.None){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.InputChat.ToString())).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+406+1+3-NameWidth/2+32+18-80-10-XUmschalt,Screen.height/2-190+3+46+174+44+44 ,200,40), MainSettings.InputChat.ToString());
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+406+1-NameWidth/2+32+18-80-10-XUmschalt,Screen.height/2-190+46+174+44+44 ,200,40), MainSettings.InputChat.ToString());
				}
				
				GUI.skin.font = font;
				// The label shows the value already rounded on the previous draw.
				NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Mousespeed: "+MainSettings.InputMousespeed)).x;
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2-13-2+2 ,320,60), "Mousespeed: "+MainSettings.InputMousespeed);
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2-13-2 ,320,60), "Mousespeed: "+MainSettings.InputMousespeed);
				SetBackgroundAlpha(1);
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				// The slider ranges from 0 to 8, and the result is rounded to one decimal. For
				// example, 3.14 becomes 31.4, then 31, then 3.1, so the label stays short.
				MainSettings.InputMousespeed = (GUI.HorizontalSlider(new Rect(Screen.width/2+317-XUmschalt,Screen.height/2+13 ,180,30), MainSettings.InputMousespeed, 0.0f, 8.0f));
				MainSettings.InputMousespeed = Mathf.Round(MainSettings.InputMousespeed*10)/10;
				
				
				
				
				GUI.skin.font = font;
				NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Audio Volume: "+MainSettings.InputAudioVolume)).x;
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2-13-2+2+204+25 ,320,60), "Audio Volume: "+MainSettings.InputAudioVolume);
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2-13-2+204+25 ,320,60), "Audio Volume: "+MainSettings.InputAudioVolume);
				SetBackgroundAlpha(1);
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				MainSettings.InputAudioVolume = (GUI.HorizontalSlider(new Rect(Screen.width/2+317-XUmschalt,Screen.height/2+13+204+25 ,180,15), MainSettings.InputAudioVolume, 0.0f, 2.0f));
				// Rounded to two decimals: 0.756 becomes 75.6, then 76, then 0.76. The range 0 to
				// 2 reaches AudioListener.volume on the next draw.
				MainSettings.InputAudioVolume = Mathf.Round(MainSettings.InputAudioVolume*100)/100;
				
				
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+319+2-XUmschalt,Screen.height/2+35-2+2 ,320,60), "Ingame Menu:");
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+319-XUmschalt,Screen.height/2+35-2 ,320,60), "Ingame Menu:");
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+339+2-XUmschalt,Screen.height/2+80-2+2 ,320,60), "Fullscreen:");
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+339-XUmschalt,Screen.height/2+80-2 ,320,60), "Fullscreen:");
				
				
				
				
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+362+2-60-XUmschalt,Screen.height/2+80-2+2+44 ,320,60), "Chat:");
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+362-60-XUmschalt,Screen.height/2+80-2+44 ,320,60), "Chat:");
				
				
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+362+40+2-XUmschalt,Screen.height/2+80-2+2+44 ,320,60), "FOV:"+MainSettings.FOV*10);
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+362+40-XUmschalt,Screen.height/2+80-2+44 ,320,60), "FOV:"+MainSettings.FOV*10);
				
				
				// The int cast truncates, so the value moves in whole steps from 6 to 16, and 16
				// is reached only at the slider's right end.
				MainSettings.FOV = ((int)(GUI.HorizontalSlider(new Rect(Screen.width/2+467-XUmschalt,Screen.height/2+13+94+25 ,40,30), MainSettings.FOV, 6, 16)));
					
				NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("Fullscreen Resolution")).x;
				
				GUI.color = colorB;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2+135-13-2+2+35 ,320,60), "Fullscreen Resolution");
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2+135-13-2+35 ,320,60), "Fullscreen Resolution");
					
				
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				// CurrentRes is clamped to the range 1 to Count+1, where Count+1 stands for the
				// desktop resolution. In fullscreen the choice applies at once:
				// KlickAfterFullscreen is set, the window drops to 1280x720 windowed, then goes
				// fullscreen at the desktop size or the entry's size. Outside fullscreen, only the
				// index changes here.
				if(GUI.Button(new Rect(Screen.width/2+320-XUmschalt,Screen.height/2+145-2+35 ,32,32), string.Empty, InputButtonResL)){
					MainSettings.CurrentRes--;
					if(MainSettings.CurrentRes < 1)MainSettings.CurrentRes = 1;
					if(MainSettings.CurrentRes > MainSettings.Myresolutions.Count+1)MainSettings.CurrentRes = MainSettings.Myresolutions.Count+1;
					
					if(Screen.fullScreen){
						MainMatchmaker.KlickAfterFullscreen = 1;
						Screen.SetResolution(1280,720,false);
						if(MainSettings.CurrentRes == MainSettings.Myresolutions.Count+1)Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);else
						Screen.SetResolution(int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0]), int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1]), true);
					}
				}
				
				
				GUI.color = colorW;
				SetGUIAlpha(XAlphaRight);
				// Same as the left button but steps up. The clamp stops the last step at the
				// desktop entry.
				if(GUI.Button(new Rect(Screen.width/2+460-XUmschalt,Screen.height/2+145-2+35 ,32,32), "", InputButtonResR)){
					MainSettings.CurrentRes++;
					if(MainSettings.CurrentRes < 1)MainSettings.CurrentRes = 1;
					if(MainSettings.CurrentRes > MainSettings.Myresolutions.Count+1)MainSettings.CurrentRes = MainSettings.Myresolutions.Count+1;
					
					if(Screen.fullScreen){
						MainMatchmaker.KlickAfterFullscreen = 1;
						Screen.SetResolution(1280,720,false);
						if(MainSettings.CurrentRes == MainSettings.Myresolutions.Count+1)Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);else
						Screen.SetResolution(int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0]), int.Parse(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1]), true);
					}
				}
			
				// Shows the chosen entry as width x height, parsed the same way as when it is
				// applied.
				if(MainSettings.CurrentRes != MainSettings.Myresolutions.Count+1){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent(MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0] + " x " + MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1])).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2+160-13-2+2+35 ,320,60), MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0] + " x " + MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1]);
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2+160-13-2+35 ,320,60), MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[0] + " x " + MainSettings.Myresolutions[MainSettings.CurrentRes].ToString().Split(","[0])[1]);
				}
								
				// The step past the list shows the text getDesktop instead of numbers.
				if(MainSettings.CurrentRes == MainSettings.Myresolutions.Count+1){
					NameWidth = (int)GUI.skin.GetStyle("Label").CalcSize(new GUIContent("getDesktop")).x;
					
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405-NameWidth/2+2-XUmschalt,Screen.height/2+160-13-2+2+35 ,320,60), "getDesktop");
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight);
					GUI.Label(new Rect(Screen.width/2+405-NameWidth/2-XUmschalt,Screen.height/2+160-13-2+35 ,320,60), "getDesktop");
				}
				
				// Background 0 makes the toggle buttons below show only their text.
				SetBackgroundAlpha(0);
				
				// MouseYinv is 0 or 1. Each state draws a shadow button and a face button, and a
				// click on either flips the value. Any other value draws neither state.
				if(MainSettings.MouseYinv == 0){
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight); 
					if(GUI.Button(new Rect(Screen.width/2+405+2-110-XUmschalt,Screen.height/2+260+2,220,22), "Mouse Y Invert [OFF]"))MainSettings.MouseYinv = 1;
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight); 
					if(GUI.Button(new Rect(Screen.width/2+405-110-XUmschalt,Screen.height/2+260,220,22), "Mouse Y Invert [OFF]"))MainSettings.MouseYinv = 1;
				}
				if(MainSettings.MouseYinv == 1){
					SetGUIAlpha(XAlphaRight); 
					GUI.color = colorB;
					SetGUIAlpha(XAlphaRight); 
					if(GUI.Button(new Rect(Screen.width/2+405+2-110-XUmschalt,Screen.height/2+260+2,220,22), "Mouse Y Invert [ON]"))MainSettings.MouseYinv = 0;
					GUI.color = colorW;
					SetGUIAlpha(XAlphaRight); 
					if(GUI.Button(new Rect(Screen.width/2+405-110-XUmschalt,Screen.height/2+260,220,22), "Mouse Y Invert [ON]"))MainSettings.MouseYinv = 0;
				}
					
			}
	}
	
	
	/// <summary>
	/// Waits one frame at a time for a new binding for the slot named by WhatKey, which must match
	/// one of the eight names below. A different name changes nothing, yet the wait still ends on
	/// the next key or click. A GetInput value other than None becomes the binding, and a left
	/// mouse click restores KeyB4.
	/// </summary>
	public virtual IEnumerator  ChangeInput ( KeyCode KeyB4  ,   string WhatKey  ){
		
		// Clearing GetInput first stops a key pressed before the click from being taken as the
		// answer.
		GetInput = KeyCode.None;
		INPUT = 1;
		
		while (INPUT == 1){
			// Yields before the first check, so the earliest answer comes from a later frame than
			// the click.
			yield return null;
			
			// OnGUI writes GetInput only while the panel is open, so after the panel closes only a
			// mouse click ends the wait.
			if(GetInput!=KeyCode.None){
				INPUT = 0;
				if(WhatKey == "Forward")MainSettings.InputForward = GetInput;
				if(WhatKey == "Backward")MainSettings.InputBackward = GetInput;
				if(WhatKey == "Left")MainSettings.InputLeft = GetInput;
				if(WhatKey == "Right")MainSettings.InputRight = GetInput;
				if(WhatKey == "Jump")MainSettings.InputJump = GetInput;
				if(WhatKey == "IngameMenu")MainSettings.InputIngameMenu = GetInput;
				if(WhatKey == "Fullscreen")MainSettings.InputFullscreen = GetInput;
				if(WhatKey == "Chat")MainSettings.InputChat = GetInput;
			}
			
			// Checked after the key branch in the same pass, so when a key and a click land in one
			// frame, the click wins and the old key returns.
			if(Input.GetMouseButtonDown(0)){
				INPUT = 0;
				if(WhatKey == "Forward")MainSettings.InputForward = KeyB4;
				if(WhatKey == "Backward")MainSettings.InputBackward = KeyB4;
				if(WhatKey == "Left")MainSettings.InputLeft = KeyB4;
				if(WhatKey == "Right")MainSettings.InputRight = KeyB4;
				if(WhatKey == "Jump")MainSettings.InputJump = KeyB4;
				if(WhatKey == "IngameMenu")MainSettings.InputIngameMenu = KeyB4;
				if(WhatKey == "Fullscreen")MainSettings.InputFullscreen = KeyB4;
				if(WhatKey == "Chat")MainSettings.InputChat = KeyB4;
			}
		}
	}
		
}
