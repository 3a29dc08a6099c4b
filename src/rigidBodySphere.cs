using UnityEngine;

[System.Serializable]
public class rigidBodySphere : MonoBehaviour {
    public float force = 3000;
	public Vector3 direction = new Vector3(0, 1, 0);
	
	// Use this for initialization
	void Start () {
	            //setting the fruit to a different layer so they but not collide with eqch other
		gameObject.layer = 1;
		// Blocks on layer 1 ignore each other, so thrown blocks pass through one another.
		Physics.IgnoreLayerCollision(1,1);

        // The force is applied once, as a single push.
        rigidbody.AddForce(direction * force);//slinging the fruit
	}
}
