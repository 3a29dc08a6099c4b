using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class scoreCard : MonoBehaviour {
	
	public Text currentSCoreText;
	public Text highScoreText;
	
	public static int currentScore ;
	
	public Vector3 originalPosition;
	
	public float slideSpeed;

    public GameObject newCard;//this is a new high score

    void OnEnable()
    {//if you have achived a new high score the array new echod highscore

        // The best score is stored per scene name; a missing key reads as 0, so a score of 0 never
        // counts as a new best.
        if (PlayerPrefs.GetInt(Application.loadedLevelName + "_BestSCore") < currentScore)
        {
                newCard.SetActive(true);
                PlayerPrefs.SetInt(Application.loadedLevelName + "_BestSCore", currentScore);
          }
           currentSCoreText.text = "" + currentScore;
        // Reading back after the write shows the updated best score.
        highScoreText.text = "" + PlayerPrefs.GetInt(Application.loadedLevelName + "_BestSCore");
}
	void Update () {
		

		
  	}
	
}
