/*
 * After the shared 4.5-second zoom delay, makes its tk2d sprite fully opaque white and starts its
 * animation. The started flag keeps it from replaying every frame.
 */
using UnityEngine;

public class IngameLaserBoomStarter : MonoBehaviour
{
    private float zoomStartTime;
    private bool started;

    void Start()
    {
        zoomStartTime = Time.time;
        started = false;
    }

    void Update()
    {
        if ((Time.time - zoomStartTime) < 4.5f)
        {
            return;
        }

        if (!started)
        {
            started = true;

            gameObject.GetComponent<tk2dSpriteAnimator>().Sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            gameObject.GetComponent<tk2dSpriteAnimator>().Play();
        }
    }
}
