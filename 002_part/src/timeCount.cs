/*
 * Counts a minutes-and-seconds timer down each frame and writes it to a GUIText, padding
 * single-digit seconds with a zero.
 */
using UnityEngine;

[System.Serializable]
public class timeCount : MonoBehaviour {
	public GUIText time;
	public float Seconds = 30;
	public float Minutes = 1;
	public virtual void Update() {
		// At zero seconds a minute is borrowed and seconds restart at 59, e.g. 1:00 becomes 0:59;
		// with no minutes left the timer pins at 0:00.
		if (Seconds <= 0) {
			Seconds = 59;
			if (Minutes >= 1)
				Minutes -= 1;
			else {
				Minutes = 0;
				Seconds = 0;
                time.text = Minutes.ToString("f0") + ":0" + Seconds.ToString("f0");
			}
		} else
			Seconds -= Time.deltaTime;		
		// Rounding matches the f0 formatting, so 9.4 shows as 1:09 and 9.6 as 1:10.
		if (Mathf.Round(Seconds) <= 9)
			time.text = Minutes.ToString("f0") + ":0" + Seconds.ToString("f0");
		else
			time.text = Minutes.ToString("f0") + ":" + Seconds.ToString("f0");		
	}
}
