// The engine's part: builds the menu scene as its scene file would and runs the scripts' frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class scene
{
	static int frames;

	// Builds the scene, calls Awake and then Start on each script, and runs the first frame.
	public static main_menu start()
	{
		GameObject.scene.Clear();
		Application.has_quit=false;
		Application.loaded_level=null;
		frames=0;
		new GameObject("Main Camera") { tag="MainCamera" }.AddComponent<Camera>();
		new GameObject("analytics") { tag="ana_obj" }.AddComponent<GoogleAnalyticsV3>();
		new GameObject("ads") { tag="ads_obj" }.AddComponent<ads>();
		GameObject menu_obj=new GameObject("main_menu");
		main_menu menu=menu_obj.AddComponent<main_menu>();
		fill(menu);
		fill(menu_obj.AddComponent<store>());
		menu.share_script=menu_obj.AddComponent<Share>();
		menu.privacybtn=new GameObject("privacybtn");
		menu.skin=new GUISkin { customStyles=styles("customStyles",10) };
		menu.level_btnR=new Rect[11];
		menu.shield_btn=styles("shield_btn",5);
		menu.shield_btnR=new Rect[5];
		menu.hot_games_btn=styles("hot_games_btn",menu.links.Length);
		menu.hot_games_btnR=new Rect[menu.links.Length];
		menu.mission_selection_btn=styles("mission_selection_btn",3);
		menu.mission_selection_btnR=new Rect[3];
		send("Awake");
		send("Start");
		frame("");
		return menu;
	}

	// Runs one frame for a line that the user typed: "click N", "key Escape" or an empty line. A frame
	// with a click runs OnGUI twice, as the engine does: the click, then the repaint.
	public static void frame(string line)
	{
		string[] words=line.Trim().Split(' ');
		int click=0;
		KeyCode key;
		Input.key_up=null;
		if(words.Length==2 && words[0]=="key" && Enum.TryParse(words[1],out key))
		{
			Input.key_up=key;
		}
		else if(!(words.Length==2 && words[0]=="click" && int.TryParse(words[1],out click)) && words[0]!="")
		{
			Console.WriteLine("type click N, key Escape or an empty line");
		}
		Console.WriteLine("-- frame "+(++frames));
		send("Update");
		if(click>0)
		{
			GUI.begin_pass(click);
			send("OnGUI");
		}
		GUI.begin_pass(0);
		send("OnGUI");
	}

	static void send(string method_name)
	{
		foreach(GameObject game_object in GameObject.scene.ToArray())
		{
			game_object.SendMessage(method_name);
		}
	}

	// Each style and texture of a script is a blank placeholder named after its field.
	static void fill(MonoBehaviour script)
	{
		foreach(FieldInfo field in script.GetType().GetFields())
		{
			if(field.FieldType==typeof(Texture2D))
			{
				field.SetValue(script,new Texture2D { name=field.Name });
			}
			else if(field.FieldType==typeof(GUIStyle))
			{
				field.SetValue(script,style(field.Name));
			}
		}
	}

	static GUIStyle style(string name)
	{
		return new GUIStyle { name=name, normal=state(name), active=state(name+".active"), focused=state(name+".focused") };
	}

	static GUIStyleState state(string name)
	{
		return new GUIStyleState { background=new Texture2D { name=name } };
	}

	static GUIStyle[] styles(string name,int count)
	{
		return Enumerable.Range(0,count).Select(i => style(name+"["+i+"]")).ToArray();
	}
}
