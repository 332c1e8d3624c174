/*
 * Once duration seconds of scaled time have passed since SetOnFinished, hides the object with all
 * its children and runs the delegate given there.
 */
using UnityEngine;

public class SelfDismiss : MonoBehaviour
{
    public float duration = 1.5f;
    private float timer;
    private EventDelegate onFinished;

    public void SetOnFinished (EventDelegate del)
    {
        onFinished = del;
        timer = 0;
    }

    void Update ()
    {
        timer += Time.deltaTime;
        if (timer >= duration) {
            gameObject.SetActiveRecursively (false);
            onFinished.Execute ();
        }
    }
}
