/*
 * Chestnut health: damage accumulates, and at zero the chestnut destroys itself and leaves a crack
 * effect that is cleared after three seconds and a blood effect that stays.
 */
using UnityEngine;

[System.Serializable]
public class chestnut : MonoBehaviour{
    public int Health = 100;
    public Transform Crack;
    public Transform blood;

    public virtual void ChestNut(int TheDammage) {
        Health -= TheDammage;
        if (Health <= 0) {
            // Destroy takes effect at the end of the frame, so InstantiateS can still read this
            // transform's position.
            Dead();
            InstantiateS();
        }
    }
    public virtual void InstantiateS() {
        Transform Crack1 = Instantiate(Crack, transform.position, Quaternion.identity) as Transform;
        Instantiate(blood, transform.position, Quaternion.identity);
        Destroy(Crack1.gameObject, 3);
    }
    public virtual void Dead() => Destroy(gameObject);
}
