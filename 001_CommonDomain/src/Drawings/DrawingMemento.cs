using Common.Domain.Chart;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// What is saved of one drawing.
    /// </summary>
    public class DrawingMemento
    {
        public string InstanceId { get; set; }

        public DrawingType DrawingType { get; set; }

        public string SymbolName { get; set; }

        public MagnetType MagnetType { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// The first and second points of a drawing placed by two points.
        /// </summary>
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }
    }
}
