namespace Common.Domain.Application.Configuration.Elronex
{
    /// <summary>
    /// What a build for the Elronex broker knows of it.
    /// </summary>
    public interface IElronexBrokerInfo
    {
    }
}
