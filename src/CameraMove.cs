/*
 * Records the camera's start position in Awake. During a slow-motion effect of type 0, SlowUpdate
 * moves the camera from that start point toward a point 2 units behind the arrow. In the
 * CameraMoveBack state it flies back at 40 units per second and then moves the controller to
 * Prepare. In every state except Flying and Dead it stays fixed at the start position.
 */
using UnityEngine;

// follows a long shot to the target and comes back for the next arrow
public class CameraMove : MonoBehaviour
{
    private Vector3 startPosition;
    private int effect;

    void Awake ()
    {
        startPosition = transform.position;
    }

    public void InitSlowEffect (int effect, float duration)
    {
        // The duration is not stored; only the effect type affects SlowUpdate.
        this.effect = effect;
    }

    public void SlowUpdate (float ratio)
    {
        if (effect == 0) {
            Vector3 arrow = PlayerAiming.Instance ().arrowTransform.position;
            transform.position = Vector3.Lerp (startPosition, new Vector3 (arrow.x, arrow.y, arrow.z - 2f), ratio);
        }
    }

    void Update ()
    {
        GameController controller = GameController.Instance ();
        if (controller.arrowState == GameState.CameraMoveBack) {
            transform.position = Vector3.MoveTowards (transform.position, startPosition, 40f * Time.deltaTime);
            if (transform.position == startPosition) {
                controller.ChangeState (GameState.Prepare);
            }
        } else if (controller.arrowState != GameState.Flying && controller.arrowState != GameState.Dead) {
            transform.position = startPosition;
        }
    }
}
