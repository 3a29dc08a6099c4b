/*
 * Draws a Back button at the bottom-right corner; clicking it or holding Escape loads the Tittle
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class goBackTOmainMenu : MonoBehaviour {
	public GUISkin skin ;
	void OnGUI()
	{
		GUI.skin = skin;
		
		if(GUI.Button(new Rect(Screen.width-140 , Screen.height-80,140,60) , "Back"))//back button go to the title scene
		Application.LoadLevel("Tittle");
		
		
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Tittle");
		}
	}
	
}
