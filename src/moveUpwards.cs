/*
 * Floats the object upward while fading its alpha and shrinking its x and y scale each frame.
 */
using UnityEngine;

[System.Serializable]
public class moveUpwards : MonoBehaviour
{
    
    	
public float speed = 0.03f;
public Transform thisTans;
	
	void Start ()
	{
	Destroy(this.gameObject , 1);
	thisTans  = transform;
	thisTans.Rotate(0,0,Random.Range(0,10));
	Destroy(this.gameObject , 4);

	}
	
	void Update ()
	{
	 // Moves speed times 2000 units per second: default 0.03 gives 60.
	 thisTans.Translate(Vector3.up * speed*Time.deltaTime * 1000 *2 );
	 
	 Color temp = renderer.material.color;
	 	// Alpha and scale drop by fixed per-frame steps, not scaled by time.
	 	temp.a -=speed/3;
	 	renderer.material.color = temp;
	
	 float tempScale= thisTans.localScale.x - speed ;
	 Vector3 tempVector = thisTans.localScale;
	 	tempVector.x=tempScale;
        thisTans.localScale = tempVector;
        
	  tempScale= thisTans.localScale.y - speed ;
	 tempVector = thisTans.localScale;
	 	tempVector.y=tempScale;
        thisTans.localScale = tempVector;

	}
	
}
