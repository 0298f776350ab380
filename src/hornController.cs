/*
 * Plays a horn clip when a left click's raycast hits the assigned horn object.
 */
using UnityEngine;

public class hornController : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;

	public GameObject horn;
	public AudioClip hornSound;
	public AudioSource soundSource;
	
	// Use this for initialization
	void Start () {
		soundSource = gameObject.AddComponent<AudioSource>();
			}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0)) {
			ray= Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray,out hit))
				if(hit.collider.gameObject == horn) {
					Debug.Log("Horn Sound");
 					 // The audio shortcut looks up an AudioSource on this GameObject, such as the
 					 // one added in Start.
 					 audio.PlayOneShot(hornSound);
				}

			
		}
	}

	
	}
