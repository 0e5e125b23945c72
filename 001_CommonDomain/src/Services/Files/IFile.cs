namespace Common.Domain.Services.Files
{
    /// <summary>
    /// A file that the app reads or hands on.
    /// </summary>
    public interface IFile
    {
    }
}
