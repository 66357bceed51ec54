/*
 * Enemy health: each ApplyDammage call subtracts damage, and at zero or below the object is
 * destroyed and a crack effect is spawned with its position and rotation, removed three seconds
 * later.
 */
using UnityEngine;

[System.Serializable]
public class enemyHelth : MonoBehaviour{
    public int Health = 100;
    public Transform Crack;
    public int skips;

    public virtual void ApplyDammage(int TheDammage) {
        Health -= TheDammage;
        if (Health <= 0) {
            Dead();
            InstantiateS();
        }
    }
    public virtual void InstantiateS() {
        Transform Crack1 = Instantiate(Crack, transform.position, transform.rotation) as Transform;
        Destroy(Crack1.gameObject, 3);
    }
    public virtual void Dead() => Destroy(gameObject);
}
