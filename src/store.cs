using UnityEngine;

public class store : MonoBehaviour {

	float native_width=1280f;
	float native_height=800f;

	// While this is set, the store owns the screen and main_menu draws nothing.
	public bool is_store_selected;

	public Texture2D store_bg;
	public GUIStyle store_back_btn;public Rect store_back_btnR;
	public GUIStyle store_play_btn;public Rect store_play_btnR;

	void OnGUI()
	{
		if(!is_store_selected)
		{
			return;
		}
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width/native_width,Screen.height/native_height,1));
		GUI.DrawTexture(new Rect(0,0,native_width,native_height), store_bg);

		// Back shows again the screen that the store was opened from.
		if(GUI.Button(store_back_btnR,string.Empty,store_back_btn))
		{
			Camera.main.SendMessage("Click");
			is_store_selected=false;
		}
		if(GUI.Button(store_play_btnR,string.Empty,store_play_btn))
		{
			Camera.main.SendMessage("Click");
			is_store_selected=false;
			GetComponent<main_menu>().start_play();
		}
	}
}
