/*
 * Runs a car customisation screen on Unity's immediate-mode GUI and keeps every choice in
 * PlayerPrefs instead of in fields. Start shows the stored car, tints the four bodies from their
 * saved colour indices and applies the saved music and sound mute flags. After that, OnGUI redraws
 * a row of nine colour swatches each frame, along with back and continue buttons, arrows that
 * cycle through four cars, a marker on the current car's colour and that car's parameter image.
 * The key selectedCar (0 to 3) indexes cars, body and carParameters, and the keys car0 to car3
 * hold each car's index into colors and rects.
 */
using System;
using UnityEngine;

[Serializable]
public class CarSelectionGUI : MonoBehaviour {
	public Texture blueTexture;
	public Texture choclateTexture;
	public Texture cyanTexture;
	public Texture greenTexture;
	public Texture magendaTexture;
	public Texture OrangeTexture;
	public Texture pinkTexture;
	public Texture redTexture;
	public Texture yellowTexture;
	public Texture colorBarTexture;
	public GUIStyle backTexture;
	public GUIStyle continueTexture;
	public GUIStyle rightTexture;
	public GUIStyle leftTexture;
	public Texture selectTexture;
	public Texture[] carParameters;
	public GameObject ramp;
	/// <summary>
	/// Swatch hit areas are built once in Start. Index i matches colors[i] and the i-th colour
	/// texture, so a saved colour index also locates its marker rectangle.
	/// </summary>
	private Rect[] rects;
	public GameObject[] cars;
	public GUIStyle emptyStyle;
	/// <summary>
	/// This array needs at least nine entries, one per swatch, because the swatch buttons index it
	/// with 0 to 8.
	/// </summary>
	public Material[] colors;
	public GameObject[] body;
	public AudioClip buttonSound;
    public AudioSource musicSource;
  	public AudioSource soundSource;

	public void Start(){
		emptyStyle=new GUIStyle();
		rects=new Rect[9];
		// PlayerPrefs.GetInt returns 0 for an absent key, so on a first run car 0 is shown and
		// each body takes colors[0].
		cars[PlayerPrefs.GetInt("selectedCar")].active=true;
		body[0].renderer.material.color=colors[PlayerPrefs.GetInt("car0")].color;
		body[1].renderer.material.color=colors[PlayerPrefs.GetInt("car1")].color;
		body[2].renderer.material.color=colors[PlayerPrefs.GetInt("car2")].color;
		body[3].renderer.material.color=colors[PlayerPrefs.GetInt("car3")].color;
		// The nine swatches are each 10% of the screen width wide and start 11% apart, at 1%, 12%
		// and so on up to 89%, which leaves a 1% gap. On a 1000 px wide screen rects[0] is at x
		// 10, y about 4.7, size 100 by 64, so it fits inside the 76 px colour bar drawn in OnGUI.
		rects[0]=new Rect(Screen.width*1/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[1]=new Rect(Screen.width*12/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[2]=new Rect(Screen.width*23/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[3]=new Rect(Screen.width*34/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[4]=new Rect(Screen.width*45/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[5]=new Rect(Screen.width*56/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[6]=new Rect(Screen.width*67/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[7]=new Rect(Screen.width*78/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		rects[8]=new Rect(Screen.width*89/100f,Screen.width * 0.066f / 14,Screen.width * 0.100f,Screen.width * 0.064f);
		// Each source stays muted unless its stored string is exactly "True", so an absent key
		// leaves it muted.
		if (PlayerPrefs.GetString("MusicOn")=="True")
       	  musicSource.mute = false;
        else
          musicSource.mute = true;
        if (PlayerPrefs.GetString("SoundOn")=="True")
          soundSource.mute = false;
        else
         soundSource.mute = true;
	}
	
	public void OnGUI(){
		// This strip is 7.6% of the screen width tall and sits behind the swatches.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.width*0.076f),colorBarTexture);
		GUI.DrawTexture(rects[0],blueTexture);
		// Each swatch texture is drawn first, then an invisible button (emptyStyle draws nothing)
		// over the same rect catches the click. A click recolours the shown car's body and stores
		// the index under "car" plus the selectedCar number, for example car2 = 4. It also records
		// the index as selectedColor.
		if(GUI.Button(rects[0],"",emptyStyle))
		{
			Debug.Log("blue");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[0].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),0);
			PlayerPrefs.SetInt("selectedColor",0);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[1],choclateTexture);
		if(GUI.Button(rects[1],"",emptyStyle))
		{
			Debug.Log("choclate");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[1].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),1);
			PlayerPrefs.SetInt("selectedColor",1);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[2],cyanTexture);
		if(GUI.Button(rects[2],"",emptyStyle))
		{
			Debug.Log("cyan");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[2].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),2);
			PlayerPrefs.SetInt("selectedColor",2);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[3],greenTexture);
		if(GUI.Button(rects[3],"",emptyStyle))
		{
			Debug.Log("green");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[3].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),3);
			PlayerPrefs.SetInt("selectedColor",3);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[4],magendaTexture);
		if(GUI.Button(rects[4],"",emptyStyle))
		{
			Debug.Log("magenda");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[4].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),4);
			PlayerPrefs.SetInt("selectedColor",4);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[5],OrangeTexture);
		if(GUI.Button(rects[5],"",emptyStyle))
		{
			Debug.Log("orange");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[5].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),5);
			PlayerPrefs.SetInt("selectedColor",5);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[6],pinkTexture);
		if(GUI.Button(rects[6],"",emptyStyle))
		{
			Debug.Log("pink");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[6].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),6);
			PlayerPrefs.SetInt("selectedColor",6);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[7],redTexture);
		if(GUI.Button(rects[7],"",emptyStyle))
		{
			Debug.Log("red");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[7].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),7);
			PlayerPrefs.SetInt("selectedColor",7);
			soundSource.PlayOneShot(buttonSound);
		}		
		GUI.DrawTexture(rects[8],yellowTexture);
		if(GUI.Button(rects[8],"",emptyStyle))
		{
			Debug.Log("yellow");
			body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[8].color;
			PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),8);
			PlayerPrefs.SetInt("selectedColor",8);
			soundSource.PlayOneShot(buttonSound);
		}			
	
	// The back and continue buttons share a y of 80% of the screen height. Continue's x of width
	// minus 26% mirrors back's 1% left margin.
	if(GUI.Button(new Rect(Screen.width*1/100f,Screen.height*0.8f,Screen.width*0.25f,Screen.width * 0.065f),"",backTexture))
	{
		Debug.Log("press");	
		soundSource.PlayOneShot(buttonSound);
		Application.LoadLevelAsync(0);
	}		
	if(GUI.Button(new Rect(Screen.width-Screen.width*0.26f,Screen.height*0.8f,Screen.width*0.25f,Screen.width * 0.065f),"",continueTexture))
	{
		Debug.Log("press");
		soundSource.PlayOneShot(buttonSound);
		Application.LoadLevelAsync(2);	
	}		
	// The left arrow steps selectedCar forward and wraps 3 to 0 by hiding the current car,
	// updating the key, then showing the new car. The colour is not reapplied here, so the new car
	// keeps whatever its body got in Start or from a swatch click.
	if(GUI.Button(new Rect(Screen.width*5/100f,Screen.height*0.55f,Screen.width*0.100f,Screen.width * 0.070f),"",leftTexture))
	{
		soundSource.PlayOneShot(buttonSound);
		Debug.Log("press");	
		cars[PlayerPrefs.GetInt("selectedCar")].active=false;
		if(PlayerPrefs.GetInt("selectedCar")==3)
			PlayerPrefs.SetInt("selectedCar",0);
		else
			PlayerPrefs.SetInt("selectedCar",PlayerPrefs.GetInt("selectedCar")+1);
		cars[PlayerPrefs.GetInt("selectedCar")].active=true;

	}		
	// The right arrow steps selectedCar back and wraps 0 to 3. It tints the newly chosen body from
	// its saved car key before activating it.
	if(GUI.Button(new Rect(Screen.width*85/100f,Screen.height*0.55f,Screen.width*0.100f,Screen.width * 0.070f),"",rightTexture))
	{
		Debug.Log("press");
		soundSource.PlayOneShot(buttonSound);
		cars[PlayerPrefs.GetInt("selectedCar")].active=false;
		if(PlayerPrefs.GetInt("selectedCar")==0)
			PlayerPrefs.SetInt("selectedCar",3);
		else
			PlayerPrefs.SetInt("selectedCar",PlayerPrefs.GetInt("selectedCar")-1);
		body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[PlayerPrefs.GetInt("car"+PlayerPrefs.GetInt("selectedCar"))].color;
		cars[PlayerPrefs.GetInt("selectedCar")].active=true;
	}
	// The marker is drawn after the swatches so it sits on top of the saved colour's swatch. The
	// stored index must be 0 to 8 to address rects.
	GUI.DrawTexture(rects[PlayerPrefs.GetInt("car"+PlayerPrefs.GetInt("selectedCar"))],selectTexture);
	// The current car's parameter image is drawn just below the colour bar, at 10% of the width.
	// carParameters needs one entry for each car index.
	GUI.DrawTexture(new Rect(0,Screen.width*0.10f,Screen.width*0.3f,Screen.width*0.2f),carParameters[PlayerPrefs.GetInt("selectedCar")]);
	}
	
	/// <summary>
	/// Runs every frame, separately from the OnGUI pass.
	/// </summary>
	public void Update ()
	{
		// Escape (the back key) loads scene 0, the same scene as the Back button.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevelAsync(0);		

	}
}
