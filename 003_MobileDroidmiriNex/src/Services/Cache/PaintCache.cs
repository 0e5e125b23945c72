using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Services.Cache
{
    /// <summary>
    /// Paints made once and shared; callers must not change them.
    /// </summary>
    public sealed class PaintCache
    {
        #region Fields

        public static readonly PaintCache Instance = new PaintCache();

        private readonly Dictionary<int, Paint> _antiAliasedStrokePaints = new Dictionary<int, Paint>();

        #endregion

        #region Constructors

        private PaintCache()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An anti-aliased stroke paint in the colour of a colour resource.
        /// </summary>
        public Paint GetImmutableAntiAliasedStrokePaint(int colorResourceId)
        {
            if (!_antiAliasedStrokePaints.TryGetValue(colorResourceId, out var paint))
            {
                paint = new Paint { AntiAlias = true, Color = colorResourceId.ColorFromResourceId() };
                paint.SetStyle(Paint.Style.Stroke);
                _antiAliasedStrokePaints[colorResourceId] = paint;
            }

            return paint;
        }

        #endregion
    }
}
