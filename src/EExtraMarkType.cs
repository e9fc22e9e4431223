public enum EExtraMarkType
{
    wild,
    bonus
}
