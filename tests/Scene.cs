/*
 * Shared fixture: each test starts with a new Player and a freshly built lobby advanced one frame,
 * with Console output captured in output so tests can read logged sounds and platform calls.
 * Dispose hides windows until none is current, destroys the lobby and restores the console;
 * parallel runs are disabled because tests share static state such as World.player and the
 * console.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// A new player in the example's lobby scene, after its first frame; the console is captured.
public class Scene : IDisposable
{
    protected Lobby lobby;
    protected StringWriter output = new StringWriter();
    TextWriter m_console = Console.Out;

    public Scene()
    {
        Console.SetOut(output);
        World.player = new Player();
        lobby = Lobby.Build();
        Lobby.Frames(1);
    }

    public void Dispose()
    {
        while (WindowManager.current_window != null)
            WindowManager.current_window.hide();
        UnityEngine.Object.Destroy(lobby.root);
        Console.SetOut(m_console);
    }

    protected static T Get<T>(object target, string field)
    {
        // Reads a private instance field by reflection; a misspelled field name fails with a null
        // reference.
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    protected GUIWheelOfFortuneHandler OpenWheel()
    {
        Lobby.Touch(lobby.wheelButton.gameObject, lobby.wheelButton.gameObject, "OnClick");
        Lobby.Frames(1);
        return WindowManager.current_window.GetComponent<GUIWheelOfFortuneHandler>();
    }
}
