namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Which end of its cell a table column's content keeps to.
    /// </summary>
    public enum ColumnContentGravity
    {
        RowStart,
        RowEnd
    }
}
