/*
 * Delays hiding a dialog. Dismiss starts a 0.3 s countdown, and when the countdown passes zero the
 * object is deactivated. A timer of -1 means no dismissal is under way.
 */
using UnityEngine;

public class DialogDismissListener : MonoBehaviour
{
    private const float DURATION = 0.3f;
    private float timer = -1;

    public void Dismiss ()
    {
        timer = DURATION;
    }

    public bool IsDismissing ()
    {
        return timer >= 0;
    }

    void OnEnable ()
    {
        // Re-enabling the dialog cancels any countdown that was left from the last time it was
        // shown.
        timer = -1;
    }

    void Update ()
    {
        if (timer >= 0) {
            // Unscaled time is used, so the countdown still runs while the game's time scale is
            // zero.
            timer -= Time.unscaledDeltaTime;
            if (timer < 0) {
                gameObject.SetActiveRecursively (false);
            }
        }
    }
}
