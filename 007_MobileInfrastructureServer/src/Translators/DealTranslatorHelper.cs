using System;
using Common.Domain.Account;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// The translation shared by DealTranslator and DealTranslator2, so that both build the same
    /// deal from the same proto.
    /// </summary>
    public static class DealTranslatorHelper
    {
        /// <summary>
        /// The proto's trade side and position impact list their values in the domain enums'
        /// order, so they are cast. The account info, the channel and close-details translators and
        /// the profit service come from both deal translators; the deal needs none of them yet.
        /// </summary>
        public static IDeal Translate(ProtoDeal protoDeal, ISymbol symbolModel,
            ITradingAccountInfo tradingAccountInfo,
            IProtoAdditionalChannelTranslator protoAdditionalChannelTranslator,
            IClosePositionDetailsTranslator closePositionDetailsTranslator,
            IProfitCalculationService profitCalculationService)
        {
            return new Deal(protoDeal.DealId, protoDeal.PositionId, symbolModel,
                (TradeSide) protoDeal.TradeSide,
                (decimal) protoDeal.Volume,
                (decimal) protoDeal.ExecutionPrice,
                (PositionImpact) protoDeal.PositionImpact,
                DateTimeOffset.FromUnixTimeMilliseconds(protoDeal.ExecutionTimestamp).UtcDateTime);
        }
    }
}
