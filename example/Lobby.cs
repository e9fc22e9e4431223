using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: builds the lobby scene as the Unity editor would have saved it, and sends
/// input as NGUI and the physics would.
/// </summary>
public class Lobby
{
    public GameObject root;
    public LobbyHudHandler hud;
    public WheelOfFortuneButton wheelButton;

    public static Lobby Build()
    {
        var lobby = new Lobby();
        lobby.root = new GameObject("UI Root");
        lobby.root.SetActive(false);
        Transform ui = lobby.root.transform;
        UICamera.currentCamera = Make<Camera>("Camera", ui);

        lobby.hud = Make<LobbyHudHandler>("Hud", ui);
        lobby.hud.labelMoneyCount = Make<UILabel>("Money", lobby.hud.transform);
        lobby.hud.MoneyRiseParticles = Make<ParticleSystem>("Particles", lobby.hud.transform);
        lobby.hud.spotLights = new[] { Make<Transform>("Spot1", lobby.hud.transform).gameObject, Make<Transform>("Spot2", lobby.hud.transform).gameObject };
        foreach (GameObject spot in lobby.hud.spotLights)
            spot.SetActive(false);

        lobby.wheelButton = Make<WheelOfFortuneButton>("WheelButton", ui);
        lobby.wheelButton._collider = lobby.wheelButton.gameObject.AddComponent<BoxCollider>();
        lobby.wheelButton.wheelSprite = Make<UISprite>("Sprite", lobby.wheelButton.transform);
        lobby.wheelButton.timerView = lobby.wheelButton.gameObject.AddComponent<TimerView>();
        lobby.wheelButton.timerView.labelTimer = Make<UILabel>("Timer", lobby.wheelButton.transform);

        SoundManager sound = Make<SoundManager>("Managers", ui);
        sound.clips = new[] { new AudioClip { name = "wheel_click" } };
        sound.gameObject.AddComponent<AudioSource>();
        sound.gameObject.AddComponent<TimerManager>();
        sound.gameObject.AddComponent<NotificationUtils>();

        Transform prefabs = Make<Transform>("Prefabs", ui);
        prefabs.gameObject.SetActive(false);
        LightsPath lights = Make<LightsPath>("Lights", ui);
        lights.transform.localPosition = new Vector3(-60, 200);
        lights.prelight = Make<Transform>("Light", prefabs).gameObject;
        Make<UITexture>("Lamp", lights.prelight.transform);
        lights.dis = 40;
        lights.amount = 4;
        lights.diraction = new Vector2(1, 0);
        lights.mat1 = new Material { name = "lamp_on" };
        lights.mat2 = new Material { name = "lamp_off" };

        var windows = new List<WindowBase> { WheelWindow(prefabs) };
        for (var name = EGameWindow.wnd_win_wheel_fortune; name <= EGameWindow.wnd_mega_win; name++) {
            windows.Add(Make<WindowBase>(name.ToString(), prefabs));
            windows[windows.Count - 1].window_name = name;
        }
        Make<WindowManager>("Windows", ui).windows = windows.ToArray();

        lobby.root.SetActive(true);
        return lobby;
    }

    static WindowBase WheelWindow(Transform prefabs)
    {
        GUIWheelOfFortuneHandler handler = Make<GUIWheelOfFortuneHandler>("WheelWindow", prefabs);
        handler.window = handler.gameObject.AddComponent<WindowBase>();
        handler.window.window_name = EGameWindow.wnd_wheel_fortune;
        WheelWinManager manager = handler.gameObject.AddComponent<WheelWinManager>();
        Set(handler, "m_WinMngr", manager);
        // In the inspector order that WheelWinManager.Awake reads.
        string[] names = { "crystals", "treasury", "magic_box", "wild", "bonus", "scatter" };
        UILabel[] labels = System.Array.ConvertAll(names, name => Make<UILabel>(name, handler.transform));
        Set(manager, "m_WinLbls", labels);
        Set(manager, "m_WBS", Make<UITexture>("Gift", handler.transform));

        handler.wheel = Make<BoxCollider>("Wheel", handler.transform).transform;
        handler.wheel.GetComponent<BoxCollider>().enabled = false;
        handler.wheelHandler = handler.wheel.gameObject.AddComponent<FortuneWheelHandler>();
        handler.wheelHandler.GUIFortuneHandler = handler;
        Make<Collider2D>("Peg", handler.wheel).transform.localPosition = new Vector3(-10, 180);

        handler.arrowCollider = Make<Collider2D>("Pin", handler.transform);
        handler.arrowCollider.enabled = false;
        handler.arrowCollider.gameObject.AddComponent<FortuneArrowHandler>();
        handler.arrowCollider.transform.localPosition = new Vector3(0, 200);
        handler.buttonPush = Make<BoxCollider>("Push", handler.transform).gameObject;
        return handler.window;
    }

    static T Make<T>(string name, Transform parent) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    // The editor sets [SerializeField] private fields.
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// NGUI sends a touch only to an enabled collider.
    public static void Touch(GameObject hit, GameObject receiver, string message, object arg = null)
    {
        if (hit.GetComponent<BoxCollider>().enabled)
            receiver.SendMessage(message, arg);
    }

    /// The physics sends the pin a peg only while the pin's collider is on.
    public static void Peg(GUIWheelOfFortuneHandler handler, string message)
    {
        if (handler.arrowCollider.enabled)
            handler.arrowCollider.gameObject.SendMessage(message, handler.wheel.GetComponentInChildren<Collider2D>());
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            GameObject.RunFrame(0.1f);
    }
}
