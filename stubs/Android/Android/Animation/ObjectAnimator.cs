// Stand-in for the Android device and its .NET bindings: animates a property by name; with no
// frames here, it sets the end value at once.
namespace Android.Animation
{
    public sealed class ObjectAnimator : Animator
    {
        private readonly object _target;
        private readonly string _propertyName;
        private readonly int _endValue;

        private ObjectAnimator(object target, string propertyName, int endValue)
        {
            _target = target;
            _propertyName = propertyName;
            _endValue = endValue;
        }

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            return new ObjectAnimator(target, propertyName, values[^1]);
        }

        public ObjectAnimator SetDuration(long duration) => this;

        public override void Start()
        {
            _target.GetType().GetProperty(_propertyName)?.SetValue(_target, _endValue);
        }
    }
}
