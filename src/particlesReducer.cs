using UnityEngine;

//this is used to shrink the particle over time
[System.Serializable]
public class particlesReducer : MonoBehaviour {

public float scale;
public float speed ;
	
	void Start ()
	{
		scale = transform.localScale.x; 
		// The nested ranges bias the angle toward the middle of 0 to 360 rather than spreading it
		// evenly.
		float randomAngle = Random.Range( Random.Range(0 , 360) , Random.Range(0 , 360) );
			transform.Rotate(0,0,randomAngle);
	}
	
	void Update () {

		// The check stops the scale from going negative, which would flip the object.
		if(scale>0)
			transform.localScale = new Vector3(scale,scale,scale);
		scale -= speed*Time.deltaTime;

	}
}
