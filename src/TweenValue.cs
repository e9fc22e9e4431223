using UnityEngine;

/// <summary>
/// Tweens a float and sends it to target: to its customFunction, or as text into its UILabel.
/// With no target it only waits out its duration.
/// </summary>
public class TweenValue : UITweener
{
    public float from;
    public float to;
    public Transform target;
    public string customFunction;

    string m_format;

    public static TweenValue Begin(GameObject go, float duration, float to)
    {
        TweenValue tw = Begin<TweenValue>(go, duration);
        tw.to = to;
        return tw;
    }

    public static TweenValue BeginUILabel(GameObject go, Transform target, float duration, float from, float to, string format)
    {
        TweenValue tw = Begin(go, duration, to);
        tw.from = from;
        tw.target = target;
        tw.customFunction = null;
        tw.m_format = format;
        return tw;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (target == null)
            return;

        float value = from + (to - from) * factor;
        if (customFunction != null)
            target.gameObject.SendMessage(customFunction, value);
        else
            target.GetComponent<UILabel>().text = string.Format(m_format, value);
    }
}
