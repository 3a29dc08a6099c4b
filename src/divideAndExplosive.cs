using UnityEngine;

[System.Serializable]
public class divideAndExplosive : MonoBehaviour {

	// this has the funtion that spawn the fruits when they are cut
	public individualRotate inr;
	public int a ;
	public int speed = 2;
    public float fallSpeed;
    public bool isDown;
   	public GameObject[] childrens;//its the object the fruit is going split in to after its cut
	void Start () {
	
	}
	
	void Update () {
        if (isDown)//after the fruit is cut, let it fall off the screen
        {
            // Fall speed and the fall are per 1/60 s, scaled by the frame's time.
            fallSpeed -= 0.05f * 60 * Time.deltaTime;
            transform.Translate(0, fallSpeed * 60 * Time.deltaTime, 0);
            // Rotation is reset every frame, so the falling shell does not spin.
            transform.rotation = Quaternion.identity;
        }
	}
	
	public void divide()//the actual fjunction for fruit cutting, spawning the childer fruts
	{
        // Destroying after 10 seconds removes shells that never leave the screen.
        Destroy(gameObject, 10);//destroy the whole spheer after 10 secs, to manag ememroy

        // The original is hidden and stops colliding, while the parts spawned below take its
        // place.
        renderer.enabled = false;
        collider.enabled = false;
        isDown = true; //let it fall off the screen
		// Random.Range with ints gives -2 to 1, and 0 is turned into 1, so a is one of -2, -1 or 1
		// before scaling.
		a = Random.Range(-2,2);
			if(a==0)
			a = 1;
			
			a = speed * a  ;//setting the fruit slicing speed manually
			
		if(childrens.Length>0)
		{
            // The parts spawn at this position with no rotation and are not parented to it.
            for (int i = 0; i <= childrens.Length - 1; i++)//creating all the children
                { 
                        Instantiate(childrens[i], transform.position , Quaternion.identity);
                }
		  }
	}
}
