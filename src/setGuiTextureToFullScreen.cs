using UnityEngine;

[System.Serializable]
public class setGuiTextureToFullScreen : MonoBehaviour {
	
	/// <summary>
	/// Width and height are written in two passes, each reading back the current inset.
	/// </summary>
	void Start () {
		int tempVal = Screen.width; 
		Rect rect;
		rect = guiTexture.pixelInset;
		rect.width =  tempVal;
		guiTexture.pixelInset = rect;
		
		tempVal = Screen.height;
		rect = guiTexture.pixelInset;
		rect.height = tempVal;
	
		guiTexture.pixelInset = rect;
	
		// Only this component is removed; the texture keeps the size it was given.
		Destroy(this);
		
	}

}
