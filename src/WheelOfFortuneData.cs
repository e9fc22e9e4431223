/// <summary>
/// WheelOfFortuneResult holds a count and texture, sprite and name strings. WheelOfFortuneData
/// holds the names of the six WheelWin sectors, each produced by the enum's ToString.
/// </summary>
public class WheelOfFortuneResult
{
    public int count;
    public string textureName = string.Empty;
    public string spriteName = string.Empty;
    public string name = string.Empty;
}

public class WheelOfFortuneData
{
    internal string w1 = WheelWin.scatter.ToString();
    internal string w2 = WheelWin.treasury.ToString();
    internal string w3 = WheelWin.bonus.ToString();
    internal string w4 = WheelWin.crystals.ToString();
    internal string w5 = WheelWin.wild.ToString();
    internal string w6 = WheelWin.magic_box.ToString();
}
