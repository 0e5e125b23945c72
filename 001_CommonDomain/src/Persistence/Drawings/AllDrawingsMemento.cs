using System.Collections.Generic;
using Common.Domain.Drawings;

namespace Common.Domain.Persistence.Drawings
{
    /// <summary>
    /// Every saved drawing of every chart.
    /// </summary>
    public class AllDrawingsMemento
    {
        public List<DrawingMemento> Drawings { get; set; } = new List<DrawingMemento>();
    }
}
