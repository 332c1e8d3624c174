/*
 * Turns its object each frame by speed degrees per second on each local axis.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Vector3 speed;

    void Update ()
    {
        transform.localEulerAngles += speed * Time.deltaTime;
    }
}
