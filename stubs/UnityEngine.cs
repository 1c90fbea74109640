// Stand-in for the Unity engine, which is not on this machine: only the members that the game's
// scripts call, plus the few that the start (example/) needs to drive them. Nothing is rendered:
// GUI prints what it draws, one line each, and Application prints what it is asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// No scene is ever unloaded here, so there is nothing to keep alive.
		public static void DontDestroyOnLoad(Object target) {}
	}

	public class GameObject : Object
	{
		// The objects of the scene, in the order they were made.
		public static List<GameObject> scene=new List<GameObject>();
		public string tag;
		public bool activeSelf=true;
		List<Component> components=new List<Component>();

		public GameObject(string name)
		{
			this.name=name;
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method of that name on each component that has one; where none has it, nothing happens.
		public void SendMessage(string method_name)
		{
			foreach(Component component in components.ToArray())
			{
				MethodInfo method=component.GetType().GetMethod(method_name,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,Type.EmptyTypes);
				if(method!=null)
				{
					method.Invoke(component,BindingFlags.DoNotWrapExceptions,null,null,null);
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(game_object => game_object.tag==tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string method_name)
		{
			gameObject.SendMessage(method_name);
		}
	}

	public class MonoBehaviour : Component
	{
		// The engine steps a coroutine over frames; here whatever it waits for is done, so it runs through.
		public void StartCoroutine(IEnumerator routine)
		{
			while(routine.MoveNext()) {}
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Camera : Component
	{
		// The camera on the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject camera=GameObject.FindGameObjectWithTag("MainCamera");
				return camera==null ? null : camera.GetComponent<Camera>();
			}
		}
	}

	public class Texture2D : Object {}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal,active,focused;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public struct Rect
	{
		public float x,y,width,height;

		public Rect(float x,float y,float width,float height)
		{
			this.x=x;
			this.y=y;
			this.width=width;
			this.height=height;
		}
	}

	public struct Vector3
	{
		public static Vector3 zero=new Vector3(0,0,0);
		public float x,y,z;

		public Vector3(float x,float y,float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}
	}

	// Nothing is rotated here.
	public struct Quaternion
	{
		public static Quaternion identity;
	}

	// Nothing is drawn, so a matrix keeps only its translation and scale.
	public struct Matrix4x4
	{
		public Vector3 position,scale;

		public static Matrix4x4 TRS(Vector3 position,Quaternion rotation,Vector3 scale)
		{
			return new Matrix4x4 { position=position, scale=scale };
		}
	}

	// Each call prints a line in the repaint pass: a texture by its name, a label by its text, a button
	// by its number in the frame and the background that its style shows as normal. A frame with a
	// click has a pass before that, which draws nothing and only hands the click to that button.
	public static class GUI
	{
		public static Matrix4x4 matrix;
		// The number of the button that this pass clicks, or 0 in a repaint.
		static int clicked;
		static int buttons;

		public static void begin_pass(int click)
		{
			clicked=click;
			buttons=0;
		}

		static void draw(string line)
		{
			if(clicked==0)
			{
				Console.WriteLine(line);
			}
		}

		public static void DrawTexture(Rect position,Texture2D image)
		{
			draw("texture "+image.name);
		}

		public static void Label(Rect position,string text,GUIStyle style)
		{
			draw("label "+text);
		}

		public static bool Button(Rect position,string text,GUIStyle style)
		{
			buttons++;
			draw("button "+buttons+" "+style.normal.background.name);
			return buttons==clicked;
		}
	}

	public static class Screen
	{
		public static int width=1280,height=800;
	}

	public enum KeyCode { Escape=27 }

	public static class Input
	{
		// The key that the start lets go of in this frame, if any.
		public static KeyCode? key_up;

		public static bool GetKeyUp(KeyCode key)
		{
			return key_up==key;
		}
	}

	// The keys live in a plain text file in the working folder, one key=value a line, read at first
	// use and written at each Set.
	public static class PlayerPrefs
	{
		const string file="player_prefs.txt";
		static Dictionary<string,string> keys;

		static Dictionary<string,string> load()
		{
			if(keys==null)
			{
				keys=new Dictionary<string,string>();
				foreach(string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
				{
					int at=line.IndexOf('=');
					if(at>0)
					{
						keys[line.Substring(0,at)]=line.Substring(at+1);
					}
				}
			}
			return keys;
		}

		static void save(string key,string value)
		{
			load()[key]=value;
			File.WriteAllLines(file,keys.Select(pair => pair.Key+"="+pair.Value));
		}

		public static bool HasKey(string key)
		{
			return load().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key),out value);
			return value;
		}

		public static void SetInt(string key,int value)
		{
			save(key,value.ToString());
		}

		public static string GetString(string key)
		{
			string value;
			return load().TryGetValue(key,out value) ? value : "";
		}

		public static void SetString(string key,string value)
		{
			save(key,value);
		}
	}

	public class AsyncOperation {}

	public static class Application
	{
		// What the start reads to stop: the game has quit, or a level was loaded.
		public static bool has_quit;
		public static string loaded_level;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open "+url);
		}

		public static void Quit()
		{
			has_quit=true;
			Console.WriteLine("quit");
		}

		// Loads no scene: it prints and keeps the scene's name, and the start stops there.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			loaded_level=name;
			Console.WriteLine("load level "+name);
			return new AsyncOperation();
		}
	}
}
