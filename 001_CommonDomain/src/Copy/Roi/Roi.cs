using System;

namespace Common.Domain.Copy.Roi
{
    /// <summary>
    /// One point of a return-on-investment chart: the value in percent at a time. The default
    /// value is 0 % at <c>default(DateTime)</c>.
    /// </summary>
    public readonly struct Roi : IEquatable<Roi>
    {
        public Roi(DateTime time, double roiValueInPercent)
        {
            Time = time;
            RoiValueInPercent = roiValueInPercent;
        }

        public DateTime Time { get; }

        /// <summary>
        /// The return in percent, e.g. 12.5 for 12.5 %.
        /// </summary>
        public double RoiValueInPercent { get; }

        public bool Equals(Roi other)
        {
            return Time == other.Time && RoiValueInPercent.Equals(other.RoiValueInPercent);
        }

        public override bool Equals(object obj)
        {
            return obj is Roi other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Time, RoiValueInPercent);
        }

        public override string ToString()
        {
            return $"{Time:O} {RoiValueInPercent} %";
        }
    }
}
