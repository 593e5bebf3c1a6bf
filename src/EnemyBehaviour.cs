using UnityEngine;

public class EnemyBehaviour : MonoBehaviour
{
    public float speed;

    void Update()
    {
        // Find the player using its tag
        GameObject player = GameObject.FindWithTag("Player");

        if (player == null)
        {
            return; // If there is no player (for example, the player is destroyed), we don't compute any movement
        }

        Vector3 forceDir = player.transform.position - transform.position;
        // Normalizing makes the pull independent of distance to the player.
        forceDir.Normalize();
        forceDir *= speed;

        Rigidbody rb = GetComponent<Rigidbody>();
        // The Y component is dropped, so enemies are only pushed horizontally.
        rb.AddForce(new Vector3(forceDir.x, 0, forceDir.z));
    }
}
