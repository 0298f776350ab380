/*
 * Sits on the vehicle and walks it through the parking checkpoints in array order: each trigger
 * entry hides the current checkpoint, adds 100 to the stored score and shows the next one, or
 * finalPoint after the last. Update keeps the score text current, aims Arrow at the current
 * target, and pauses the car and opens the pause dialog on a held click on "pause". Collisions
 * decide success or failure through GameDialogs.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour
{
	public Transform Arrow;
	public GameObject[] parking;
	public GameObject finalPoint;
	public TextMesh score;
	public Texture black;
	public Texture green;
	public Texture red;
	public Texture yellow;

	public GameObject textureObject;

	public int count;

	public int i;

	Ray ray;
	RaycastHit hit;
	public Camera hdCamera;

	
	// Use this for initialization
	void Start ()
	{

				count = parking.Length;

		// VehicleColor values 1, 2 and 3 pick black, green and red; any other value, including an
		// unset key, gives yellow.
		if(PlayerPrefs.GetInt("VehicleColor") == 1)
		{
			textureObject.renderer.material.mainTexture = black;
		}
		else if(PlayerPrefs.GetInt("VehicleColor") == 2)
		{
			textureObject.renderer.material.mainTexture = green;
		}
		else if(PlayerPrefs.GetInt("VehicleColor") == 3)
		{
			textureObject.renderer.material.mainTexture = red;
		}
		else 
		{
			textureObject.renderer.material.mainTexture = yellow;
		}



	}
	
	// Update is called once per frame
	void Update ()
	{

		score.text = PlayerPrefs.GetInt("score").ToString();

		if(Input.GetMouseButton(0))
		{
			ray = hdCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				
				if(hit.collider.name == "pause"){
					Debug.Log("pause in GamePlay");
					GameObject.Find("red porche").GetComponent<CarController>().Pause(true);
					GameObject.Find("hdCamera").GetComponent<GameDialogs>().Dia_Paused(true);
				}
			}
		}


		// i reaches count only after every checkpoint has been passed.
		if (count != i) {
			Arrow.LookAt (parking [i].transform.position);
				} else {
			Arrow.LookAt (finalPoint.transform.localPosition);
				}
	}
	


	void OnTriggerEnter(Collider collider)
	{

		// Example with three checkpoints: successive entries show checkpoint 1, then 2, then
		// finalPoint, and later entries change nothing.
		if(i < count)
		{
			Debug.Log("Enter in condition"+i);

		parking[i].SetActive(false);
			
			PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+100);
			
			i++; 
		if(i < count)
		{

			parking[i].SetActive(true);
		}
		else
		{
			finalPoint.SetActive(true);
		}
		}


	}

	void OnCollisionEnter(Collision other)
	{
		Debug.Log(other.collider.name);
		// Floor hits only log, and hitting pTorus1 succeeds and hides finalPoint; any other object
		// not tagged Civilian fails at once.
		if(other.collider.name == "polySurface90")
		{
			Debug.Log("Collide with floor");
		}

		else if(other.collider.name == "pTorus1")
		{
			GameObject.Find("hdCamera").GetComponent<GameDialogs>().Dia_Success();
			finalPoint.SetActive(false);
		}

				
		else if(other.collider.tag != "Civilian")
		{
			GameObject.Find("hdCamera").GetComponent<GameDialogs>().Dia_Failed();
		}


		// Hitting a civilian plays its death animation, stops its movement coroutines and reports
		// failure after 1.5 seconds.
		if (other.collider.tag == "Civilian")
		{
				other.gameObject.GetComponent<Animation>().Play("Death");
			other.gameObject.GetComponent<hoMove>().StopAllCoroutines();
			StartCoroutine(FailWait());
		}

	}

	IEnumerator FailWait()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("hdCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
}
