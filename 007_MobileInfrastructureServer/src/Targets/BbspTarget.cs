/*
 * Copies one support and resistance signal out of the server message into read-only properties.
 */
using System;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Targets
{
    /// <summary>
    /// A support and resistance signal as the trading server sends it.
    /// </summary>
    public sealed class BbspTarget : IBbspTarget
    {
        public BbspTarget(ProtoBbspTarget target)
        {
            ChartType = target.ChartType;
            // The timestamp is in milliseconds since the Unix epoch and is turned into a UTC
            // DateTime.
            UtcTime = DateTimeOffset.FromUnixTimeMilliseconds(target.Timestamp).UtcDateTime;
            // Null when the message leaves the direction out.
            IsRising = target.HasIsRising ? target.IsRising : null;
            // Prices arrive as doubles and are converted to decimal.
            ResistPrice = (decimal)target.ResistPrice;
            SupportPrice = (decimal)target.SupportPrice;
            Details = target.Details;
        }

        #region Properties

        public string ChartType { get; }

        public DateTime UtcTime { get; }

        public bool? IsRising { get; }

        public decimal ResistPrice { get; }

        public decimal SupportPrice { get; }

        public string Details { get; }

        #endregion
    }
}
