/*
 * Drives the main menu. Ads are set up in Awake so that the banner and the preloaded interstitials
 * are ready when Start shows them. Clicks on objects named play, moreapps or feedback load the
 * next scene or call the app helpers. Escape shows the exit interstitial and swaps the buttons for
 * an exit dialog; Yes quits the app and No restores the buttons.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public static bool Isabck;

	public GameObject ExitDialog;
	public GameObject PlayButton;
	public GameObject MoreButton;
	public GameObject FeedBackButton;

	static bool ads = true;
	// Use this for initialization

	void Awake()
	{
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.kMoPubAdPositionBottomCenter);

		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd (MoPubAds._interstitialOnExit);
	
			
		}
	void Start () {


		MoPubAds.showBanner ();

		// Isabck is static, so a value set before this scene loaded still holds here and triggers
		// the end-of-game interstitial.
		if (Isabck) 
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}

	
	
	
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))
		{			
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
				ExitDialog.SetActive(true);
				PlayButton.SetActive(false);
				MoreButton.SetActive(false);
				FeedBackButton.SetActive(false);
		}

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {

				Debug.Log (hit.collider.name);
			
			if(hit.collider.name == "play")
					{
						Application.LoadLevel(Application.loadedLevel + 1);		
					}
			if(hit.collider.name == "moreapps")
			{
				AGameUtils.moreAppsLink();		
			}
			if(hit.collider.name == "feedback")
			{
				AGameUtils.SendFeedbackMail();
			}
		

			}


	}

	public void Yes()
	{
		Application.Quit();
	}

	public void No()
	{
		ExitDialog.SetActive (false);
		PlayButton.SetActive(true);
		MoreButton.SetActive(true);
		FeedBackButton.SetActive(true);
	}
}
