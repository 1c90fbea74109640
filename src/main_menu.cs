/*
 * Draws the game's main menu with immediate-mode GUI and takes the player from the menu through
 * mission and level choice to loading the gameplay scene. A set of bool flags decides which screen
 * appears, and OnGUI checks them in turn on each pass. Update lets Escape close the open screen or
 * toggle the quit dialog. Unlocked progress, shield counts and mute settings live in PlayerPrefs
 * and are read in Awake and Start. Choosing a level hands drawing over to the store component
 * through its is_store_selected flag, and start_play or the shield screen's play button then shows
 * loading, shows an interstitial and loads the next scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class main_menu : MonoBehaviour {
	
	/// <summary>
	/// Every Rect below is laid out in this 1280x800 space, and OnGUI scales it to the real screen
	/// size.
	/// </summary>
	float native_width=1280f; 
	float native_height=800f; 
	float rx;
	float ry;

    //Scene  and Popup flags
    bool is_level_selection,is_quit_dia,is_mission_selection,is_loading;
	public GameObject privacybtn;
	store store_script;
	bool is_shield_selection,is_store_prompt,is_setting;
	int selected_mission;
	int levels_unlocked;

	//Skin
	public GUISkin skin;

	//Objects
	public Texture2D bg;
	public Texture2D title; public Rect title_R;
	public GUIStyle play_btn;public Rect play_btnR;
	public GUIStyle settings_btn;public Rect settings_btnR;
	public GUIStyle rate_us_btn;public Rect rate_us_btnR;
	public GUIStyle share_btn;public Rect share_btnR;
	public GUIStyle more_games_btn;public Rect more_games_btnR;
	public GUIStyle store_btn;public Rect store_btnR;
	public GUIStyle close_btn;public Rect close_btnR;
	public Texture2D down_bar;public Rect down_barR;
	public Texture2D header_bar;public Rect header_barR;
	public Texture2D quit_bg; public Rect quit_bgR;
	public GUIStyle yes_btn;public Rect yes_btnR;
	public GUIStyle no_btn;public Rect no_btnR;
	public GUIStyle quit_more_games_btn;public Rect quit_more_games_btnR;
	public GUIStyle quit_rate_us_btn;public Rect quit_rate_us_btnR;
	public GUIStyle[] hot_games_btn;public Rect[] hot_games_btnR;
	public string[] links=
		{"https://play.google.com/store/apps/details?id=com.example.sample.game.one",
			"https://play.google.com/store/apps/details?id=com.example.sample.game.two",
			"https://play.google.com/store/apps/details?id=com.example.sample.game.three"};

	public Texture2D level_selection_bg;
	public Texture2D level_selection_title;
	public Rect level_selection_titleR;
	public GUIStyle level_btn;
	public GUIStyle level_locked_btn;
	public Rect[] level_btnR;
	public GUIStyle back_btn;
	public Rect back_btnR;

	public GUIStyle[] mission_selection_btn;
	public Rect[] mission_selection_btnR;
	public GUIStyle missionb_selection_locked_btn;
	public Texture2D mission_selection_bg;
	public Texture2D mission_selection_label;
	public Rect mission_selection_labelR;

	public Rect play_btn_onShieldR;
	public GUIStyle[] shield_btn;public Rect[] shield_btnR;
	public GUIStyle select_btn;
	public GUIStyle buy_btn;
	GoogleAnalyticsV3 ana_script;

	int[] shield_count_array;
	int shield_selected;
	int max_type_of_shields=5;
	GameObject ads_obj;

	public Texture2D store_propmt_bg;
	public Rect store_prompt_bgR;
	/// <summary>
	/// This is static, so it keeps its value across the scene load. Awake resets it to 0, and the
	/// shield screen's play button sets it from the chosen shield.
	/// </summary>
	public static int shield_value=0;

	//Settings
	public Texture2D settings_bg; public Rect settings_bgR;
	bool isSoundMute, isMusicMute;
	public GUIStyle sound_btn; public Rect soundR;
	public GUIStyle music_btn; public Rect music_btnR;
	public  Rect settings_backR;
	public Share share_script;

	public Texture2D down_texture_level; public Rect down_texture_levelR;
	public Texture2D header_texture_level; public Rect header_texture_levelR;
	/// <summary>
	/// This is static, so it survives reloading this scene, and Start opens the analytics session
	/// only once per run.
	/// </summary>
	public static bool isSessionStart;

	//Private methods
	void Awake()
	{
		shield_value=0;
		// A value of -1 means no shield is chosen, and the play button then leaves shield_value at
		// 0.
		shield_selected = -1;
		get_shield_count_array ();

		// A stored "yes" means muted. Muted swaps the button's normal look to its active look, and
		// unmuted swaps it to its focused look, the same swap the settings toggles make.
		if(PlayerPrefs.GetString ("Music") == "yes")
		{
			isMusicMute = true;
			music_btn.normal = music_btn.active;
		}
		else
		{
			isMusicMute=false;
			music_btn.normal = music_btn.focused;
		}
		
		if(PlayerPrefs.GetString ("Sound") == "yes")
		{
			isSoundMute = true;
			sound_btn.normal = sound_btn.active;

		}
		else
		{
			isSoundMute=false;
			sound_btn.normal = sound_btn.focused;
		}
	}

	// Use this for initialization
	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	
		store_script=this.gameObject.GetComponent<store>();
        // For inserting data in level_unlocked
		if(!PlayerPrefs.HasKey("levels_unlocked"))
		{
			PlayerPrefs.SetInt("levels_unlocked",1);
		}
		levels_unlocked=PlayerPrefs.GetInt("levels_unlocked");

		 // Initialize Gameobject with tag ads
		if(GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");	
		}
		show_Banner ();

		if(GameObject.FindGameObjectWithTag ("ana_obj")!=null)
		{
			ana_script = GameObject.FindGameObjectWithTag ("ana_obj").GetComponent<GoogleAnalyticsV3> ();
			// The analytics object is kept alive across scene loads, so the session opened below
			// continues into gameplay.
			DontDestroyOnLoad (GameObject.FindGameObjectWithTag ("ana_obj"));
		}
		else
		{
			print ("unable to find the analytics scruipt");
		}

		if(!purchase_succeeded.should_show_ads)
		{
			// With ads off, the five bottom buttons move flush to the bottom edge at y = 800 minus
			// height. For example, a button 100 high ends up at y 700.
			play_btnR.y = native_height-play_btnR.height;
			settings_btnR.y= native_height-settings_btnR.height;
			rate_us_btnR.y=native_height-rate_us_btnR.height;
			share_btnR.y=native_height-share_btnR.height;
			more_games_btnR.y=native_height-more_games_btnR.height;
		}
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.fetch();

		show_ads ();

		if(ana_script!=null)
		{
			if(!isSessionStart)
			{
				ana_script.StartSession();
				isSessionStart = true;
			}
			ana_script.LogScreen("MainMenu");
		}
		// The privacy button shows while the menu is up, and start_play hides it again before
		// loading.
		privacybtn.SetActive (true);


	}
	
	// Update is called once per frame
	void Update () {

		// Escape closes the topmost open screen in this order: settings, then level selection,
		// then mission selection. Only from the plain menu does it toggle the quit dialog and show
		// a Unity ad.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(is_setting)
			{
				is_setting = false;
			}
			else
			if(is_level_selection)
			{
				is_level_selection=false;
			}
			else
			if(is_mission_selection)
			{
				is_mission_selection=false;
			}
			else
			{
				is_quit_dia=!is_quit_dia;
				Advertisement.Show();
			}
		}
	}

	void OnGUI()
	{
		// The loading label is placed from the Screen size, and returning here skips the scaling
		// and all other screens. Its font size is set after the draw, so the change takes effect
		// on later passes.
		if(is_loading)
		{
			GUI.Label(new Rect(Screen.width/2-20,Screen.height/2-20,0,0),"Loading...",skin.customStyles[3]);
			skin.customStyles [3].fontSize = 52;
			return;
		}

		// While the store component has this flag set, the menu draws nothing, leaving the store's
		// GUI alone on screen.
		if(store_script.is_store_selected)
		{
			return;
		}
		// These factors map native coordinates to the screen. For example, 1920x1200 gives rx = ry
		// = 1.5, so a button at x 100 lands at 150 pixels.
		rx=Screen.width/native_width;
		ry=Screen.height/native_height;
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(rx,ry,1));

		// The main buttons appear only when no other screen or dialog is open.
		if(!is_level_selection && !is_quit_dia && !is_mission_selection && !is_store_prompt && !is_setting)
		{
			GUI.DrawTexture(down_barR, down_bar);
			GUI.DrawTexture(header_barR, header_bar);
			GUI.DrawTexture(title_R,title);
			//Play Btn
			if(GUI.Button(play_btnR,string.Empty,play_btn))
			{
				Camera.main.SendMessage("Click");
				is_mission_selection=true;
				HZInterstitialAd.show();
			}
			if(GUI.Button(settings_btnR,string.Empty,settings_btn))
			{
				Camera.main.SendMessage("Click");
				is_setting = true;
			}
			//Rate us
			if(GUI.Button(rate_us_btnR,string.Empty,rate_us_btn))
			{
				Camera.main.SendMessage("Click");
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sample.naval.game");
			}

			//More games
			if(GUI.Button(more_games_btnR,string.Empty,more_games_btn))
			{
				Camera.main.SendMessage("Click");
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Developer");
			}

			//Store
			if(GUI.Button(store_btnR,string.Empty,store_btn))
			{
				// Setting this flag makes the next OnGUI pass return early and leave drawing to
				// the store.
				store_script.is_store_selected=true;
			}

			//Share
			if(GUI.Button(share_btnR,string.Empty,share_btn))
			{
				Camera.main.SendMessage("Click");
				share_script.CallToShare();
			}

			if(GUI.Button(close_btnR,string.Empty,close_btn))
			{
				Camera.main.SendMessage("Click");
				is_quit_dia=true;
				print("Close Click");
				Advertisement.Show();
			}
		}

		if(is_setting)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height), bg);
			GUI.DrawTexture (settings_bgR, settings_bg);
			// Each toggle updates four things together so they stay in step: the local flag, the
			// button look, the stored "yes" or "no", and GameManager1's static flag.
			if(GUI.Button(soundR,string.Empty,sound_btn))
			{
				if(!isSoundMute)
				{
					Camera.main.SendMessage("Click");
					sound_btn.normal = sound_btn.active;
					isSoundMute =true;
					PlayerPrefs.SetString("Sound","yes");
					GameManager1.isSoundMute = true;

				}
				else
				{
					Camera.main.SendMessage("Click");
					sound_btn.normal = sound_btn.focused;
					isSoundMute=false;
					PlayerPrefs.SetString("Sound","no");
					GameManager1.isSoundMute = false;

				}
			}

			if(GUI.Button (music_btnR,string.Empty,music_btn))
			{
				if(!isMusicMute)
				{
					Camera.main.SendMessage("Click");
					music_btn.normal = music_btn.active;
					isMusicMute =true;
					PlayerPrefs.SetString("Music","yes");
					GameManager1.isMusicMute = true;
				}
				else
				{
					Camera.main.SendMessage("Click");
					music_btn.normal = music_btn.focused;
					isMusicMute=false;
					PlayerPrefs.SetString("Music","no");
					GameManager1.isMusicMute = false;
				}
			}

			if(GUI.Button (settings_backR,string.Empty,back_btn))
			{
				Camera.main.SendMessage("Click");
				is_setting = false;
			}

		}


		//Quit Dialog
		if(is_quit_dia)
		{

			GUI.DrawTexture(quit_bgR,quit_bg);

			//Yes btn
			if(GUI.Button(yes_btnR,string.Empty,yes_btn))
			{
				Camera.main.SendMessage("Click");
				Application.Quit();
			}
			//No btn
			if(GUI.Button(no_btnR,string.Empty,no_btn))
			{
				Camera.main.SendMessage("Click");
				is_quit_dia=false;
			}
			//More games
			if(GUI.Button(quit_more_games_btnR,string.Empty,quit_more_games_btn))
			{
				Camera.main.SendMessage("Click");
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Developer");
			}

			//Rate us
			if(GUI.Button(quit_rate_us_btnR,string.Empty,quit_rate_us_btn))
			{
				Camera.main.SendMessage("Click");
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sample.naval.game");
			}

			// hot_games_btnR sets the count, so hot_games_btn and links need at least as many
			// entries.
			for (int i=0; i<hot_games_btnR.Length;i++) {
				if(GUI.Button(hot_games_btnR[i],string.Empty,hot_games_btn[i]))
				{
					Camera.main.SendMessage("Click");
					Application.OpenURL (links[i]);
				}
			}
		}

		//Mission Dialog
		if(is_mission_selection)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height), mission_selection_bg);
			
			GUI.DrawTexture (header_texture_levelR, header_texture_level);
			GUI.DrawTexture (down_texture_levelR, down_texture_level);

			// Mission i opens once more than i*10 levels are unlocked. With 11 unlocked, missions
			// 0 and 1 are open (11 > 0, 11 > 10), and mission 2 needs 21.
			for (int i=0; i<mission_selection_btnR.Length;i++)
			{
				if(levels_unlocked>i*10)
				{
					if(GUI.Button(mission_selection_btnR[i],string.Empty,mission_selection_btn[i]))
					{
						Camera.main.SendMessage("Click");
						selected_mission=i;
						is_mission_selection=false;
						is_level_selection=true;
					}
				}
				else
				{
					if(GUI.Button(mission_selection_btnR[i],string.Empty,missionb_selection_locked_btn))
					{
						Camera.main.SendMessage("Click");
					}
				}
			}
			if(GUI.Button(back_btnR,string.Empty,back_btn))
			{
				Camera.main.SendMessage("Click");
				is_mission_selection=false;
				is_level_selection=false;
			}
			if(ana_script!=null)
			{
				ana_script.LogScreen("MissionSelection");
			}
		}

		if(is_level_selection)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height), level_selection_bg);

			GUI.DrawTexture (header_texture_levelR, header_texture_level);
			GUI.DrawTexture (down_texture_levelR, down_texture_level);
			// Mission m holds levels 10m+1 to 10m+10 but labels them 1 to 10. For mission 1, the
			// fourth button starts level 14 and shows "4".
			int temp_level=1+selected_mission*10;
			// This loop uses indices 1 to 10 of level_btnR, so the array needs at least 11
			// entries, and entry 0 is never drawn here.
			for (int i=1; i<11;i++)
			{
				if(levels_unlocked>=temp_level)
				{
					if(GUI.Button(level_btnR[i],string.Empty,level_btn))
					{
						Camera.main.SendMessage("Click");
						GameManager.level_no=temp_level;
						// The chosen level is stored in GameManager's static field before the
						// store takes over drawing.
						store_script.is_store_selected=true;
					}
					GUI.Label(level_btnR[i],i.ToString(),skin.customStyles[2]);
				}
				else
				{
					if(GUI.Button(level_btnR[i],string.Empty,level_locked_btn))
					{
						Camera.main.SendMessage("Click");
					}
				}
				temp_level=temp_level+1;
			}
			if(GUI.Button(back_btnR,string.Empty,back_btn))
			{
				Camera.main.SendMessage("Click");
				is_level_selection=false;
				is_mission_selection=true;
				HZInterstitialAd.show();
			}

			if(ana_script!=null)
			{
				ana_script.LogScreen("LevelSelection");
			}
		}

		//Shield Dialog
		if(is_shield_selection)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height), bg);


			// The loop length comes from shield_count_array, which has max_type_of_shields
			// entries, so shield_btn and shield_btnR must be at least that long.
			for(int i=0;i<shield_count_array.Length;i++)
			{
				if(GUI.Button(shield_btnR[i],string.Empty,shield_btn[i]))
				{
					Camera.main.SendMessage("Click");
				}
				GUI.Label(shield_btnR[i],shield_count_array[i].ToString(),skin.customStyles[9]);

				if(shield_count_array[i]<=0)
				{
					// The action button sits 270 units below its shield and is 250 by 60 in native
					// space. A shield with a count of zero or less gets buy, and any other gets
					// select.
					if(GUI.Button(new Rect(shield_btnR[i].x,shield_btnR[i].y+270,250,60),string.Empty,buy_btn))
					{
						Camera.main.SendMessage("Click");
						//// buy button clicked //////
					}
				}
				else
				{
					if(GUI.Button(new Rect(shield_btnR[i].x,shield_btnR[i].y+270,250,60),string.Empty,select_btn))
					{
						Camera.main.SendMessage("Click");
						set_btn_display(i);
					}
				}
			}
			if(GUI.Button(play_btn_onShieldR,string.Empty,play_btn))
			{
				Camera.main.SendMessage ("Click");
				is_loading = true;
				show_ads ();
				if (shield_selected != -1) {
					// The shield index maps to strength, so index 2 gives 100 + 2*20 = 140. With
					// nothing selected, shield_value stays at the 0 set in Awake.
					shield_value = 100 + (shield_selected * 20);
				}
				StartCoroutine (load_level ());
			}

			if(ana_script!=null)
			{
				ana_script.LogScreen("Store");
			}
		}

		if(is_store_prompt)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),bg);
			GUI.DrawTexture(store_prompt_bgR,store_propmt_bg);


			// The store prompt reuses the quit dialog's yes and no rects and styles. Both answers
			// return to mission selection, and yes also opens the store.
			if(GUI.Button(yes_btnR,string.Empty,yes_btn))
			{
				Camera.main.SendMessage("Click");
				is_store_prompt=false;
				is_mission_selection = true;
				store_script.is_store_selected=true;
			}
			if(GUI.Button(no_btnR,string.Empty,no_btn))
			{
				Camera.main.SendMessage("Click");
				is_store_prompt=false;
				is_mission_selection = true;
			}
		}

	}

	IEnumerator load_level()
	{
		// This loads the scene named "1", and the coroutine resumes only after loading finishes.
		AsyncOperation async=Application.LoadLevelAsync("1");
        yield return async;
    }

	public void get_shield_count_array()
	{
		// Missing keys shield_0 to shield_4 are written as 0, so reads here and the counts on the
		// shield screen start from zero.
		shield_count_array=new int[max_type_of_shields];

		for (int i=0;i<max_type_of_shields;i++) {

			if(!PlayerPrefs.HasKey("shield_"+i))
			{
				PlayerPrefs.SetInt("shield_"+i,0);
			}
			shield_count_array[i]=PlayerPrefs.GetInt("shield_"+i);
		}
	}

	public void set_btn_display(int selected_item)
	{
		// Only the picked shield shows its focused look and becomes shield_selected, and every
		// other shield reverts to its active look.
		for(int j=0;j<shield_count_array.Length;j++)
		{
			if(j==selected_item)
			{
				shield_btn[j].normal=shield_btn[j].focused;
				shield_selected=j;
			}
			else
			{
				shield_btn[j].normal=shield_btn[j].active;
			}
		}
	}

	public void start_play()
	{
		if(GameManager.level_no==0 )
		{
			GameManager.level_no=levels_unlocked;
		}
		// This second check overwrites level_no with levels_unlocked whenever level selection is
		// not open, so outside it play starts at the highest unlocked level.
		if(!is_level_selection)
		{
			GameManager.level_no=levels_unlocked;
		}

		is_loading=true;
		// The privacy button is hidden here so it does not sit over the loading label.
		privacybtn.SetActive (false);
		show_ads();
		StartCoroutine(load_level());

	}

	public void show_ads()
	{
		// Both ad calls go by SendMessage to the object tagged ads_obj that Start looked up, and
		// they do nothing if none was found.
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("ShowInterstitial");
		}
	}

	public void show_Banner()
	{
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("ShowBanner");
		}
	}
}
