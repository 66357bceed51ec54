/*
 * Tumbles a menu nut irregularly, turning it 1 to 4 whole degrees per axis each frame.
 */
using UnityEngine;

[System.Serializable]
public class rotateMenuNuts : MonoBehaviour {
    public virtual void Update() {
        int x = Random.Range(1, 5);
        int y = Random.Range(1, 5);
        int z = Random.Range(1, 5);
        transform.Rotate(x, y, z);
    }
}
