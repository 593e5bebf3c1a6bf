using UnityEngine;

public class BulletBehaviour : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Runs every frame; the collision handler below only disables the bullet.
        transform.localEulerAngles.Set(0.0f, 0.0f, 0.0f);
    }

    /// <summary>
    /// Any collision disables the bullet instead of destroying it, so the object stays in the
    /// scene.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        gameObject.SetActive(false);
    }

}
