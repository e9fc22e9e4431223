/*
 * Drives the lobby frame by frame and checks the HUD's reaction to balance changes, the window
 * buttons, the wheel button's timer, the lamp row and the notification calls logged to the
 * captured console. A balance change counts over eleven frames; a rise lights the spotlights and
 * whitens the rise particles until the count ends.
 */
using UnityEngine;
using Xunit;

public class LobbyTests : Scene
{
    /// <summary>
    /// Only the first spotlight is read as the sign that all are on.
    /// </summary>
    bool Spotlights { get { return lobby.hud.spotLights[0].activeInHierarchy; } }

    [Fact]
    public void A_rise_of_the_balance_counts_up_under_the_spotlights()
    {
        Assert.Equal("0", lobby.hud.labelMoneyCount.text);
        World.player.update_monets(1000.5f);
        Assert.True(Spotlights);
        Assert.Equal(Color.white, lobby.hud.MoneyRiseParticles.startColor);
        Lobby.Frames(5);
        // Five frames in, the label is halfway to 1000.5; the exact value, decimal included, shows
        // only after the count's eleventh frame.
        Assert.Equal("500", lobby.hud.labelMoneyCount.text);
        Lobby.Frames(6);

        Assert.Equal("1000.5", lobby.hud.labelMoneyCount.text);
        Assert.False(Spotlights);
        Assert.Equal(Color.clear, lobby.hud.MoneyRiseParticles.startColor);
    }

    [Fact]
    public void A_fall_counts_down_in_the_dark()
    {
        World.player.update_monets(1000);
        // Eleven frames let the rise to 1000 finish before the fall of 400 starts, which passes
        // 800 and ends at 600.
        Lobby.Frames(11);
        World.player.update_monets(-400);
        Assert.False(Spotlights);
        Lobby.Frames(5);
        Assert.Equal("800", lobby.hud.labelMoneyCount.text);
        Lobby.Frames(6);
        Assert.Equal("600", lobby.hud.labelMoneyCount.text);
    }

    [Fact]
    public void A_big_win_holds_the_spotlights_six_seconds()
    {
        WindowManager.show_window(EGameWindow.wnd_big_win, null, null);
        World.player.update_monets(100);
        // The count takes eleven frames; fifty more still find the spotlights lit while the
        // big-win window is open, and fifteen after that they are off.
        Lobby.Frames(11 + 50);
        Assert.True(Spotlights);
        Lobby.Frames(15);
        Assert.False(Spotlights);
    }

    [Fact]
    public void Lobby_buttons_open_their_windows()
    {
        foreach (var name in new[] { "shop", "settings", "help" }) {
            lobby.hud.gameObject.SendMessage("on_button_" + name);
            Assert.Equal("wnd_" + name, WindowManager.current_window.window_name.ToString());
        }
        // After three opens a single hide leaves no current window, so each button's window
        // replaces the one before.
        WindowManager.current_window.hide();
        Assert.Null(WindowManager.current_window);
    }

    [Fact]
    public void The_wheel_button_counts_down_after_its_click_until_the_timer_expires()
    {
        UILabel timer = lobby.wheelButton.timerView.labelTimer;
        Assert.Equal("READY", timer.text);
        Assert.True(lobby.wheelButton.wheelSprite.GetComponent<TweenScale>().enabled);

        GUIWheelOfFortuneHandler wheel = OpenWheel();
        // The click restarts the timer at one second short of a day and removes the scale tween
        // outright; a second click returns the same handler.
        Assert.Equal("23:59:59", timer.text);
        Assert.Null(lobby.wheelButton.wheelSprite.GetComponent<TweenScale>());
        Assert.Same(wheel, OpenWheel());

        World.player = new Player();   // whose wheel time has passed
        Lobby.Frames(1);
        Assert.Equal("READY", timer.text);
        Assert.NotNull(lobby.wheelButton.wheelSprite.GetComponent<TweenScale>());
    }

    [Fact]
    public void The_lights_lie_in_a_row_of_alternating_lamps()
    {
        string row = "";
        foreach (Transform t in lobby.root.transform)
            if (t.gameObject.name == "Light")
                row += t.localPosition + " " + t.GetComponentInChildren<UITexture>().material.name + "; ";
        // Four lamps 40 units apart at height 200, alternating on and off materials from x -60.
        Assert.Equal("(-60, 200, 0) lamp_on; (-20, 200, 0) lamp_off; (20, 200, 0) lamp_on; (60, 200, 0) lamp_off; ", row);
    }

    [Fact]
    public void The_bonus_reminder_is_cancelled_at_start_and_set_once_at_quit()
    {
        Application.Quit();
        Application.Quit();
        NotificationUtils.OpenInMarket(NotificationUtils.getPackageName());

        // Expected order: the cancel issued at start, one set call for both quits, then the market
        // link.
        string[] lines = output.ToString().Split('\n');
        Assert.Contains("android net.agasper.unitynotification.UnityNotificationManager.CancelNotification(1)", lines[0]);
        Assert.Matches(@"SetNotification\(1, 10[78]\d{5}, Slots Lobby, Your free bonus is ready! Come back for up to 4000 coins\., .*, 1, 1, 1, app_icon, notify_icon_small, 12000284\)", lines[1]);
        Assert.Equal("open url https://play.google.com/store/apps/details?id=com.slots.lobby", lines[2].Trim());
    }
}
