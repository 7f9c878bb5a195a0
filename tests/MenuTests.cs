// The menu side (START and SCREDITS): site lock, credits, quitting, colours, options and their
// persistence, and the panel slide on a narrow screen. Rects come from MainSettings.OnGUI's formulas
// on a 1280x720 screen (XUmschalt 0) unless a test says otherwise.
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Matches on kind and exact float equality of the rect's top-left corner only, so expected
	/// coordinates must equal the drawn rect to the pixel; the button's text is not checked.
	/// </summary>
	static bool IsButton(Host.Item i, float x, float y)
	{
		return i.Kind == "Button" && i.Rect.x == x && i.Rect.y == y;
	}

	/// <summary>
	/// Compares the three channels to three decimal places and ignores alpha, so 0.7f and a stored
	/// 0.7000001 both pass.
	/// </summary>
	static void AssertRgb(float r, float g, float b, Color c)
	{
		Assert.Equal(r, c.r, 3);
		Assert.Equal(g, c.g, 3);
		Assert.Equal(b, c.b, 3);
	}

	/// <summary>
	/// Steps two frames after the click, so the assertions that follow read the state from after
	/// those frames.
	/// </summary>
	static void ClickAt(float x, float y)
	{
		Host.Click(x, y);
		Host.Step(2);
	}

	// At the button's centre: at 1024 px the colour sliders overlap the top of Ranking and Options.
	static void ClickCentre(string text)
	{
		// Takes the first button whose text matches; for a rect at (x, y, w, h) the click lands at
		// (x + w/2, y + h/2).
		Rect r = Host.Drawn.Find(delegate (Host.Item i) { return i.Kind == "Button" && i.Text == text; }).Rect;
		ClickAt(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>
	/// The page URL is set after Host.Reset and before START loads, so the site lock already sees
	/// it on its first frames; the level name is read two frames later.
	/// </summary>
	static string StartOnPage(string url)
	{
		Host.Reset();
		Host.PageUrl = url;
		Scenes.Register();
		Application.LoadLevel("START");
		Host.Step(2);
		return Application.loadedLevelName;
	}

	[Fact]
	public void SiteLock_loads_EMPTY_unless_the_page_is_served_by_chat_kongregate_com()
	{
		// The second URL carries the required host only inside its path and still gets EMPTY, so
		// the check depends on where the host name sits, not just on it appearing somewhere in the
		// URL.
		Assert.Equal("EMPTY", StartOnPage(""));
		Assert.Equal("EMPTY", StartOnPage("http://example.com/chat.kongregate.com/games/railgun"));
		Assert.Equal("START", StartOnPage("http://chat.kongregate.com/games/xavier/railgun"));
	}

	[Fact]
	public void Credits_button_fades_to_SCREDITS_and_Back_fades_back_to_START()
	{
		Game.StartMenu();
		// 1.2 s lets the fade-in finish before the click.
		Host.Run(1.2f);
		Game.Click("Credits"); // after the fade-in
		Host.Run(0.5f);
		// Half a second after the click the level is still START, so the scene change waits for
		// the fade-out and then happens within the next second.
		Assert.Equal("START", Application.loadedLevelName);
		Assert.True(Game.Until(delegate { return Application.loadedLevelName == "SCREDITS"; }, 1f));
		// The network scripts object is absent in SCREDITS and present again, with its PlayerName
		// child, once START is back.
		Assert.Null(GameObject.Find("__NetworkScripts"));
		Host.Run(1.2f);
		Game.Click("Back");
		Host.Run(0.5f);
		Assert.Equal("SCREDITS", Application.loadedLevelName);
		Assert.True(Game.Until(delegate { return Application.loadedLevelName == "START"; }, 1f));
		Assert.NotNull(GameObject.Find("__NetworkScripts/PlayerName"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Escape_quits_in_the_menu_but_not_in_game()
	{
		Game.StartMenu();
		// One frame in the menu before Escape is pressed.
		Host.Step();
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.True(Host.QuitRequested);

		Play.Ranked();
		Host.Press(KeyCode.Escape);
		Host.Step(2);
		Assert.False(Host.QuitRequested);
	}

	[Fact]
	public void Colour_sliders_set_beam_and_enemy_model_colours_in_tenths_used_in_game()
	{
		Game.StartMenu();
		Play.ServerListDone();
		// Beam colour r, g, b sliders at (width/2-173, height/2+140/170/200), 100 wide.
		ClickAt(467 + 72, 515);
		ClickAt(467 + 18, 545);
		ClickAt(467 + 46, 575);
		// Enemy model colour sliders at width/2+58.
		ClickAt(698 + 34, 515);
		ClickAt(698 + 88, 545);
		ClickAt(698 + 3, 575);
		AssertRgb(0.7f, 0.2f, 0.5f, MainMatchmaker.MyColor);
		AssertRgb(0.3f, 0.9f, 0f, MainMatchmaker.EnemyModelColor);

		Assert.True(Play.Join());
		string id = PhotonNetwork.player.ID.ToString();
		// The player name starts with the ID and then the three beam components, comma-separated.
		Assert.StartsWith(id + ",0.7,0.2,0.5,", PhotonNetwork.playerName);
		AssertRgb(0.7f, 0.2f, 0.5f, Game.Get<Renderer>(id).material.color);

		// The joining client's name carries 1,0,0, but its model is tinted with the enemy model
		// colour 0.3, 0.9, 0, not with those values.
		PhotonClient.Join("app-us.exitgamescloud.com", PhotonNetwork.room.name, "2,1,0,0,Bob");
		Assert.True(Game.Until(delegate { return GameObject.Find("2Model/joint1") != null; }, 1f));
		AssertRgb(0.3f, 0.9f, 0f, Game.Get<Renderer>("2Model/joint1").material.color);
	}

	[Fact]
	public void Key_rebinding_takes_the_next_key_and_a_mouse_click_keeps_the_old_one()
	{
		Game.StartMenu();
		Host.Step();
		Assert.Equal(KeyCode.W, MainSettings.InputForward);
		// Forward's key button sits at (640 + 406 - 22, 360 - 202 + 10) = (1024, 168); the click
		// lands 22 px inside it.
		ClickAt(1024 + 22, 168 + 22); // Forward's key button
		// Clicking the button clears the binding to None while the next key is awaited.
		Assert.Equal(KeyCode.None, MainSettings.InputForward);
		Host.Press(KeyCode.UpArrow);
		Host.Step(2);
		Host.Release(KeyCode.UpArrow);
		Host.Step();
		Assert.Equal(KeyCode.UpArrow, MainSettings.InputForward);
		Assert.True(Host.Shows("UpArrow"));

		ClickAt(1024 + 22, 168 + 22);
		Assert.Equal(KeyCode.None, MainSettings.InputForward);
		// A click anywhere else cancels the wait and puts the previous key back; a key pressed
		// afterwards does not rebind.
		ClickAt(20, 20);
		Assert.Equal(KeyCode.UpArrow, MainSettings.InputForward);
		Host.Press(KeyCode.G);
		Host.Step(2);
		Assert.Equal(KeyCode.UpArrow, MainSettings.InputForward);
	}

	[Fact]
	public void Options_start_at_defaults_are_set_by_sliders_saved_within_half_a_second_and_loaded_at_next_start()
	{
		Game.StartMenu();
		Host.Step();
		Assert.Equal(new KeyCode[] { KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.Space, KeyCode.Tab, KeyCode.F, KeyCode.T },
			new KeyCode[] { MainSettings.InputForward, MainSettings.InputBackward, MainSettings.InputLeft, MainSettings.InputRight, MainSettings.InputJump, MainSettings.InputIngameMenu, MainSettings.InputFullscreen, MainSettings.InputChat });
		Assert.Equal(1.5f, MainSettings.InputMousespeed);
		Assert.Equal(1f, MainSettings.InputAudioVolume);
		Assert.Equal(11, MainSettings.FOV);
		AssertRgb(0.6f, 1f, 0.2f, MainMatchmaker.EnemyModelColor);
		Color beam = MainMatchmaker.MyColor;

		// 45 of 180 px over 0..8 gives 2; 36 of 180 px over 0..2 gives 0.4; 32 of 40 px over 6..16
		// gives 6 + 8 = 14, which the label shows as 140.
		ClickAt(1179 + 45, 104 + 15); // mouse speed 0..8 over 180 px
		ClickAt(1179 + 36, 327 + 7); // audio volume 0..2 over 180 px
		ClickAt(1105 + 32, 500 + 15); // FOV 6..16 over 40 px
		Assert.Equal(2f, MainSettings.InputMousespeed);
		Assert.Equal(0.4f, MainSettings.InputAudioVolume);
		Assert.Equal(14, MainSettings.FOV);
		Assert.True(Host.Shows("Mousespeed: 2") && Host.Shows("Audio Volume: 0.4") && Host.Shows("FOV:140"));

		// Within half a second the new mouse speed is already in PlayerPrefs.
		Host.Run(0.5f);
		Assert.Equal(2f, PlayerPrefs.GetFloat("InputMousespeed"));

		// The restart keeps PlayerPrefs: the slider values come back, while untouched keys and the
		// enemy colour stay at their defaults and the beam colour stays as it was.
		Game.StartMenu(keepPlayerPrefs: true);
		Host.Step();
		Assert.Equal(2f, MainSettings.InputMousespeed);
		Assert.Equal(0.4f, MainSettings.InputAudioVolume);
		Assert.Equal(14, MainSettings.FOV);
		Assert.Equal(KeyCode.W, MainSettings.InputForward);
		Assert.Equal(KeyCode.Tab, MainSettings.InputIngameMenu);
		AssertRgb(beam.r, beam.g, beam.b, MainMatchmaker.MyColor);
		AssertRgb(0.6f, 1f, 0.2f, MainMatchmaker.EnemyModelColor);
	}

	[Fact]
	public void Fullscreen_key_in_the_menu_goes_fullscreen_at_the_chosen_resolution()
	{
		Game.StartMenu();
		Host.Step();
		// At the first start: the desktop's resolution.
		Assert.True(Host.Shows("getDesktop"));
		// At the first start, fullscreen takes the desktop's 1920 px width.
		Host.Press(KeyCode.F);
		Host.Step();
		Assert.True(Screen.fullScreen);
		Assert.Equal(1920, Screen.width);
		Host.Release(KeyCode.F);
		Host.Step();
		// Left arrow at most six times until 800 x 600 shows; one right arrow then selects 1024 x
		// 768, which by itself leaves the window mode unchanged.
		for (int i = 0; i < 6 && !Host.Shows("800 x 600"); i++)
		{
			ClickAt(960 + 16, 538 + 16); // resolution left arrow
		}
		ClickAt(1100 + 16, 538 + 16); // resolution right arrow
		Assert.True(Host.Shows("1024 x 768"));
		Assert.False(Screen.fullScreen);
		Host.Press(KeyCode.F);
		Host.Step();
		Assert.True(Screen.fullScreen);
		Assert.Equal(1024, Screen.width);
		Assert.Equal(768, Screen.height);
	}

	[Fact]
	public void Narrow_screen_Ranking_and_Options_buttons_slide_the_menu_between_the_panels()
	{
		Game.StartMenu();
		Host.Step();
		// At 1280 px the dummy stays at 0 and no Options button is drawn, so the slide only exists
		// on a narrow screen.
		Assert.Equal(0f, GameObject.Find("DummyToMove").transform.position.x);
		Assert.DoesNotContain(Host.Drawn, delegate (Host.Item i) { return i.Kind == "Button" && i.Text == "Options"; });

		Game.StartMenu();
		Screen.SetResolution(1024, 768, false);
		Host.Step(2); // the first frame draws before XUmschalt takes the dummy's x
		Transform dummy = GameObject.Find("DummyToMove").transform;
		// At 1024 px the menu rests at -125, with the Ranking panel in view.
		Assert.Equal(-125f, dummy.position.x);
		ClickCentre("Options");
		Host.Run(0.3f);
		// After 0.3 s the dummy is between its two end positions, so it moves over time rather
		// than jumping.
		Assert.InRange(dummy.position.x, -124f, 137f);
		Host.Run(1f);
		Assert.Equal(138f, dummy.position.x);
		// The options panel has come on screen: Forward's key button at width/2+406-22-138.
		Assert.Contains(Host.Drawn, delegate (Host.Item i) { return IsButton(i, 512 + 406 - 22 - 138, 384 - 202 + 10); });

		ClickCentre("Ranking");
		Host.Run(1.2f);
		Assert.Equal(-125f, dummy.position.x);
	}
}
