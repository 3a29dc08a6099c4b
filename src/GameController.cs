using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class GameController : MonoBehaviour
{

    public Transform[] pointers;//pointers to store the touch which is pointing to transform
    public bool isMenuLevel;//is this menu level
    public Text scoreCountText;
    public Camera cam;
    public float buttonPressedTime;
    public TrailRenderer trail;//to manage the trail when mouse is pressed
    public static bool isPause;

    public GameObject ingameScoreUi;//this object is a score card for current round
    public GameObject finalScoreUi;//this object is a final score for the round, end of round

    public GameObject BombEffectParticle;//if the user slices a bomb then this perticle is spawned
    Transform thisTransform;

    public static int DeathCount; // this is afor the advertisment
    public int scoreCounter;//the score counter
    public GameObject[] splashEffect;//all the splash effect when the fruit get splashed
    public GameObject displayText;//this is a text which gets instantiate using this script to appear where the user has touched and unitiate " + 100"
    public bool isGameOver;
    public string fruitName;
    public GameObject retryMenuObject;

    void Start()
    {
        Vector3 gravity = Physics.gravity;
        // Every other gravity change here sets it to -8000, which throws the remaining blocks off
        // screen.
        gravity.y = -30.41f; //normal gravity
        Physics.gravity = gravity;

        // Any scene whose name holds "Menu" counts as a menu, so no points are shown there.
        if (Application.loadedLevelName.Contains("Menu"))
            isMenuLevel = true;
        isPause = false;
    }

    void Update()
    {
		// Time runs faster than real time on every frame, which also speeds up InvokeRepeating
		// spawns and Destroy timers.
		Time.timeScale = 1.8f ;
        //this is for touch input
        if (Input.touchCount > 0) //if the screen is touched
        {
            // Only the first two touches are followed; pointers needs at least two entries for
            // this.
            for (int i = 0; i < Input.touchCount; i++ )
            {
                if(i==0)
                {
                    pointers[0].position = MousePoint(Input.touches[0].position);//getting the mouse position
                    isFruit(Input.touches[0].position);//checking whether the mouse ray collids with a fruit
                    // The pointer is pushed to a fixed depth so the trail is drawn in front of the
                    // blocks.
                    float z = -78.8f;
                    Vector3 pointerPosition = pointers[0].position;//changing the temppointer position ot the real fruit
                    pointerPosition.z = z;
                    pointers[0].position = pointerPosition;
                }
                    if(i==1)
                {
                        pointers[1].position = MousePoint(Input.touches[1].position);//getting the mouse position
                        isFruit(Input.touches[1].position);//checking whether the mouse ray collids with a fruit
                        float z = -78.8f;
                        Vector3 pointerPosition = pointers[1].position;//changing the temppointer position ot the real fruit
                        pointerPosition.z = z;
                        pointers[1].position = pointerPosition;
                    }
            }

             }

         //this is for mouse input

        if (Input.GetKey(KeyCode.Mouse0)) //if mouse is pressed
        {
            
            // Mouse slicing only checks while the pointer is moving, so a held still click cuts
            // nothing.
            if(Input.GetAxis("Mouse X")!=0 || Input.GetAxis("Mouse Y")!=0)
            isFruit(Input.mousePosition );//checking whether the mouse ray collids with a fruit

			//changing the temppointer position ot the real fruit
            pointers[0].position = MousePoint(Input.mousePosition);
            float z = -78.8f;
            Vector3 pointerPosition = pointers[0].position;
            pointerPosition.z = z;
            pointers[0].position = pointerPosition;
            buttonPressedTime += 1;
        }



		//if escape keys is pressed
		//this is for pc stand along 
        if (Input.GetKey(KeyCode.Escape) && !isPause)
        {
            // Escape in the menu goes back to scene 0; elsewhere it ends the round like a bomb.
            if (Application.loadedLevelName == "Menu") //if the escape is pressed in the menu just go back to loading scene
                Application.LoadLevel(0);
            else
            {
                Physics.gravity = new Vector3(0, -8000, 0);
                // Called through Invoke with zero delay, so the score card opens on a later frame.
                Invoke("retryMenu" , 0);
                // isPause blocks a second Escape or bomb from calling retryMenu again.
                isPause = true;
            }
        }
    }
    public Vector3 MousePoint(Vector3 mousePos) //return teh 3d spac from the screen wrold 0,0,0 is the center srceen is not the middle of the screen
    {
        // If the ray hits nothing, hit.point is zero and the pointer jumps to the origin.
        Ray ray = cam.ScreenPointToRay(mousePos); //getting a ray from the mouse position
        RaycastHit hit; 
        Physics.Raycast(ray, out hit, 1000); //array the ray from the mouse 
        return hit.point; //return the getting point of the ray
    }

    public void displayPoints(Vector3 position, int points , Color color)
    {
        // After the round ends points are no longer shown or counted.
        if (isGameOver)
            return;
        GameObject displayObject = (GameObject)Instantiate(displayText, position, Quaternion.identity); //instantiate a display object which is to display how many points have been added or deducted
        TextMesh displayTextMesh =  displayObject.GetComponent(typeof(TextMesh)) as TextMesh; 

        displayObject.renderer.material.color = color; //setting the text color
        displayTextMesh.text =  ""+points; //setting the txt
        // Lava adds -30, so the score can go below zero.
        scoreCounter += points;
        updateScore();
    }

    public Vector3 isFruit(Vector3 mousePos)// this funtion is to check whether or not we get a fruit from where the mouse is pointing to
    {
        Ray ray = cam.ScreenPointToRay(mousePos); //getting the ray
        RaycastHit hit; 
        

        if (Physics.Raycast(ray, out hit, 1000))//checking whether the ray hits anything
        {
            // Only objects tagged "cutble" can be sliced.
            if (hit.collider.tag == "cutble")//if it hits a fruit or whatever the object we have defined as a cutblbe object
            {
                // Retagging before anything else keeps a block from being counted twice by two
                // touches or frames.
                hit.collider.tag = "Finish";//change the tag to finish so it does not get cut agaiun
                fruitName = hit.collider.gameObject.name;
				
                GameObject splash = null;//define a Object for the spash effect
			
                // Names are matched by substring, so a name containing "TNT" is a bomb whatever
                // else it contains.
                if(fruitName.Contains("TNT")==true) //bomb splasheffect
                {
                    Destroy(hit.collider.gameObject); //destory the gameobject
                    // A bomb sliced after the round has ended is only destroyed, without shake or
                    // a second retryMenu.
                    if(isPause==false)
                    {
                    if (BombEffectParticle != null) //if the particles are not not instantatiate them
                    { 
                        splash = Instantiate(BombEffectParticle, hit.point, Quaternion.identity) as GameObject;
                        Destroy(splash, 2);
                    }

                            Physics.gravity = new Vector3(0, -8000, 0);
                           
                             cam.gameObject.AddComponent(typeof(shakeGameObjectPosition));
                             // The two second delay lets the explosion and camera shake play
                             // before the score card appears.
                             Invoke("retryMenu", 2);
                            isPause = true;
                    }
                }
                else
                {
                if(scoreCountText!=null)
                        scoreCountText.text = "Score : "+scoreCounter;//update the score text score here

                    
                    // The component is looked up before the collider is removed, so the block must
                    // still exist.
                    divideAndExplosive divideScript  = (divideAndExplosive) hit.collider.gameObject.GetComponent(typeof(divideAndExplosive)); //getting the divide script from the spere object

                    Destroy(hit.collider, 1); //remove the collider
                    if (divideScript != null) //if its not null if its not a bomb apply divide funtion
                    divideScript.divide(); // divide the fruit into parts .
                    
                    // Names are checked in this order, so a name holding both "Dirt" and "Diamond"
                    // scores 1.
                    if(!isMenuLevel && !fruitName.Contains("Button")) //skipp this if its a button or in the menu
                    {
					//different vaalues
								if(fruitName.Contains("Dirt"))
                                        displayPoints(hit.point , 1 , Color.green);
								else if(fruitName.Contains("Diamond"))
                                        displayPoints(hit.point , 30 , Color.green);
								else if(fruitName.Contains("Gold"))
                                        displayPoints(hit.point , 20 , Color.green);
								else if(fruitName.Contains("Brick"))
                                        displayPoints(hit.point , 10 , Color.green);
								else if(fruitName.Contains("Stone"))
                                        displayPoints(hit.point , 5 , Color.green);
                                        else if(fruitName.Contains("Lava"))
                                        displayPoints(hit.point , -30 , Color.red);
					}
                    float randomAngle = Random.Range( Random.Range(0 , 360) , Random.Range(0 , 360) ); //creating a random angleto spawn the particles meant to be
                    splash = Instantiate(splashEffect[Random.Range(0 , splashEffect.Length)], hit.point, Quaternion.Euler(0, 0, randomAngle)) as GameObject;//spawn a random splash where the block was cut

                    

                     //if not it ll be instantiated to wrong position because the current object is moving so just move it forward to compansite for that
                    if(splash!=null) 
                    splash.transform.Translate(0,0,100);
                            
                }
                    
            }
        }
        // The returned vector is always zero; callers only use the side effects.
        return new Vector3(); //return an empty vector
    }
	

    
    public void retryMenu()
    {
        // The static score is handed to scoreCard before finalScoreUi is enabled, since its
        // OnEnable reads it.
        scoreCard.currentScore = scoreCounter;//setting the currenct score for the final score//make sure did the score lisght up
        ingameScoreUi.SetActive(false);
        finalScoreUi.SetActive(true);
       
        isGameOver = true;
        retryMenuObject.SetActive(true);

        scoreCountText.text = "Score : " + scoreCounter;//update score

        // fro the advertisment
        DeathCount++;
        // DeathCount is static, so it carries across scene reloads; every third round end sends
        // AdvertismentShow.
        if (DeathCount > 2)
        {
            gameObject.SendMessage("AdvertismentShow");
            DeathCount -= 3;
        }
        
    }

    //update score and score card
    public void updateScore(){
	scoreCountText.text = "Score : "+scoreCounter;
	}
	
	public void loadMainMenu()
	{
		Application.LoadLevel("tittle");
	}
	
	public void loadlevelAgain()
	{
		Application.LoadLevel( Application.loadedLevelName );
        
	}
}
