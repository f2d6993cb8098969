using UnityEngine;

/// <summary>
/// Keeps the helicopter at a fixed horizontal offset from the camera and inside its vertical view,
/// tilting it by vertical speed.
/// </summary>
public class TestPlayer : MonoBehaviour
{

    public float HorizontalPosHeli = -5.5f;
    public float BendingFactor = 6.0f;
    public float FallingAngle = -25f;

    // Update is called once per frame
    void Update()
    {
        // restrain the player position between the top and the bottom edges of the camera
        float distance = (transform.position - Camera.main.transform.position).z;
        float bottomEdge = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, distance)).y;
        float topEdge = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, distance)).y;
        // Only y is clamped; x is locked to camera x + HorizontalPosHeli, so the craft scrolls
        // with the camera.
        transform.position = new Vector3(Camera.main.transform.position.x + HorizontalPosHeli, Mathf.Clamp(transform.position.y, bottomEdge, topEdge), transform.position.z);
    }

    void FixedUpdate()
    {
        // Lerp clamps to 0..1, so rising gives 0 degrees; falling at 3 with factor 6 gives half of
        // -25, about -12.5 degrees, and 6 or faster gives the full -25.
        float angle = Mathf.Lerp(0, FallingAngle, -GetComponent<Rigidbody2D>().velocity.y / BendingFactor);
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
