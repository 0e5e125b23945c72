namespace Common.Domain.Connection
{
    /// <summary>
    /// An error a server request ended with.
    /// </summary>
    public class Error
    {
        #region Construction

        public Error(string description)
        {
            Description = description;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Text that can be shown to the user.
        /// </summary>
        public string Description { get; }

        #endregion
    }
}
