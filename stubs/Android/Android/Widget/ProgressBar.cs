// Stand-in for the Android device and its .NET bindings: a progress bar. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Its progress stays between 0 and <see cref="Max"/>, which is 100 unless set.
    /// </summary>
    public partial class ProgressBar : View
    {
        private int _max = 100;
        private int _progress;

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int Max
        {
            get => _max;
            set
            {
                _max = value < 0 ? 0 : value;
                Progress = _progress;
            }
        }

        public virtual int Progress
        {
            get => _progress;
            set => _progress = value < 0 ? 0 : value > _max ? _max : value;
        }
    }
}
