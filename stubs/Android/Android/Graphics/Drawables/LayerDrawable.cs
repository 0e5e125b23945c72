// Stand-in for the Android device and its .NET bindings: a stack of drawables, each layer with an optional id. Nothing is drawn.
using System.Collections.Generic;

namespace Android.Graphics.Drawables
{
    public class LayerDrawable : Drawable
    {
        private readonly List<(int Id, Drawable Drawable)> _layers = new List<(int, Drawable)>();

        public LayerDrawable(Drawable[] layers)
        {
            foreach (var layer in layers)
            {
                _layers.Add((0, layer));
            }
        }

        internal LayerDrawable(int resourceId, IEnumerable<(int Id, Drawable Drawable)> layers) : base(resourceId)
        {
            _layers.AddRange(layers);
        }

        public Drawable FindDrawableByLayerId(int id)
        {
            return _layers.Find(layer => layer.Id == id).Drawable;
        }

        /// <summary>
        /// False when no layer has the id.
        /// </summary>
        public bool SetDrawableByLayerId(int id, Drawable drawable)
        {
            var index = _layers.FindIndex(layer => layer.Id == id);
            if (index < 0)
            {
                return false;
            }

            _layers[index] = (id, drawable);
            return true;
        }

        public override Drawable Mutate()
        {
            return new LayerDrawable(ResourceId, _layers);
        }
    }
}
