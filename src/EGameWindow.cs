public enum EGameWindow
{
    wnd_wheel_fortune,
    wnd_win_wheel_fortune,
    wnd_shop,
    wnd_settings,
    wnd_help,
    wnd_big_win,
    wnd_mega_win
}
