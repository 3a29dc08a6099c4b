/*
 * Spins the object every frame by speed times -2, -1 or 1, picked at start.
 */
using UnityEngine;

[System.Serializable]
public class individualRotate : MonoBehaviour {
	public int a;
	public int speed ;
	void Start () {
		a = Random.Range(-2,2);
		if(a==0)
			a = 1;
			
			a = speed * a  ;
	}
	
	void Update () {
		transform.Rotate(0,a,a );
	}
}
