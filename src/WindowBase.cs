using UnityEngine;

public class WindowBase : MonoBehaviour
{
    public EGameWindow window_name;
    public WindowData data;

    public void hide()
    {
        WindowManager.remove(this);
        Destroy(gameObject);
        if (data.callback != null)
            data.callback(data);
    }

    public void on_button_ok()
    {
        data.returnParametrs = true;
        hide();
    }
}
