namespace Common.Domain.Services.Files
{
    /// <summary>
    /// A file picked or shared by the user.
    /// </summary>
    public interface IFile
    {
    }
}
