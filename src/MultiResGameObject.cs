/*
 * Rescales the x of local scale and local position once by (480/800) × width/height, so 800×480 is
 * left unchanged; on 1920×1080 the factor is 0.6 × 1.78 ≈ 1.07.
 */
using UnityEngine;

/// <summary>
/// attach this class to any gameobject which you want to multiresed...
/// </summary> 
public class MultiResGameObject:MonoBehaviour
{    
	public bool MultiresPosition=true;
	public bool MultiresScale=true;
		
	void Start()
	{ 
		
		float width = Screen.width;
		float height=Screen.height;
		
		float pScaleX  = transform.localScale.x;
		float ScaledX=((pScaleX*480f)/800f)*(width/height);
		
		if( MultiresScale)	
				transform.localScale=new Vector3(ScaledX,transform.localScale.y,transform.localScale.z);
		if(MultiresPosition)
			{
				float PosX=(transform.localPosition.x*480f)/800f  *(width/height);
					transform.localPosition=new Vector3(PosX,transform.localPosition.y,transform.localPosition.z);
			} 		
		 
	}
	
}
