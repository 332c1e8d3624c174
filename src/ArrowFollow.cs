/*
 * Copies the target's position in LateUpdate, which runs after every Update that frame.
 */
using UnityEngine;

public class ArrowFollow : MonoBehaviour
{
    public Transform target;

    void LateUpdate ()
    {
        transform.position = target.position;
    }
}
