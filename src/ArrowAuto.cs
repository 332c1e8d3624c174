/*
 * Moves an arrow by itself from a start point to an end point over a set time, then either holds
 * it at a fixed offset from a target transform or moves it at a set velocity until its height
 * reaches zero. Init places the arrow and starts the flight. SetOffset chooses which of the two
 * endings applies. The callback given to SetOnFinished runs once, when the flight time is used up.
 */
using UnityEngine;

// an arrow that flies by itself (the VS opponent's shots) and then stays in the target or falls
public class ArrowAuto : MonoBehaviour
{
    public Transform targetTransform;
    public GameController gameController;
    private EventDelegate onFinished;
    private Vector3 from;
    private Vector3 to;
    private float duration;
    private float timer;
    private bool isInTarget;
    private Vector3 offset;
    private Vector3 speed;

    public void SetOnFinished (EventDelegate del)
    {
        onFinished = del;
    }

    public void Init (GameController controller, Transform target, Vector3 from, Vector3 to, float duration)
    {
        gameController = controller;
        targetTransform = target;
        this.from = from;
        this.to = to;
        this.duration = duration;
        timer = 0;
        transform.position = from;
    }

    public void SetOffset (int score, Vector3 speed)
    {
        // A score of -1 marks a miss, so the arrow moves on; any other score keeps the arrow on
        // the target.
        isInTarget = score != -1;
        // The offset is measured when this is called, so the arrow keeps that spot on the target
        // even while the target moves.
        offset = transform.position - targetTransform.position;
        this.speed = speed;
    }

    void Update ()
    {
        if (duration > 0) {
            timer += Time.deltaTime;
            transform.position = Vector3.Lerp (from, to, timer / duration);
            if (timer >= duration) {
                // Setting duration to zero leaves the flight branch, so the callback runs only
                // once.
                duration = 0;
                onFinished.Execute ();
            }
        } else if (isInTarget) {
            transform.position = targetTransform.position + offset;
        } else if (transform.position.y > 0) {
            transform.position += Time.deltaTime * speed;
        }
    }
}
