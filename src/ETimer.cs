public enum ETimer
{
    wheel_of_fortune
}
