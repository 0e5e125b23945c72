using System;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Obsolete. DealTranslator2 should be used. It uses async symbol repository.
    /// </summary>
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IProtoDealToDealTranslator))]
    [Obsolete("See DealTranslator2")]
    public sealed class DealTranslator : SymbolDependentTranslator<ProtoDeal, IDeal>, IProtoDealToDealTranslator
    {
        /// <summary>
        /// Collaborators passed straight through to DealTranslatorHelper.Translate; the class holds
        /// no other state.
        /// </summary>
        private readonly IClosePositionDetailsTranslator _closePositionDetailsTranslator;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtoAdditionalChannelTranslator _protoAdditionalChannelTranslator;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public DealTranslator(
            ITradingAccountInfo tradingAccountInfo,
            ISymbolRepository symbolRepository,
            IProfitCalculationService profitCalculationService,
            IClosePositionDetailsTranslator closePositionDetailsTranslator,
            IServerCommunicator serverCommunicator,
            IProtoAdditionalChannelTranslator protoAdditionalChannelTranslator)
            : base(symbolRepository, serverCommunicator)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _profitCalculationService = profitCalculationService;
            _closePositionDetailsTranslator = closePositionDetailsTranslator;
            _protoAdditionalChannelTranslator = protoAdditionalChannelTranslator;
        }

        /// <summary>
        /// Public path that skips the symbol lookup: the caller supplies the symbol, and nothing
        /// here checks it against protoDeal.SymbolId.
        /// </summary>
        public IDeal ToDomain(ProtoDeal protoDeal, ISymbol symbolModel)
        {
            return DealTranslatorHelper.Translate(protoDeal, symbolModel,
                _tradingAccountInfo,
                _protoAdditionalChannelTranslator,
                _closePositionDetailsTranslator,
                _profitCalculationService);
        }


        protected override IDeal DoTranslate(ProtoDeal protoDeal, ISymbol symbolModel)
        {
            return ToDomain(protoDeal, symbolModel);
        }

        /// <summary>
        /// Tells the base translator which symbol id to resolve for this deal.
        /// </summary>
        protected override long GetSymbolId(ProtoDeal protoDeal)
        {
            return protoDeal.SymbolId;
        }
    }

    [Export(InstanceKind.SingleInstancePerProcess, typeof(IDealTranslator2))]
    public sealed class DealTranslator2 : AsyncSymbolDependentTranslatorBase2<ProtoDeal, IDeal>,
        IDealTranslator2
    {
        /// <summary>
        /// The same four collaborators as DealTranslator, passed to the same helper, so the two
        /// translators differ only in how the symbol is obtained.
        /// </summary>
        private readonly IClosePositionDetailsTranslator _closePositionDetailsTranslator;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtoAdditionalChannelTranslator _protoAdditionalChannelTranslator;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public DealTranslator2(
            ITradingAccountInfo tradingAccountInfo,
            ISymbolRepository symbolRepository,
            IProfitCalculationService profitCalculationService,
            IClosePositionDetailsTranslator closePositionDetailsTranslator,
            IServerCommunicator serverCommunicator,
            IProtoAdditionalChannelTranslator protoAdditionalChannelTranslator)
            : base(symbolRepository)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _profitCalculationService = profitCalculationService;
            _closePositionDetailsTranslator = closePositionDetailsTranslator;
            _protoAdditionalChannelTranslator = protoAdditionalChannelTranslator;
        }

        protected override IDeal DoTranslate(ProtoDeal protoDeal, ISymbol symbolModel)
        {
            return DealTranslatorHelper.Translate(protoDeal, symbolModel,
                _tradingAccountInfo,
                _protoAdditionalChannelTranslator,
                _closePositionDetailsTranslator,
                _profitCalculationService);
        }

        protected override long GetSymbolId(ProtoDeal protoDeal)
        {
            return protoDeal.SymbolId;
        }
    }
}
