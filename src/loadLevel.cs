using UnityEngine;

[System.Serializable]
public class loadLevel : MonoBehaviour {
	public string levelName  = "easy";
	public divideAndExplosive  divideScript ;
	public bool justOnce;
	
	void Start () {
		
		if(divideScript==null){
			
			divideScript = gameObject.GetComponent(typeof(divideAndExplosive)) as divideAndExplosive;
		}
	}
	
	void Update () {
		//once the block is cut load the level, only once
		if(divideScript.isDown && !justOnce){
			justOnce = true;
			Application.LoadLevel(levelName);
		}
	}
}
