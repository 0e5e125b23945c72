using System;

namespace Common.Domain.Chart
{
    /// <summary>
    /// A position on a chart: a price at a time.
    /// </summary>
    public readonly struct Point
    {
        public Point(double price, DateTime dateTime)
        {
            Price = price;
            DateTime = dateTime;
        }

        public double Price { get; }
        public DateTime DateTime { get; }
    }
}
