/*
 * Translates a numeric payload type from the trading server into its protobuf message class. It is
 * one module of a type map. Unlisted codes give null rather than an exception, so the caller must
 * handle null. Requests and their responses mostly sit on adjacent codes.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Maps the payload codes of the trading server's messages to their classes: the proxy's ping,
    /// then the trading link's own, from 2100 on (clear of the CId and the common codes).
    /// </summary>
    public class ServerMessagesMapModule : IProtobufTypesMapModule
    {
        /// <summary>
        /// A pure lookup with no state. For example, 2104 returns ProtoSymbolsListRes, while 54 or
        /// 2133 return null.
        /// </summary>
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 52: return typeof(ProtoProxyPingReq);
                case 53: return typeof(ProtoProxyPingRes);
                // 2100 and 2101 form a request and response pair. Some requests, such as 2115 and
                // 2121, and all events have no response code in this table.
                case 2100: return typeof(ProtoTraderAuthReq);
                case 2101: return typeof(ProtoTraderAuthRes);
                case 2102: return typeof(ProtoTraderUpdateEvent);
                case 2103: return typeof(ProtoSymbolsListReq);
                case 2104: return typeof(ProtoSymbolsListRes);
                case 2105: return typeof(ProtoDealListReq);
                case 2106: return typeof(ProtoDealListRes);
                case 2107: return typeof(ProtoOrderListReq);
                case 2108: return typeof(ProtoOrderListRes);
                case 2109: return typeof(ProtoSubscribeSpotsReq);
                case 2110: return typeof(ProtoSubscribeSpotsRes);
                case 2111: return typeof(ProtoUnsubscribeSpotsReq);
                case 2112: return typeof(ProtoUnsubscribeSpotsRes);
                case 2113: return typeof(ProtoSpotEvent);
                case 2114: return typeof(ProtoNewOrderReq);
                case 2115: return typeof(ProtoCancelOrderReq);
                case 2116: return typeof(ProtoAmendOrderReq);
                case 2117: return typeof(ProtoExecutionEvent);
                case 2118: return typeof(ProtoOrderErrorEvent);
                case 2119: return typeof(ProtoWatchlistReq);
                case 2120: return typeof(ProtoWatchlistRes);
                case 2121: return typeof(ProtoSaveWatchlistReq);
                case 2122: return typeof(ProtoTraderReq);
                case 2123: return typeof(ProtoTraderRes);
                case 2124: return typeof(ProtoServerTimeReq);
                case 2125: return typeof(ProtoServerTimeRes);
                case 2126: return typeof(ProtoPositionListReq);
                case 2127: return typeof(ProtoPositionListRes);
                case 2128: return typeof(ProtoClosePositionReq);
                case 2129: return typeof(ProtoSymbolTargetsReq);
                case 2130: return typeof(ProtoSymbolTargetsRes);
                case 2131: return typeof(ProtoAmendPositionSltpReq);
                case 2132: return typeof(ProtoAmendPositionSltpRes);
                // Any code other than 52, 53 and 2100 to 2132 lands here; null means this module
                // has no type for the code.
                default: return null;
            }
        }
    }
}
