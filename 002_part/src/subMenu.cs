/*
 * Menu behaviour whose Start and Update currently do nothing.
 */
using UnityEngine;

[System.Serializable]
public class subMenu : MonoBehaviour{
    public virtual void Start() {
    }
    public virtual void Update() {
    }
}
