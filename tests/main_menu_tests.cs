/*
 * Each test builds the menu scene with scene.start, steps it with scene.frame, captures everything
 * the stubs print to the console and asserts on those lines. start has to run before frame in each
 * test, because it is what points the console at this test's writer. PlayerPrefs keeps its keys in
 * a file in the working folder, and several static fields survive from one start to the next, so
 * every test sets the state it relies on.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test drives the start's own scene and frames, and reads what they print.
public class main_menu_tests
{
	/// <summary>
	/// The xUnit framework makes a new instance for each test, so each test gets its own writer,
	/// but Console.SetOut is process-wide.
	/// </summary>
	StringWriter output=new StringWriter();
	main_menu menu;

	/// <summary>
	/// Clearing first makes the result hold only this start's lines: Awake, Start and the first
	/// empty frame, in that order.
	/// </summary>
	string start()
	{
		Console.SetOut(output);
		output.GetStringBuilder().Clear();
		menu=scene.start();
		return output.ToString();
	}

	/// <summary>
	/// A click's own pass prints nothing, so the result is the Update lines and then the repaint
	/// that follows the click.
	/// </summary>
	string frame(string line)
	{
		output.GetStringBuilder().Clear();
		scene.frame(line);
		return output.ToString();
	}

	[Fact]
	public void play_leads_to_the_missions_that_levels_unlocked_opens_then_to_their_levels_and_back()
	{
		// This is written to player_prefs.txt and read back at the next start, because the prefs
		// load at first use and save at each Set.
		PlayerPrefs.SetInt("levels_unlocked",11);
		start();
		// A click number is a button's position in the frame, counted in drawing order, so these
		// expectations break if the menu draws its buttons in a different order.
		Assert.Contains("button 1 mission_selection_btn[0]\nbutton 2 mission_selection_btn[1]\nbutton 3 missionb_selection_locked_btn",frame("click 1"));
		Assert.Contains("texture mission_selection_bg",frame("click 3"));
		string levels=frame("click 2");
		Assert.Contains("texture level_selection_bg",levels);
		Assert.Contains("button 1 level_btn\nlabel 1\nbutton 2 level_locked_btn",levels);
		Assert.Contains("texture mission_selection_bg",frame("click 11"));
		// The test takes the line "button 7 close_btn" as the sign that the main menu is drawn
		// again.
		Assert.Contains("button 7 close_btn",frame("click 4"));
	}

	[Fact]
	public void settings_toggle_sound_and_music_and_the_next_start_reads_them_back()
	{
		PlayerPrefs.SetString("Sound","no");
		PlayerPrefs.SetString("Music","no");
		start();
		Assert.Contains("button 1 sound_btn.focused\nbutton 2 music_btn.focused",frame("click 2"));
		Assert.Contains("button 1 sound_btn.active",frame("click 1"));
		Assert.True(GameManager1.isSoundMute);
		Assert.Equal("yes",PlayerPrefs.GetString("Sound"));
		Assert.Contains("button 2 music_btn.active",frame("click 2"));
		Assert.True(GameManager1.isMusicMute);
		Assert.Equal("yes",PlayerPrefs.GetString("Music"));
		Assert.Contains("button 1 sound_btn.focused",frame("click 1"));
		Assert.False(GameManager1.isSoundMute);
		Assert.Equal("no",PlayerPrefs.GetString("Sound"));
		Assert.Contains("button 7 close_btn",frame("click 3"));
		start();
		Assert.Contains("button 1 sound_btn.focused\nbutton 2 music_btn.active",frame("click 2"));
	}

	[Fact]
	public void close_and_escape_open_the_quit_dialog_with_an_ad_once_no_screen_is_on_top_and_its_buttons_work()
	{
		Assert.Contains("ads ShowBanner",start());
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.sample.naval.game",frame("click 3"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Developer",frame("click 4"));
		string quit=frame("click 7");
		Assert.Contains("Advertisement.Show",quit);
		Assert.Contains("texture quit_bg",quit);
		Assert.Contains("button 7 close_btn",frame("click 2"));
		frame("click 2");
		// From the test's name: Escape closes a screen that is on top, and it opens the quit
		// dialog only when no screen is on top.
		Assert.Contains("button 7 close_btn",frame("key Escape"));
		frame("click 1");
		Assert.Contains("button 7 close_btn",frame("key Escape"));
		frame("click 1");
		frame("click 1");
		Assert.Contains("button 7 close_btn",frame("key Escape"));
		quit=frame("key Escape");
		Assert.Contains("Advertisement.Show",quit);
		Assert.Contains("texture quit_bg",quit);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Developer",frame("click 3"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.sample.naval.game",frame("click 4"));
		for(int i=0;i<menu.links.Length;i++)
		{
			// In the quit dialog the link buttons follow the first four, so link i is button 5+i.
			Assert.Contains("open "+menu.links[i],frame("click "+(5+i)));
		}
		Assert.Contains("button 7 close_btn",frame("key Escape"));
		frame("click 7");
		frame("click 1");
		Assert.True(Application.has_quit);
	}

	[Fact]
	public void without_ads_the_five_bottom_buttons_sit_on_the_bottom_edge()
	{
		purchase_succeeded.should_show_ads=false;
		try
		{
			start();
		}
		finally
		{
			// The flag is static, so the finally block restores it for the other tests even if
			// start throws; the Rects are already set by then.
			purchase_succeeded.should_show_ads=true;
		}
		foreach(Rect button in new[] { menu.play_btnR, menu.settings_btnR, menu.rate_us_btnR, menu.share_btnR, menu.more_games_btnR })
		{
			// The stub's Screen.height is 800, so a button 100 high is expected at y=700.
			Assert.Equal(800-button.height,button.y);
		}
	}

	[Fact]
	public void the_analytics_session_starts_once_over_two_starts_and_each_screen_is_logged()
	{
		// isSessionStart is static and stays set after a start, so it is cleared here to make the
		// first start in this test log the session.
		main_menu.isSessionStart=false;
		Assert.Contains("analytics session start\nanalytics screen MainMenu",start());
		Assert.Contains("analytics screen MissionSelection",frame("click 1"));
		Assert.Contains("analytics screen LevelSelection",frame("click 1"));
		string again=start();
		Assert.DoesNotContain("analytics session start",again);
		Assert.Contains("analytics screen MainMenu",again);
	}

	[Fact]
	public void a_chosen_level_goes_through_the_store_and_loads_scene_1_with_that_level()
	{
		PlayerPrefs.SetInt("levels_unlocked",3);
		start();
		frame("click 1");
		frame("click 1");
		Assert.Contains("texture store_bg\nbutton 1 store_back_btn\nbutton 2 store_play_btn",frame("click 1"));
		// LoadLevelAsync prints at once and records the name, which also stops the loop in
		// Program.
		Assert.Contains("load level 1\nlabel Loading...",frame("click 2"));
		Assert.Equal("1",Application.loaded_level);
		Assert.Equal(1,GameManager.level_no);
		Assert.False(menu.privacybtn.activeSelf);
	}

	[Fact]
	public void the_menus_store_goes_back_to_the_menu_and_its_play_starts_levels_unlocked()
	{
		PlayerPrefs.SetInt("levels_unlocked",3);
		start();
		frame("click 5");
		Assert.Contains("button 7 close_btn",frame("click 1"));
		frame("click 5");
		frame("click 2");
		Assert.Equal("1",Application.loaded_level);
		Assert.Equal(3,GameManager.level_no);
	}

	[Fact]
	public void share_opens_a_mail_that_holds_the_store_address()
	{
		start();
		// Uri.EscapeDataString writes a space as %20 and ':', '/', '?' and '=' as %3A, %2F, %3F
		// and %3D.
		Assert.Contains("open mailto:?subject=Naval%20game&body=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.sample.naval.game",frame("click 6"));
	}
}
