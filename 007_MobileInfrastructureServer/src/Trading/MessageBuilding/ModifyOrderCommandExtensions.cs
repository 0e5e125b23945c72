/*
 * Builds the success message for a modified order by looking up a localized template that names
 * exactly the set of changed fields, keyed on the command's ModifiedFields value. Because
 * ModifiedFields is used as a dictionary key, a match depends on that type's equality and hash
 * code comparing its six flags by value; a newly built value that compared by reference would
 * never find an entry and would always get the generic text.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Trading.MessageBuilding
{
    static class ModifyOrderCommandExtensions
    {
        /// <summary>
        /// Fifteen keys, one for each non-empty combination of the first four flags, in the order
        /// the templates name them: stop loss, take profit, entry price, expiration date. The last
        /// two flags are false in every key, so any combination with either of them set, and the
        /// all-false combination, has no entry.
        /// </summary>
        private static readonly Dictionary<ModifiedOrderFields, string> _successTemplates = new Dictionary<ModifiedOrderFields, string>
        {
            { new ModifiedOrderFields(true, false, false, false, false,false), MobileStrings.Trading_TheStopLossOfTheOrderWithId_0_WasSuccessfullyModified },
            { new ModifiedOrderFields(false, true, false, false, false,false), MobileStrings.Trading_TheTakeProfitOfTheOrderWithId_0_WasSuccessfullyModified },
            { new ModifiedOrderFields(false, false, true, false, false,false), MobileStrings.Trading_TheEntryPriceOfTheOrderWithId_0_WasSuccessfullyModified },
            { new ModifiedOrderFields(false, false, false, true, false,false), MobileStrings.Trading_TheExpirationDateOfTheOrderWithId_0_WasSuccessfullyModified },
            { new ModifiedOrderFields(true, true, false, false, false,false), MobileStrings.Trading_TheStopLossAndTakeProfitOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(true, false, true, false, false,false), MobileStrings.Trading_TheStopLossAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(true, false, false, true, false,false), MobileStrings.Trading_TheStopLossAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(false, true, true, false, false,false), MobileStrings.Trading_TheTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(false, true, false, true, false,false), MobileStrings.Trading_TheTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(false, false, true, true, false,false), MobileStrings.Trading_TheEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(true, true, true, false, false,false), MobileStrings.Trading_TheStopLossAndTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(true, true, false, true, false, false), MobileStrings.Trading_TheStopLossAndTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(true, false, true, true, false, false), MobileStrings.Trading_TheStopLossAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(false, true, true, true, false, false), MobileStrings.Trading_TheTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified },
            { new ModifiedOrderFields(true, true, true, true, false, false), MobileStrings.Trading_TheStopLossAndTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified }
        };

        /// <summary>
        /// The generic order-modified template is passed as the default for a key with no entry,
        /// and every template here takes only {0}, the OrderId. Example: flags (true, false, true,
        /// false, false, false) select the stop-loss-and-entry-price text.
        /// </summary>
        public static string GetExecutedMessageEx(this IModifyOrderCommand modifyOrderCommand)
        {
            return string.Format(_successTemplates
                .GetItemOrDefault(modifyOrderCommand.ModifiedFields, MobileStrings.Trading_TheOrderWithID_0_WasSuccessfullyModified), modifyOrderCommand.OrderId);
        }
    }
}
