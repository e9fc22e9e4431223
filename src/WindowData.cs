using System;

public class WindowData
{
    public object param;
    public Action<WindowData> callback;
    // Stays false unless the window is closed by OK.
    public object returnParametrs = false;
}
