using UnityEngine;


/// <summary>
/// Holds no state; its empty Main has no effect.
/// </summary>
public class afterLoose : MonoBehaviour
{

    void Main()
    {

    }
}
