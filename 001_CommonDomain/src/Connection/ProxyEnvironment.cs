namespace Common.Domain.Connection
{
    /// <summary>
    /// An environment a proxy serves, by id and display name.
    /// </summary>
    public sealed class ProxyEnvironment
    {
        public ProxyEnvironment(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
    }
}
