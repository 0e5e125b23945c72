namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// A platform view, as the view models hand it to platform services.
    /// </summary>
    public interface IView
    {
    }
}
