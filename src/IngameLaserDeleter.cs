/*
 * Destroys its object once it is 4.5 seconds old. The killed flag stops Destroy from being called
 * again on later frames.
 */
using UnityEngine;

public class IngameLaserDeleter : MonoBehaviour
{
    private float zoomStartTime;
    private bool killed;

    void Start()
    {
        zoomStartTime = Time.time;
        killed = false;
    }

    void Update()
    {
        if ((Time.time - zoomStartTime) < 4.5f)
        {
            return;
        }

        if (!killed)
        {
            killed = true;
            GameObject.Destroy(this.gameObject);
        }
    }
}
