/*
 * Runs a vehicle colour shop that keeps all of its state in PlayerPrefs: the score, a colour index
 * (1 black, 2 green, 3 red, anything else yellow), each colour's price and whether it is bought. A
 * panel slides down first, and only then do the vehicle and the controls appear. Each frame,
 * Update handles clicks first and then redraws the texture, price and arrows from the stored
 * index, so a change shows in the same frame. A failed purchase shows the locked object, and
 * HideLocked hides it a second later.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	public bool isSlideDown;

	public GameObject down;
	public GameObject next;
	public GameObject previous;
	public GameObject select;
	public GameObject back;
	public GameObject vihecle;
	public GameObject slide;
	public GameObject textureObject;
	public GameObject locked;

	public Texture red;
	public Texture green;
	public Texture black;
	public Texture yellow;
	
	public TextMesh cashText;
	public TextMesh priceText;
	
	public GameObject cash;
	public GameObject price;
	
	int g;
	int r;
	int y;						
	void Awake () {
		Debug.Log ("InAwake");
	}
	// Use this for initialization
	void Start () {
		isSlideDown = true;
		Debug.Log ("InStart");
		// Every visit starts on black, the free default, whatever colour was chosen before.
		PlayerPrefs.SetInt ("VehicleColor",1);

	}
	
	// Update is called once per frame
	void Update () {
		
		
		cashText.text = PlayerPrefs.GetInt ("score").ToString ();
		
		// Turns the vehicle 12 degrees per second around its Y axis.
		vihecle.transform.Rotate (0, 12*Time.deltaTime, 0);

		// Escape goes back one scene, but only on Android.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		   if(Application.platform == RuntimePlatform.Android)
		{
					Application.LoadLevel (Application.loadedLevel - 1);
		
				}

		// Lowers the slide at 1 unit per second until its y reaches -0.83. Only then are the
		// vehicle, arrows, cash and price shown, so nothing can be clicked while the slide moves.
		if (isSlideDown) {
						if (slide.transform.position.y <= -0.83f) {
								isSlideDown = false;
								vihecle.SetActive(true);
								next.GetComponent<BoxCollider>().enabled = true;
								previous.GetComponent<BoxCollider>().enabled = true;
								cash.SetActive(true);
								price.SetActive(true);
								next.SetActive(true);

						} else {
								slide.transform.Translate (0, -1 * Time.deltaTime, 0);
						}
				}

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	
		// The raycast runs every frame but only acts on the frame the left button goes down. The
		// collider's name picks the action.
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
						if (hit.collider.name == "down") {
				
						}
				
						if (hit.collider.name == "next") 
			{
								// The index stays within 1 to 4 because the redraw below hides
								// previous at 1 and next on yellow.
								PlayerPrefs.SetInt ("VehicleColor", PlayerPrefs.GetInt ("VehicleColor") + 1);
								Debug.Log ("Next");
						}
						if (hit.collider.name == "previous") {
								PlayerPrefs.SetInt ("VehicleColor", PlayerPrefs.GetInt ("VehicleColor") - 1);
								Debug.Log ("Previous");
						}
					
						if (hit.collider.name == "select") 
			{	
			if (PlayerPrefs.GetInt ("VehicleColor")==1) // Black is Default
			{
				Application.LoadLevel (Application.loadedLevel + 1);				
			}
					else if (PlayerPrefs.GetInt ("VehicleColor")==2) // Selcted Green
					{
					// Every colour accepts a score equal to its price.
					if (PlayerPrefs.GetInt ("score") >= PlayerPrefs.GetInt ("green")) {
						// Buying subtracts the price and then zeroes it. For example, a score of
						// 6000 and a green price of 5000 leave 1000. With the price at 0 and the
						// bought flag set, later selections pass at any non-negative score.
						PlayerPrefs.SetInt("score",PlayerPrefs.GetInt ("score")- PlayerPrefs.GetInt("green"));
						PlayerPrefs.SetInt("green",0);
						PlayerPrefs.SetInt("isBuyGreen",1);
						Application.LoadLevel (Application.loadedLevel + 1);				
			}
			else {
						locked.SetActive(true);
						Invoke("HideLocked",1);
				Debug.Log("Vihecle is Locked");
			}
		}
					else if (PlayerPrefs.GetInt ("VehicleColor")==3) //Selcted Red
					{
					if (PlayerPrefs.GetInt ("score") >= PlayerPrefs.GetInt ("red")) {
						PlayerPrefs.SetInt("score",PlayerPrefs.GetInt ("score")- PlayerPrefs.GetInt("red"));
						PlayerPrefs.SetInt("red",0);
						PlayerPrefs.SetInt("isBuyRed",1);
						Application.LoadLevel (Application.loadedLevel + 1);				
					}
			else {
						locked.SetActive(true);
						Invoke("HideLocked",1f);
					Debug.Log("Vihecle is Locked");
			}
		}
					else //Selcted yellow
					{
					if (PlayerPrefs.GetInt ("score") >= PlayerPrefs.GetInt ("yellow")) {
						PlayerPrefs.SetInt("score",PlayerPrefs.GetInt ("score")- PlayerPrefs.GetInt("yellow"));
						PlayerPrefs.SetInt("yellow",0);
						PlayerPrefs.SetInt("isBuyYellow",1);
						Application.LoadLevel (Application.loadedLevel + 1);				
					}
			else {
						locked.SetActive(true);
						Invoke("HideLocked",1f);
					Debug.Log("Vihecle is Locked");
			}
					}
				}
						if (hit.collider.name == "back") {
								Application.LoadLevel (Application.loadedLevel - 1);
								Debug.Log ("Back");
						}		

				}

				// Runs every frame after input. An unbought colour writes its fixed price (5000,
				// 10000 or 15000) back into PlayerPrefs each time, so the key is set before select
				// reads it. A bought colour keeps its zeroed price.
				if (PlayerPrefs.GetInt ("VehicleColor")==1) {
						textureObject.renderer.material.mainTexture=black;
			priceText.text="0";
			previous.SetActive(false);

				
				}else if (PlayerPrefs.GetInt ("VehicleColor")==2) {
			if(PlayerPrefs.GetInt("isBuyGreen") == 1)
				priceText.text=PlayerPrefs.GetInt("green").ToString();
			else
			{
								PlayerPrefs.SetInt("green",5000);
			priceText.text=PlayerPrefs.GetInt("green").ToString();
			}
						textureObject.renderer.material.mainTexture=green;
			next.SetActive(true);
			previous.SetActive(true);
				}else if (PlayerPrefs.GetInt ("VehicleColor")==3) {
			if(PlayerPrefs.GetInt("isBuyRed") == 1)
				priceText.text=PlayerPrefs.GetInt("red").ToString();
			else
			{
								PlayerPrefs.SetInt("red",10000);
				priceText.text=PlayerPrefs.GetInt("red").ToString();
			}
						textureObject.renderer.material.mainTexture=red;
			next.SetActive(true);
			previous.SetActive(true);

				}else {
			textureObject.renderer.material.mainTexture=yellow;
			if(PlayerPrefs.GetInt("isBuyYellow") == 1)
				priceText.text=PlayerPrefs.GetInt("yellow").ToString();
			else
			{
								PlayerPrefs.SetInt("yellow",15000);
				priceText.text=PlayerPrefs.GetInt("yellow").ToString();
			}
			next.SetActive(false);
			previous.SetActive(true);

				}


	}

	/// <summary>
	/// Called through Invoke one second after a failed purchase to hide the lock notice again.
	/// </summary>
	void HideLocked()
		{
		locked.SetActive (false);
		}
}
