using UnityEngine;

[System.Serializable]
public class fruitGenerator : MonoBehaviour {
	public GameObject[] fruit;
	public float startTime ;
	public float interval;

	
	void Start () {
		
		 // Spawning starts after startTime seconds and repeats every interval seconds.
		 InvokeRepeating("genNewFruit" ,startTime ,interval); //periodically spwan the faruits
	}
	
	public void genNewFruit()//the actual fruit spawning function
	{
            if (GameController.isPause)//if its paused dont sapwn any new fruit
                return;
			// The fixed range 0 to 6 needs the fruit array to hold at least seven entries.
			GameObject newObj =Instantiate(fruit[Random.Range(0,7)] , transform.position , transform.rotation )as GameObject;//spawn the fruit in same rotation for sliding throug the screen
			Destroy(newObj , 10);//destroy the sphere after 10 secs
	}

}
