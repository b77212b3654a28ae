using UnityEngine;
using UnityEngine.SceneManagement;
public class FollowPlayer : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;

    // Update is called once per frame
    void Update()
    {
        // Snaps to the player each frame with a fixed offset, so the camera does not smooth or
        // rotate.
        transform.position = player.position + offset;
    }
}
