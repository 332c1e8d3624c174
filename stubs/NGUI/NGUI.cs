// Stand-in for the NGUI UI library: widgets keep their text, sprite and colour state; tweens animate in Update;
// clicks come from the host (an OnClick message). Written from the game's calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public float alpha = 1f;
    public Color color = Color.white;
    /// <summary>
    /// Does nothing here, unlike NGUI, where it resizes the widget to the native size of its sprite
    /// or texture.
    /// </summary>
    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public enum Flip { Nothing, Horizontally }
    public string spriteName = "";
    public Flip flip;
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Disabled }
    public State state;
}

public class UIButton : UIButtonColor
{
    bool isEnabledValue = true;
    public string normalSprite;

    public bool isEnabled
    {
        get { return isEnabledValue; }
        set { isEnabledValue = value; state = value ? State.Normal : State.Disabled; }
    }
}

/// <summary>
/// Empty here, so buttons do not grow on hover or press as they do in NGUI.
/// </summary>
public class UIButtonScale : MonoBehaviour { }

public class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseOut }
    public Method method;
    public float delay;
    public float duration = 1f;
    public bool isUsingAnimationCurve;
    public float tweenFactor;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    bool playing;
    float direction = 1f;
    float delayLeft;

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        playing = true;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        tweenFactor = direction > 0 ? 0f : 1f;
        delayLeft = delay;
        Sample(tweenFactor);
    }

    void Update()
    {
        if (!playing) return;
        if (delayLeft > 0) { delayLeft -= Time.deltaTime; return; }
        tweenFactor = Mathf.Clamp01(tweenFactor + direction * Time.deltaTime / Mathf.Max(duration, 1e-4f));
        Sample(tweenFactor);
        if ((direction > 0 && tweenFactor >= 1f) || (direction < 0 && tweenFactor <= 0f))
        {
            playing = false;
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    void Sample(float factor)
    {
        OnUpdate(method == Method.EaseOut ? Mathf.Sin(factor * Mathf.PI / 2) : factor);
    }

    protected virtual void OnUpdate(float factor) { }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

/// <summary>
/// Empty here, so nothing scrolls or drags.
/// </summary>
public class UIScrollView : MonoBehaviour { }

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject mCenteredObject;

    public void CenterOn(Transform target)
    {
        mCenteredObject = target.gameObject;
        Vector3 p = transform.localPosition;
        // Jumps at once and moves this object, unlike NGUI, which springs the scroll view's panel
        // toward the target.
        transform.localPosition = new Vector3(-target.localPosition.x, p.y, p.z);
    }
}

public class UICamera : MonoBehaviour
{
    public Camera camera { get { return GetComponent<Camera>(); } }

    public static UICamera FindCameraForLayer(int layer)
    {
        UICamera any = null;
        foreach (UICamera c in UnityEngine.Object.FindObjectsOfTypeAll<UICamera>())
        {
            if (c.gameObject.layer == layer) return c;
            if (any == null) any = c;
        }
        // Falls back to the first UICamera found when none is on the layer, where NGUI gives null.
        return any;
    }
}

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }
}

public class EventDelegate
{
    readonly MonoBehaviour target;
    readonly string methodName;

    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public void Execute()
    {
        if (target != null)
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }
}
