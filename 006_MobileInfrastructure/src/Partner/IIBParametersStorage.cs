/*
 * Stores referral trader data set from a trader id and a plant id; it can be cleared and has a
 * Changed event.
 */
using System;

namespace Mobile.Infrastructure.Partner
{
    public interface IIBParametersStorage
    {
        IReferralTraderData ReferralTraderData { get; }
        event Action Changed;
        void SetParameters(long traderId, string plantId);
        void Clear();
    }
}
