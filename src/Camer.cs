/*
 * Moves this object each frame toward the player's position plus a fixed offset, after all Update
 * calls have run.
 */
using UnityEngine;

public class Camer : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;
    public float smoothSpeed = 0.125f;

    void LateUpdate()
    {
        if (player != null)
        {
            Vector3 desiredPosition = player.position + offset;
            // The lerp covers a fixed fraction of the remaining gap each frame, so 0.125 closes an
            // eighth of it per frame and the follow speed depends on frame rate.
            Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
            transform.position = smoothedPosition;
        }
    }
}
