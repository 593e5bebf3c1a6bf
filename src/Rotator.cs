/*
 * Tumbles its object by a fixed rotation on all axes each frame.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(new Vector3(15.0f, 5.0f, 5.0f));
    }
}
