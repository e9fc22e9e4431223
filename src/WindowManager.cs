using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens windows from their prefabs; the last one opened is on top.
/// </summary>
public class WindowManager : MonoBehaviour
{
    public WindowBase[] windows;

    static WindowManager instance;
    static List<WindowBase> m_stack = new List<WindowBase>();

    public static WindowBase current_window
    {
        get { return m_stack.Count > 0 ? m_stack[m_stack.Count - 1] : null; }
    }

    void Awake()
    {
        instance = this;
    }

    public static void show_window(EGameWindow name, object param, Action<WindowData> callback)
    {
        while (current_window != null)
            current_window.hide();

        show_modal_window(name, param, callback);
    }

    public static void show_modal_window(EGameWindow name, object param, Action<WindowData> callback)
    {
        WindowBase wnd = Instantiate(Array.Find(instance.windows, w => w.window_name == name));
        wnd.transform.parent = instance.transform;
        wnd.data = new WindowData { param = param, callback = callback };
        m_stack.Add(wnd);
    }

    internal static void remove(WindowBase wnd)
    {
        m_stack.Remove(wnd);
    }
}
