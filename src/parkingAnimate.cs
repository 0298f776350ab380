using UnityEngine;

public class parkingAnimate : MonoBehaviour {
	public Texture red;
	public Texture red1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame sets red and queues Big in 0.4 s, so the two textures alternate into a
		// flashing marker.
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
