using UnityEngine;

public class LevelNumber : MonoBehaviour
{

	public GameObject levelNumber;
	public TextMesh levelText;

	float speed;

	// Use this for initialization
	void Start ()
	{
		speed = 0.01f;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		levelText.text = Application.loadedLevelName;

		// Called every frame, so a new hide call is queued each frame; the first fires 3 s after
		// start.
		Invoke("hide",3);
	
	}

	void hide()
	{
		levelNumber.SetActive(false);
	}
	
}
