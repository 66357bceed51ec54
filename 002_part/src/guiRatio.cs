/*
 * On Awake, sets the object's world position to its current local position.
 */
using UnityEngine;

[System.Serializable]
public class guiRatio : MonoBehaviour {
	public virtual void Awake () => RefreshAspect ();
	public virtual void RefreshAspect () {
		// zratio is computed from the main camera's aspect ratio.
		var zratio = 1 / Camera.main.aspect;
        transform.position = transform.localPosition;
	}
}
