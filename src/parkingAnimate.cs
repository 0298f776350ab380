using UnityEngine;

public class parkingAnimate : MonoBehaviour {
	public Texture red;
	public Texture red1;
	private float nextRed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every 0.8 s sets red and queues Big in 0.4 s, so the two textures alternate into a
		// flashing marker.
		if (Time.time < nextRed)
			return;
		nextRed = Time.time + 0.8f;
		gameObject.renderer.material.mainTexture = red;
		Debug.Log ("red");
		Invoke ("Big", 0.4f);
	
	}
	
	void Big()
		{
				gameObject.renderer.material.mainTexture = red1;
		Debug.Log ("red1");

		}
}
