/*
 * When the scene starts, reports a screen name chosen from the loaded scene's name to Analytics,
 * and a private helper sends a named button event.
 */
using UnityEngine;

public class analytics_telterel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		telterel_screen();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
#pragma warning disable 0219 // disable warning value never used

 
    
    /// <summary>
    /// Scenes other than "menu" and "MyProject" report no screen, and the name match is exact and
    /// case-sensitive.
    /// </summary>
    void telterel_screen()
    {
        if (Application.loadedLevelName.Equals("menu"))
        {                 
            Analytics.changeScreen("Main_Menu");        
        }
        else if (Application.loadedLevelName.Equals("MyProject"))
                 {
            Analytics.changeScreen("GamePlay");        
        }
    }
    void telterel_button(string btn_name)
    {
        // Only the first argument varies; the other three are fixed for every button.
        Analytics.gua.sendEventHit(btn_name, "xxx", null, -1);    
    }
}
