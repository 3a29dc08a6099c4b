using UnityEngine;

[System.Serializable]
public class loadLevel : MonoBehaviour {
	public string levelName  = "easy";
	public divideAndExplosive  divideScript ;
	public bool justOnce;
	
	void Start () {
		
		if(divideScript==null){
			
			
		}
	}
}
