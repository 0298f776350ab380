using UnityEngine;

/// <summary>
/// Maps coordinates from an 800×480 reference layout to the current screen in pixels.
/// </summary>
public class Utils
{


	/*********** 16:9   **************/
	
	
	// From predefined x value
	public static float getX(float valX){
		
		// For example 400 on a 1920-wide screen gives 50% and 960; the percentage step cancels
		// out, so it equals valX / 800 × Screen.width.
		float perc = ( valX/800f ) * 100f ;
		return (( perc / 100f ) * Screen.width);
	}
	
	// From predefined y value
	public static float getY(float valY){
		
		float perc = ( valY/480f ) * 100f ;
		return (( perc / 100f ) * Screen.height);
	}
	
	// From user defined x percentage
	public static float percX(float valX){
		
		return (( valX / 100f ) * Screen.width);
	}
	
	// From user defined y percentage
	public static float percY(float valY){
		
		return (( valY / 100f ) * Screen.height);
	}
	
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	/**********************************/
}
