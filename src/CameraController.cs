using UnityEngine;

public class CameraController : MonoBehaviour
{

    public GameObject player;
    private Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        // create a vector that describes the displacement between the
        // Camera and the tank
        offset = transform.position - player.transform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // set the camera position to be tank position + offset
        // to create a smooth following behaviour
        // we add a fraction of the displacement to the camera move
        // to make it follow the tank all the time
        Vector3 target = player.transform.position + offset;
        // Closes 10% of the remaining gap each frame; a gap of 10 units moves 1 unit. The
        // smoothing speed depends on frame rate.
        transform.position = transform.position + (target-transform.position) * 0.1f;
        // LateUpdate runs after the tank has moved in Update, so the camera aims at this frame's
        // position.
        transform.LookAt(player.transform);
    }
}
