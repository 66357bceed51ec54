/*
 * Menu nut that can be broken and comes back: at zero health it is deactivated, a crack effect
 * appears for three seconds, and reactivation is scheduled by name three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class menuNutHealth : MonoBehaviour {
    public int Health = 100;
    public Transform Crack;

    public virtual void menuNutDestroy(int NutDammage) {
        Health -= NutDammage;
        if (Health <= 0) {
            Dead();
            InstantiateS();
            // Health is not reset on return, so it stays at or below zero and the next positive
            // hit breaks it again.
            Invoke("imortal", 3);
        }
    }
    public virtual void InstantiateS() {
        Transform Crack1 = Instantiate(Crack, transform.position, transform.rotation) as Transform;
        Destroy(Crack1.gameObject, 3);
    }
    public virtual void Dead() => gameObject.SetActive(false);
    public virtual void imortal() => gameObject.SetActive(true);
}
