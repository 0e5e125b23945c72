namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// A part of a rendered drawing that can be tapped and selected.
    /// </summary>
    public interface IShape
    {
        bool IsSelected { get; set; }
    }
}
