// Stand-in for NGUI 2.x (a widget package that no registry serves): only the members that the
// lobby scripts call. Widgets hold their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch { public Vector2 pos; }

    // Set by NGUI, here by the host, while an event is sent.
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    // There is no atlas: a sprite's pixel size is its blank placeholder's, one unit.
    public void MakePixelPerfect() { transform.localScale = Vector3.one; }
}

public class UITexture : UIWidget
{
    public Material material;
}

public class UISlider : MonoBehaviour { }

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseOut }
    public enum Style { Once, PingPong }

    public Method method;
    public Style style;
    public float duration = 1;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float m_factor, m_direction = 1;

    void Update()
    {
        m_factor += m_direction * Time.deltaTime / duration;
        if (style == Style.PingPong && (m_factor > 1 || m_factor < 0)) {
            m_factor = Math.Clamp(m_factor, 0, 1);
            m_direction = -m_direction;
        }
        bool finished = style == Style.Once && m_factor >= 1;
        float f = Math.Min(m_factor, 1);
        OnUpdate(method == Method.EaseOut ? (float)Math.Sin(f * Math.PI / 2) : f, finished);
        if (finished) {
            enabled = false;
            if (eventReceiver != null && callWhenFinished != null)
                eventReceiver.SendMessage(callWhenFinished);
        }
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tw = go.GetComponent<T>() ?? go.AddComponent<T>();
        tw.duration = duration;
        tw.m_factor = 0;
        tw.m_direction = 1;
        tw.enabled = true;
        return tw;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tw = Begin<TweenRotation>(go, duration);
        tw.to = rot.eulerAngles;
        return tw;
    }

    protected override void OnUpdate(float factor, bool isFinished) { transform.localEulerAngles = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
    public Vector3 from, to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tw = Begin<TweenScale>(go, duration);
        tw.to = scale;
        return tw;
    }

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from + (to - from) * factor; }
}

/// Reads Resources/English.txt, beside the program, as "key = value" lines.
public class Localization
{
    static Localization s_instance;
    Dictionary<string, string> m_values = new Dictionary<string, string>();

    public static Localization instance
    {
        get {
            if (s_instance == null) {
                s_instance = new Localization();
                foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "English.txt"))) {
                    int i = line.IndexOf('=');
                    if (i > 0)
                        s_instance.m_values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return s_instance;
        }
    }

    public string Get(string key)
    {
        string value;
        return m_values.TryGetValue(key, out value) ? value : key;
    }
}
