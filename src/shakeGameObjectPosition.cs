/*
 * Jitters the object by random offsets each frame for timeOut seconds, then restores its starting
 * position and removes itself; GameController adds it to the camera when a bomb is sliced.
 */
using UnityEngine;

[System.Serializable]
public class shakeGameObjectPosition : MonoBehaviour {

 public bool isShake = true;
	public Vector3 originalPosition;
 public float shakeAmount = 0.4f ;
 public float timeOut =2 ;

 void Start()
{
	originalPosition = transform.position;
	Invoke("destroyGameObject" , timeOut);
}

 void destroyGameObject()
	{
		isShake=false;
		transform.position = originalPosition ;
		Destroy(this);
	}
	

 	
	void Update () {
		if(!isShake)
			return;
			transform.Translate (Random.Range(-shakeAmount , shakeAmount) , Random.Range(-shakeAmount , shakeAmount) , Random.Range(-shakeAmount , shakeAmount));
		}
}
