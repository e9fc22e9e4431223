public class World
{
    public static Player player = new Player();
}
