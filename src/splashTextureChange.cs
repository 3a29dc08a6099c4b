using UnityEngine;

[System.Serializable]
public class splashTextureChange : MonoBehaviour {
	public Texture[] textures;//all the splash textures
	public Color color ;
	public float i = 1;
		
	void Start () {
		Destroy(gameObject , 6); //destroy the 6 secs
        // Random.Range with ints excludes textures.Length, so every index is valid; an empty array
        // throws.
        renderer.material.mainTexture = textures[Random.Range(0 , textures.Length)];
        color = renderer.material.GetColor("_TintColor");
    }
	
	void Update () {//just a normal  alpha mgamagn shadeer  fading orequal gradently on  a emmision shader
	
	// Alpha falls from 1 to 0 in 2 seconds, well before the 6 second destroy.
	i-=  Time.deltaTime/2;
    color.a = i;
        renderer.material.SetColor("_TintColor", color);
		
	}
  
}
