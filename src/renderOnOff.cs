/*
 * Flickers the Slice to Begin text, shown on about four frames in ten.
 */
using UnityEngine;

[System.Serializable]
public class renderOnOff : MonoBehaviour {
	public float on;
	void Update () {
		if(Random.Range(0,10)>5)
			guiText.text = "Slice to Begin";
		else 
			guiText.text = string.Empty;
	}
}
