/*
 * Follows GameController's arrow state and remembers which animation fits it: prepare, draw, fire
 * or idle. Each state change restarts the animation timer. The timer then moves the controller on:
 * Prepare becomes Idle after 1 s, and StartTouching becomes Touching after 0.3 s if the mouse is
 * held or it is not the player's turn. The fire animation counts as played 0.1 s after it starts.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public static string animation_prepare = "prepare";
    private const string animation_draw = "draw";
    private const string animation_fire = "fire";
    private string animationName;
    private float animationTime;
    private GameState state;

    public void PlayAnimation (string name)
    {
        animationName = name;
        animationTime = 0;
    }

    public bool IsFireAnimationPlayed ()
    {
        return animationName == animation_fire && animationTime >= 0.1f;
    }

    // follows the controller's state and moves it on when the animation is played out
    void Update ()
    {
        GameController controller = GameController.Instance ();
        // A change is detected by comparing with the state stored last frame, so the animation
        // restarts only once for each change.
        if (state != controller.arrowState) {
            state = controller.arrowState;
            PlayAnimation (state == GameState.Prepare ? animation_prepare : state == GameState.StartTouching ? animation_draw : state == GameState.Flying ? animation_fire : "idle");
        }
        animationTime += Time.deltaTime;
        if (state == GameState.Prepare && animationTime >= 1f) {
            controller.ChangeState (GameState.Idle);
        } else if (state == GameState.StartTouching && animationTime >= 0.3f && (Input.GetMouseButton (0) || !controller.IsMyTurn ())) {
            controller.ChangeState (GameState.Touching);
        }
    }
}
