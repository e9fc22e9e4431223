// In the slice order of WheelOfFortuneData's w1..w6: WheelGo turns the wheel (int)rez * 60 degrees.
public enum WheelWin
{
    scatter,
    treasury,
    bonus,
    crystals,
    wild,
    magic_box
}

public enum WheelWinExt
{
    discount,
    extra_pack
}
