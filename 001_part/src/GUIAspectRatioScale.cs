/*
 * Sets the object's scale once at start, stretching y by the screen's width-to-height ratio.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
		
	private Transform myTrans;
	
	private float widthHeightRatio;
	
	public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);
	
	void Start(){
		myTrans = transform;
		SetScale();
	}
	
	void SetScale(){
		widthHeightRatio = (float)Screen.width / (float)Screen.height;
		// At 1600x900, ratio 1.78 makes y 0.178.
		myTrans.localScale = new Vector3(scaleOnRatio1.x, (widthHeightRatio * scaleOnRatio1.y), 1f);
	}
}
