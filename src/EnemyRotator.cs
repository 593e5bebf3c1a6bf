/*
 * Spins its object about the vertical axis five degrees every frame.
 */
using UnityEngine;

public class EnemyRotator : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(new Vector3(0.0f, 5.0f, 0.0f));
    }
}
