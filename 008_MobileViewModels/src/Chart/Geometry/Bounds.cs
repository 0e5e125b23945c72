using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    /// <summary>
    /// A rectangle on the screen, in pixels.
    /// </summary>
    public readonly struct Bounds
    {
        public Bounds(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public double Left { get; }
        public double Top { get; }
        public double Width { get; }
        public double Height { get; }

        /// <summary>
        /// The smallest bounds holding both points.
        /// </summary>
        public static Bounds FromPoints(PixelCoordinates first, PixelCoordinates second)
        {
            return new Bounds(Math.Min(first.X, second.X), Math.Min(first.Y, second.Y),
                              Math.Abs(first.X - second.X), Math.Abs(first.Y - second.Y));
        }

        /// <summary>
        /// The same bounds with the width multiplied by <paramref name="ratio"/>, growing rightwards.
        /// </summary>
        public Bounds IncreaseWidth(double ratio)
        {
            return new Bounds(Left, Top, Width * ratio, Height);
        }

        /// <summary>
        /// Whether the point lies inside the bounds widened by <paramref name="tolerance"/> on every
        /// side.
        /// </summary>
        public bool Contains(PixelCoordinates point, double tolerance)
        {
            return point.X >= Left - tolerance && point.X <= Left + Width + tolerance
                   && point.Y >= Top - tolerance && point.Y <= Top + Height + tolerance;
        }
    }
}
