public enum EExtraMarkType
{
    wild,
    bonus,
    scatter
}
