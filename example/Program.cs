using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    static void Main()
    {
        // A seed whose first spin wins coins and whose second wins the magic box.
        UnityEngine.Random.InitState(48);
        Utils.debug = true;
        Player.onCrystalsCountChanged += (old, count) => Console.WriteLine("player's crystals: " + count);
        Player.onExtraMarksCountChanged += (mark, count) => Console.WriteLine("player's extra " + mark + ": " + count);

        Lobby lobby = Lobby.Build();
        Lobby.Frames(1);
        Console.WriteLine("balance: " + lobby.hud.labelMoneyCount.text);
        foreach (Transform t in lobby.root.transform)
            if (t.gameObject.name == "Light")
                Console.WriteLine("light at " + t.localPosition + ", " + t.GetComponentInChildren<UITexture>().material.name);

        lobby.hud.gameObject.SendMessage("on_button_shop");
        Console.WriteLine("on_button_shop opens " + WindowManager.current_window.window_name);

        Console.WriteLine("wheel button: " + lobby.wheelButton.timerView.labelTimer.text);
        Lobby.Touch(lobby.wheelButton.gameObject, lobby.wheelButton.gameObject, "OnClick");
        Lobby.Frames(1);
        Console.WriteLine("wheel button after its click: " + lobby.wheelButton.timerView.labelTimer.text + "; open: " + WindowManager.current_window.window_name);
        var wheel = WindowManager.current_window.GetComponent<GUIWheelOfFortuneHandler>();
        PrintLabels(wheel);

        Console.WriteLine("spin by the button");
        Lobby.Touch(wheel.buttonPush, wheel.gameObject, "OnGoClick");
        Spin(wheel);
        Console.WriteLine("win window: " + WinText());
        for (int i = 0; i < 12; i += 3) {
            Lobby.Frames(3);
            Console.WriteLine("balance counting: " + lobby.hud.labelMoneyCount.text + ", spotlights on: " + lobby.hud.spotLights[0].activeInHierarchy);
        }

        Console.WriteLine("win window closed without OK; Replay");
        WindowManager.current_window.hide();
        GUIWheelOfFortuneHandler.Replay();
        PrintLabels(wheel);
        Console.WriteLine("spin by a drag");
        Lobby.Touch(wheel.wheel.gameObject, wheel.wheel.gameObject, "OnPress", true);
        UICamera.currentTouch.pos = new Vector2(400, 300);
        Lobby.Touch(wheel.wheel.gameObject, wheel.wheel.gameObject, "OnDrag", new Vector2(-5, 2));
        Console.WriteLine("wheel dragged to " + wheel.wheel.localEulerAngles.z.ToString("0.#"));
        Lobby.Touch(wheel.wheel.gameObject, wheel.wheel.gameObject, "OnPress", false);
        Spin(wheel);
        Console.WriteLine("win window: " + WinText());
        WindowManager.current_window.on_button_ok();
        Console.WriteLine("after OK: discount " + World.player.get_wheel_purchase_bonus() + "%, open window: " + (WindowManager.current_window == null ? "none" : WindowManager.current_window.window_name.ToString()));

        Console.WriteLine("balance: " + lobby.hud.labelMoneyCount.text);
        Application.Quit();
    }

    static void PrintLabels(GUIWheelOfFortuneHandler wheel)
    {
        foreach (Transform t in wheel.transform)
            if (t.GetComponent<UILabel>() != null)
                Console.WriteLine("  wheel label " + t.gameObject.name + ": " + t.GetComponent<UILabel>().text.Replace("\n", " "));
    }

    // Runs the 3 s turn and the 0.8 s pause; halfway a peg passes the pin.
    static void Spin(GUIWheelOfFortuneHandler wheel)
    {
        Lobby.Frames(15);
        Lobby.Peg(wheel, "OnTriggerStay2D");
        Console.WriteLine("pin bent to " + wheel.arrowCollider.transform.localEulerAngles.z.ToString("0.#"));
        Lobby.Peg(wheel, "OnTriggerExit2D");
        Lobby.Frames(16);
        Console.WriteLine("wheel stopped at " + wheel.wheel.localEulerAngles.z.ToString("0.#") + ", slice " + (int)(wheel.wheel.localEulerAngles.z % 360 / 60 + 0.5f) % 6);
        Lobby.Frames(8);
        Console.WriteLine("balance: " + World.player.get_monets());
    }

    static string WinText()
    {
        var param = (Dictionary<string, string>)WindowManager.current_window.data.param;
        return string.Join(", ", param).Replace("\n", " ");
    }
}
