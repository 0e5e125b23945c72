namespace Common.Domain.Symbols
{
    /// <summary>
    /// A currency or other asset that symbols are priced in. The repository gives one instance per
    /// asset, so instances compare by reference.
    /// </summary>
    public interface IAsset
    {
        string Name { get; }
    }
}
