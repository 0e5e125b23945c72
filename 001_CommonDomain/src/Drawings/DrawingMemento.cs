using Common.Domain.Drawings.Magnet;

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
    }
}
