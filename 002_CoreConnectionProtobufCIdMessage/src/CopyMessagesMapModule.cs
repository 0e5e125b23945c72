/*
 * Looks up a payload code in a fixed table and returns the matching message class, or null for a
 * code that is not its own.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Maps the payload codes of the copy-trading messages, which the CId link carries, to their
    /// classes.
    /// </summary>
    public class CopyMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            // The codes run from 7500 to 7507 in request/response pairs. Each even code is a
            // request and the next odd code is its response, for example 7506 gives
            // ProtoCopyRoiReq and 7507 gives ProtoCopyRoiRes.
            switch (payloadType)
            {
                case 7500: return typeof(ProtoCopyStrategyProvidersReq);
                case 7501: return typeof(ProtoCopyStrategyProvidersRes);
                case 7502: return typeof(ProtoCopySetFavoriteReq);
                case 7503: return typeof(ProtoCopySetFavoriteRes);
                case 7504: return typeof(ProtoCopyAccountsReq);
                case 7505: return typeof(ProtoCopyAccountsRes);
                case 7506: return typeof(ProtoCopyRoiReq);
                case 7507: return typeof(ProtoCopyRoiRes);
                // An unknown code, such as 7508, gives null instead of throwing, so callers must
                // check the result.
                default: return null;
            }
        }
    }
}
