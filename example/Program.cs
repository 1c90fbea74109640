// The start: builds the menu scene, then runs a frame for each line typed (click N, key Escape or an
// empty line) until the input ends, the game quits or a level is loaded.
using System;
using UnityEngine;

scene.start();
string line;
while(!Application.has_quit && Application.loaded_level==null && (line=Console.ReadLine())!=null)
{
	scene.frame(line);
}
if(Application.loaded_level!=null)
{
	Console.WriteLine("scene "+Application.loaded_level+" starts at level "+GameManager.level_no+" with shield "+main_menu.shield_value);
}
