/*
 * Sets the GUITexture pixel inset to screen width and height at start, then removes this
 * component.
 */
using UnityEngine;

[System.Serializable]
public class setGuiTextureToFullScreen : MonoBehaviour {
	
	void Start () {
		Rect rect;
		rect = guiTexture.pixelInset;
		rect.width =  Screen.width;
		guiTexture.pixelInset = rect;
		
		rect = guiTexture.pixelInset;
		rect.height = Screen.height;
	
		guiTexture.pixelInset = rect;
	
		Destroy(this);
		
	}

}
