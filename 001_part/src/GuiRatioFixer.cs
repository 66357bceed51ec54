using UnityEngine;

/// <summary>
/// For making GUI for 1024x768 look good on large widescreen monitors as well.
/// </summary>
public class GuiRatioFixer : MonoBehaviour {

	public float m_NativeRatio = 1.3333334f;// 1024 / 768.
	
	void Start () 
    {
        float ratio = (float)Screen.width / (float)Screen.height;
        Vector3 scale = transform.localScale;
        // Wider screens shrink x; at 16:9 the factor is 1.333 / 1.778 = 0.75.
        scale.x *= (m_NativeRatio / ratio);
        transform.localScale = scale;
	}
	
}
