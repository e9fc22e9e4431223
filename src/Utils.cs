public class Utils
{
    public static bool debug = false;
}
