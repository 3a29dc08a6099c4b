/*
 * Rotates the object by axis times speed degrees each second.
 */
using UnityEngine;

[System.Serializable]
public class rotateGameObject : MonoBehaviour {
	public Vector3 axis ;
	public int speed ;
	void Update () {
		transform.Rotate(axis*speed*Time.deltaTime);

	}
}
