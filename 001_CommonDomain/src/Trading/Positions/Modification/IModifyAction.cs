namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// One of the things a trader can do to an open position.
    /// </summary>
    public interface IModifyAction
    {
    }
}
