using UnityEngine;
using AIS;

/// <summary>
/// Plays the particle effect at the point that was touched or clicked.
/// </summary>
public class PlayButton : MonoBehaviour {

    public ParticleSystem ps;
    void OnMouseDown()
    {
        // The touched point keeps the effect's own depth, not the camera's.
        Vector3 point = Camera.main.ScreenToWorldPoint(InputX.mousePosition);
        ps.transform.position = new Vector3(point.x, point.y, ps.transform.position.z);
        ps.Play();
    }
}
