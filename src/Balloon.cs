/*
 * Each frame, a balloon checks the flying arrow against itself. On a hit it hides and reports its
 * colour to PlayerAiming.
 */
using UnityEngine;

public class Balloon : MonoBehaviour
{
    public int color;

    // pops when the flying arrow reaches it
    void Update ()
    {
        Transform arrow = PlayerAiming.Instance ().arrowTransform;
        Vector3 d = arrow.position - transform.position;
        // The hit needs the arrow at or past the balloon in depth and within 0.3 units of it
        // across x and y, because 0.3 squared is 0.09.
        if (GameController.Instance ().arrowState == GameState.Flying && arrow.gameObject.active && d.z >= 0 && d.x * d.x + d.y * d.y < 0.09f) {
            gameObject.SetActiveRecursively (false);
            PlayerAiming.Instance ().BalloonShoot (color);
        }
    }
}
