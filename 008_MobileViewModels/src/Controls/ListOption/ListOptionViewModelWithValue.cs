/*
 * An immutable list option that pairs a display title with the value it stands for.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.ListOption
{
    public class ListOptionViewModelWithValue<TValue> : ViewModel, IListOptionViewModelWithValue<TValue>
    {
        public ListOptionViewModelWithValue(string title, TValue value)
        {
            Title = title;
            Value = value;
        }

        public string Title { get; }

        public TValue Value { get; }
    }
}
