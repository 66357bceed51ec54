/*
 * Timed-mode chestnut: damage lowers its health, and at zero it is destroyed and spawns a
 * minus-ten-points marker that disappears after one second.
 */
using UnityEngine;

[System.Serializable]
public class timeChestnut : MonoBehaviour {
    public int Health = 100;
    public GameObject minusTenPoint;
    public virtual void ChestNut(int TheDammage) {
        Health -= TheDammage;
        if (Health <= 0) {
            Dead();
            InstantiateS();
        }
    }
    public virtual void InstantiateS() {
        GameObject MinusPoint = Instantiate(minusTenPoint, transform.position, Quaternion.identity) as GameObject;
        Destroy(MinusPoint.gameObject, 1);
    }
    public virtual void Dead() => Destroy(gameObject);
}
