/*
 * Checks the wheel window opened from the lobby: its labels, spins by button and by drag, the pin
 * at the pegs, crediting of each prize kind, replay, and how a chance value maps to a prize.
 * Private fields are read and set by reflection so Prize can force a chosen prize before
 * ShowResult runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WheelTests : Scene
{
    /// <summary>
    /// Searches direct children only and returns the first match's text, or null when no child has
    /// the name.
    /// </summary>
    string Label(GUIWheelOfFortuneHandler wheel, string name)
    {
        foreach (Transform t in wheel.transform)
            if (t.gameObject.name == name)
                return t.GetComponent<UILabel>().text;
        return null;
    }

    static string WinText()
    {
        // The win window's data parameter is expected to be a string dictionary whose text entry
        // holds the prize caption.
        return ((Dictionary<string, string>)WindowManager.current_window.data.param)["text"];
    }

    // ShowResult with a prize of the test's choosing.
    static void Prize(GUIWheelOfFortuneHandler wheel, WheelWin rez, WheelWinExt ext, int value)
    {
        Lobby.Set(wheel, "rez", rez);
        Lobby.Set(wheel, "m_ext_win", ext);
        // Overwrites the wheel's own table entry, so ShowResult credits exactly the test's value.
        Get<Dictionary<WheelWin, int>>(wheel, "win_dic")[rez] = value;
        wheel.gameObject.SendMessage("ShowResult");
    }

    [Fact]
    public void Opening_fills_the_labels_from_the_table()
    {
        GUIWheelOfFortuneHandler wheel = OpenWheel();

        Assert.Equal("10", Label(wheel, "crystals"));
        Assert.Contains(Label(wheel, "treasury"), new[] { "250", "500", "1000" });
        // The magic box shows either +10 or a discount of 50, 100 or 150 percent.
        Assert.Matches(@"^(\+10|Discount\n \+(50|100|150)%)$", Label(wheel, "magic_box"));
        Assert.Equal("30", Label(wheel, "scatter"));
        Assert.True(wheel.wheel.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void A_spin_lands_on_the_prize_and_credits_it()
    {
        GUIWheelOfFortuneHandler wheel = OpenWheel();
        int coins = Get<Dictionary<WheelWin, int>>(wheel, "win_dic")[WheelWin.treasury];
        UnityEngine.Random.InitState(1);   // the first draw wins the treasury

        Lobby.Touch(wheel.buttonPush, wheel.gameObject, "OnGoClick");
        // A spin disables both the push button and the wheel colliders, so no second spin or drag
        // can start.
        Assert.False(wheel.buttonPush.GetComponent<BoxCollider>().enabled);
        Assert.False(wheel.wheel.GetComponent<BoxCollider>().enabled);
        Lobby.Frames(40);

        // Sectors are 60 degrees wide and ordered by enum value, so the final angle divided by 60
        // must round to treasury's index.
        Assert.Equal((int)WheelWin.treasury, Mathf.RoundToInt(wheel.wheel.localEulerAngles.z % 360 / 60));
        Assert.Equal(coins, World.player.get_monets());
        Assert.Equal(EGameWindow.wnd_win_wheel_fortune, WindowManager.current_window.window_name);
        Assert.Equal("+ " + coins + " coins", WinText());
    }

    [Fact]
    public void A_drag_turns_the_wheel_and_the_release_spins_it()
    {
        GUIWheelOfFortuneHandler wheel = OpenWheel();
        GameObject go = wheel.wheel.gameObject;
        UICamera.currentTouch.pos = new Vector2(400, 300);

        go.SendMessage("OnDrag", new Vector2(-5, 2));
        // A drag before OnPress leaves the wheel at zero; once pressed, the same drag from this
        // touch point turns it to -143.13 degrees.
        Assert.Equal(0f, wheel.wheel.localEulerAngles.z);
        Lobby.Touch(go, go, "OnPress", true);
        go.SendMessage("OnDrag", new Vector2(-5, 2));
        Assert.Equal(-143.13f, wheel.wheel.localEulerAngles.z, 0.01f);
        Lobby.Touch(go, go, "OnPress", false);
        // Releasing the press spins the wheel, and within 40 frames the win window is current.
        Lobby.Frames(40);

        Assert.Equal(EGameWindow.wnd_win_wheel_fortune, WindowManager.current_window.window_name);
    }

    [Fact]
    public void The_pin_bends_at_a_peg_and_clicks_as_it_leaves()
    {
        GUIWheelOfFortuneHandler wheel = OpenWheel();
        Lobby.Touch(wheel.buttonPush, wheel.gameObject, "OnGoClick");
        Lobby.Frames(5);

        Lobby.Peg(wheel, "OnTriggerStay2D");
        // While a peg stays in the pin's trigger the pin tilts to -26.57 degrees; on exit it plays
        // the click sound and is back at zero a frame later.
        Assert.Equal(-26.57f, wheel.arrowCollider.transform.localEulerAngles.z, 0.01f);
        Lobby.Peg(wheel, "OnTriggerExit2D");
        Lobby.Frames(1);

        Assert.Contains("sound wheel_click", output.ToString());
        Assert.Equal(0f, wheel.arrowCollider.transform.localEulerAngles.z);
    }

    [Fact]
    public void OK_keeps_a_discount_and_closes_the_wheel()
    {
        GUIWheelOfFortuneHandler wheel = OpenWheel();
        Prize(wheel, WheelWin.magic_box, WheelWinExt.discount, 100);
        Assert.Equal("Discount\n +100%", WinText());

        // OK stores the 100 percent discount on the player and closes both the win window and the
        // wheel, clearing IsActive.
        WindowManager.current_window.on_button_ok();

        Assert.Equal(100, World.player.get_wheel_purchase_bonus());
        Assert.Null(WindowManager.current_window);
        Assert.False(GUIWheelOfFortuneHandler.IsActive);
    }

    [Fact]
    public void Replay_rebuilds_the_table_and_keeps_the_discount()
    {
        GUIWheelOfFortuneHandler wheel = OpenWheel();
        var table = Get<Dictionary<WheelWin, int>>(wheel, "win_dic");
        Lobby.Touch(wheel.buttonPush, wheel.gameObject, "OnGoClick");
        Prize(wheel, WheelWin.magic_box, WheelWinExt.discount, 150);
        WindowManager.current_window.hide();

        GUIWheelOfFortuneHandler.Replay();
        // Replay swaps in a new table and re-enables both colliders; the later extra-pack prize
        // leaves the earlier 150 discount as it was.
        Assert.NotSame(table, Get<Dictionary<WheelWin, int>>(wheel, "win_dic"));
        Assert.True(wheel.buttonPush.GetComponent<BoxCollider>().enabled);
        Assert.True(wheel.wheel.GetComponent<BoxCollider>().enabled);
        Prize(wheel, WheelWin.wild, WheelWinExt.extra_pack, 30);
        WindowManager.current_window.on_button_ok();

        Assert.Equal(150, World.player.get_wheel_purchase_bonus());
    }

    [Fact]
    public void Each_prize_goes_to_its_own_count()
    {
        var counts = new List<string>();
        Player.onCrystalsCountChanged += (old, count) => counts.Add("crystals " + count);
        Player.onExtraMarksCountChanged += (mark, count) => counts.Add(mark + " " + count);
        GUIWheelOfFortuneHandler wheel = OpenWheel();
        World.player.set_wheel_purchase_bonus(50);

        Prize(wheel, WheelWin.scatter, WheelWinExt.discount, 30);
        // The scatter prize clears the 50 discount set just before, even with the discount kind
        // passed.
        Assert.Equal(0, World.player.get_wheel_purchase_bonus());
        Prize(wheel, WheelWin.crystals, WheelWinExt.discount, 10);
        Prize(wheel, WheelWin.wild, WheelWinExt.discount, 30);
        Prize(wheel, WheelWin.bonus, WheelWinExt.discount, 30);
        Prize(wheel, WheelWin.magic_box, WheelWinExt.extra_pack, 10);
        Assert.Equal("+10", WinText());

        // An extra-pack magic box adds its 10 to both bonus and wild, 30 to 40 each; no prize here
        // adds coins.
        Assert.Equal(new[] { "scatter 30", "crystals 10", "wild 30", "bonus 30", "bonus 40", "wild 40" }, counts);
        Assert.Equal(0, World.player.get_monets());
    }

    [Fact]
    public void The_chance_gives_magic_box_the_last_twenty()
    {
        var chance = typeof(GUIWheelOfFortuneHandler).GetMethod("GetWinByChance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // Values either side of each band edge: 15 gives crystals, 16 treasury, 32 bonus, 48 wild,
        // 64 and 79 scatter, 80 and 99 magic box.
        int[] edges = { 15, 16, 32, 48, 64, 79, 80, 99 };
        // OpenWheel runs once per value and is expected to hand back the wheel already open.
        var wins = System.Array.ConvertAll(edges, v => (WheelWin)chance.Invoke(OpenWheel(), new object[] { v }));
        Assert.Equal(new[] { WheelWin.crystals, WheelWin.treasury, WheelWin.bonus, WheelWin.wild, WheelWin.scatter, WheelWin.scatter, WheelWin.magic_box, WheelWin.magic_box }, wins);
    }
}
