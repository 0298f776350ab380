/*
 * Level picker. Awake clamps the stored unlock count (0 becomes 1, 21 becomes 20) and caches it in
 * levelOpen. Each frame the first levelOpen entries of levels get their collider enabled and their
 * sprite hidden. A click on any collider loads the scene named after it, while the back button or
 * Escape loads the previous scene index.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	
	public bool check = false;
	
	public GameObject backBtn;
	
	RaycastHit hit;
	
	public GameObject[] levels;
	[Range(0,20)] public int levelOpen;
	public AudioClip bsound;
	
	
	void Awake()
	{	
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);

		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		if(PlayerPrefs.GetInt("LevelOpen") == 0)
		{
			PlayerPrefs.SetInt("LevelOpen",1);
		}

		if(PlayerPrefs.GetInt("LevelOpen") == 21)
		{
			PlayerPrefs.SetInt("LevelOpen",20);
		}

		levelOpen = PlayerPrefs.GetInt("LevelOpen");


	}

	void Start()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
	}
	
	void Update ()
	{
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}


		// levels must hold at least levelOpen entries.
		for (int i = 0; i < levelOpen; i++) {
			levels[i].GetComponent<BoxCollider>().enabled = true;
			levels[i].GetComponent<SpriteRenderer>().enabled = false;
		}
		
		check = (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit));


		if (check && Input.GetMouseButtonDown(0)) {
			
			
			audio.PlayOneShot(bsound);
			
			if (hit.collider != null && hit.collider.gameObject != backBtn) {
				
				Application.LoadLevel (hit.collider.name);
			} else {
				Application.LoadLevel (Application.loadedLevel - 1);
				
			}
		}
	}
	
	void dalay()
	{
		Debug.Log("Wait a minut");
	}
} //LevelSelection
