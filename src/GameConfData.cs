public class GameConfData
{
    public static GameConfData Instance = new GameConfData();

    public string m_AppName = "Slots Lobby";
    public string m_BundleAndroid = "com.slots.lobby";
}
