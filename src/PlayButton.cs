using UnityEngine;
using AIS;

/// <summary>
/// Plays the particle effect at the point that was touched or clicked.
/// </summary>
public class PlayButton : MonoBehaviour {

    public ParticleSystem ps;
    void OnMouseDown()
    {
        ps.transform.position = Camera.main.ScreenToWorldPoint(InputX.mousePosition);
        ps.Play();
    }
}
