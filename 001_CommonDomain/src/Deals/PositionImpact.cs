namespace Common.Domain.Deals
{
    /// <summary>
    /// What a deal did to its position.
    /// </summary>
    public enum PositionImpact
    {
        Open,
        Increase,
        PartialClose,
        Close,
        Reverse
    }
}
