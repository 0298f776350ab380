/*
 * Runs the level countdown. Start loads the limit for the current scene index and resets the
 * shared static flags, which outlive scene loads. Update freezes time on a pause click and counts
 * down while not paused. The first time the count drops below zero, it opens the time-up dialog,
 * sets isTimeOver and freezes time.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour
{
	public GameObject vihecle;
	public TextMesh timeTM;
	public float timeToCompleteLevel;
	public static bool isTimeOver = false;

	public static bool isGamePaused =false;

	public GameObject buttonPaused;
	public Camera cam;
	
	RaycastHit hit;
	Ray ray;
	bool checkIt = false;

	/// <summary>
	/// Indexed by scene index, so it needs an entry for every scene that uses this component.
	/// </summary>
	int[] timeToCompleteLevels = {0,0,0,30,50,60,65,85,75,80,80,80,85,70,80,70,70,60,65,65,65,65,70};


	// Use this for initialization
	void Start ()
	{
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		checkIt = false;
		isTimeOver = false;
		isGamePaused = false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = cam.ScreenPointToRay (Input.mousePosition);
		
		if (Input.GetMouseButtonDown (0) ) {
			if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == buttonPaused) {

				MoPubAds.showBanner();

				
				isGamePaused = true;
				Time.timeScale = 0.0f;
			}
			
		}
		
		if (timeToCompleteLevel >= 0 && !isGamePaused) {
			timeToCompleteLevel -= Time.deltaTime;
		}
		if (timeToCompleteLevel < 0 && !isTimeOver) {
			GameObject.Find("hdCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			isTimeOver = true;
			Time.timeScale = 0.0f;
			
		}
		// Shows the whole seconds left over the level's full limit.
		timeTM.text = ((int)timeToCompleteLevel).ToString()+"/"+timeToCompleteLevels[Application.loadedLevel].ToString();

	}
	
	IEnumerator Delay(float t)
	{
		
		yield return new WaitForSeconds (t); 
		
	}
} //TimeController
