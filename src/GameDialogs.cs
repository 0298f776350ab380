/*
 * Shows the level's result and pause panels and handles their buttons, either through the Btn_
 * methods or by raycasting from hdCamera to colliders named restart, main, next and resume while
 * the mouse is held. Each Dia_ result method hides the vehicle controls; success and failure also
 * freeze time and queue an interstitial. Pausing and resuming work together with TimeController's
 * static isGamePaused and CarController.Pause.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject controls;
	
	Ray ray;
	RaycastHit hit;
	public Camera hdCamera;
	public GameObject btn_Paused;

	void Awake()
	{
		#region MoPubAdsIntegrationdd
		
		// Hides the banner and preloads the end-of-level interstitial as soon as the dialogs
		// exist.
		MoPubAds.hideBanner();
		
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		
		#endregion
	}

	static bool ads = true;

		void Start ()
	{
				// Restores normal time, since a result or pause in the previous scene may have
				// left the time scale at 0.
				Time.timeScale = 1.0f;

				btn_Paused = GameObject.Find("excavatorcontrollers/pause");
	}


	void Update ()
	{

		if (Input.GetMouseButton(0)) {
			ray = hdCamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) {

				if(hit.collider.name == "restart"){
					ShowAdd();
					Debug.Log("Restart");
					Application.LoadLevel (Application.loadedLevel);
				}
				if(hit.collider.name == "main"){
					Debug.Log("main");
					Time.timeScale = 1.0f;
					mainmenu.Isabck = true;
					Application.LoadLevel (0);
				}
				if(hit.collider.name == "next"){
					Debug.Log("next");
					Application.LoadLevel(Application.loadedLevel+1);
				}
				if(hit.collider.name == "resume"){

					MoPubAds.hideBanner();
					Btn_Resume();

				}
			}
		}
	}



	public void ShowAdd()
	{
		//Loading add
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}

	public void Dia_Success ()
	{

		TimeController.isGamePaused = true;
		success.SetActive (true);
		Time.timeScale = 0.0f;
		DisableVehControls (false);
		
		ShowAdd();


		// Adds 1000 to the stored score; the zero branch gives the same result as 0 + 1000.
		if(PlayerPrefs.GetInt("score") == 0)
		{
		PlayerPrefs.SetInt("score",1000);
		}
		else
		{
		PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+1000);
		}

		// Only raises the unlock value, to the scene index minus one; finishing scene 5 makes
		// LevelOpen at least 4.
		if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel - 1)
		{
		PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel-1);
		}

	}

	public void Dia_Failed ()
	{
		failed.SetActive (true);
		Time.timeScale = 0.0f;
		DisableVehControls (false);
		
		ShowAdd();

	}

	/// <summary>
	/// Leaves the time scale unchanged; the caller pauses or resumes time.
	/// </summary>
	public void Dia_Paused (bool a)
	{
		paused.SetActive (a);
		DisableVehControls (!a);

	}

	public void Dia_GameOver ()
	{
		gameover.SetActive (true);
		DisableVehControls (false);
		
		ShowAdd();
	}

	public void Dia_TimesUp ()
	{
		timesup.SetActive (true);
		DisableVehControls (false);
		
		ShowAdd();
	}

	public void DisableVehControls (bool a)
	{

		controls.SetActive (a);
	}



	public void Btn_Main ()
	{
		Time.timeScale = 1.0f;
		mainmenu.Isabck = true;
		Application.LoadLevel (0);

		
	}
	
	public void Btn_Restart ()
	{
		
		ShowAdd();
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Btn_Next ()
	{
		Application.LoadLevel (Application.loadedLevel + 1 );
	}
	public void Btn_Resume ()
	{
		Dia_Paused(false);

		// Finds the vehicle by object name, lifts its pause, clears the global pause, then
		// restores normal time.
		GameObject.Find("red porche").GetComponent<CarController>().Pause(false);
		TimeController.isGamePaused = false;

		Time.timeScale = 1.0f;
	}
}
