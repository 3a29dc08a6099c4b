using UnityEngine;

[System.Serializable]
public class gameObjectSizeIncrease : MonoBehaviour
{
 
    public float scale ;
    public float speed ;
    float originalScale;
    float startScale;

	void Awake()
	{
	startScale = scale;
	}
	
	void OnEnable()
	{
	scale = startScale;//grow from the start size again each time it is enabled
	originalScale = transform.localScale.x;
	transform.localScale = Vector3.zero;
	}
	
	void Update () {
	 // Growth is proportional to the current scale, so a scale of zero never grows and the object
	 // stays invisible.
	 scale += speed * Time.deltaTime *scale  ;
	// Once scale reaches the size read in OnEnable the last smaller value is kept, so the full
	// size is never set exactly.
	if(scale<originalScale)
		 transform.localScale = new Vector3(scale , scale , scale);
	}
}
