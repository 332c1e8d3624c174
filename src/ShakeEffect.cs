using UnityEngine;

// wobbles the target around its centre; the position stays
public class ShakeEffect : MonoBehaviour
{
    private float timer;

    public void Shake ()
    {
        timer = 0.5f;
    }

    void Update ()
    {
        if (timer > 0) {
            timer = Mathf.Max (0, timer - Time.deltaTime);
            transform.localEulerAngles = new Vector3 (0, 0, 10f * timer * Mathf.Sin (timer * 60f));
        }
    }
}
