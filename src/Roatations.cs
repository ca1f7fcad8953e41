/*
 * Spins its object 25 degrees per second about its local forward axis.
 */
using UnityEngine;

public class Roatations : MonoBehaviour {

    void Update()
    {
        transform.Rotate(Vector3.forward, Time.deltaTime * 25);
    }
}
