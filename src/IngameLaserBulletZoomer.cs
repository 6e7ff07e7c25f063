/*
 * Shrinks the object linearly from an x scale of 4 down to 0.5 over TimeForOneZoom seconds,
 * keeping y at 0.55 times x, then holds it at the end size.
 */
using UnityEngine;

public class IngameLaserBulletZoomer : MonoBehaviour
{
    public float TimeForOneZoom = 4.5f;

    public const float xyRatio = 0.55f;
    public const float xStartZoom = 4.0f;
    public const float xEndZoom = 0.5f;

    private float zoomStartTime;

    void Start()
    {
        this.gameObject.transform.localScale = new Vector3(xStartZoom, xStartZoom * xyRatio, 1.0f);
        zoomStartTime = Time.time;
    }

    void Update()
    {
        if ((Time.time - zoomStartTime) < TimeForOneZoom)
        {            
            float perc = (Time.time - zoomStartTime) / TimeForOneZoom;
            perc = 1.0f - perc;

            // 3.5 is xStartZoom minus xEndZoom. Halfway through, perc is 0.5, which gives x = 0.5
            // + 1.75 = 2.25 and y = 2.25 * 0.55 = 1.2375.
            this.gameObject.transform.localScale = new Vector3(xEndZoom + perc * 3.5f, (xEndZoom + perc * 3.5f) * xyRatio, 1.0f);            
        }
        else
        {
            this.gameObject.transform.localScale = new Vector3( xEndZoom, xEndZoom * xyRatio, 1.0f);
        }
    }

    
}
