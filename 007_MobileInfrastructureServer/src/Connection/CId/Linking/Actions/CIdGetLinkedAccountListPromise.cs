/*
 * Requests the list of active trader accounts from the CId connection and completes itself with
 * them translated into domain accounts, or with the request's error. All of the work starts in the
 * constructor: the request is sent, its response is converted, and the result is forwarded into
 * this promise, so creating the instance is enough.
 */
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Linking;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Mobile.Infrastructure.Server.Translators;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId.Linking.Actions
{
	public class CIdGetLinkedAccountListPromise : Promise<CIdGetLinkedAccountsResult>
	{
		private readonly ICIdTraderAccountTranslator _cidAccountsTranslator;

		public CIdGetLinkedAccountListPromise(bool returnSubAccounts, ICIdCommunicator cIdMainConnectionManager, ICIdTraderAccountTranslator cidAccountsTranslator, IPublicCancellationToken publicCancellationToken)
			: base(publicCancellationToken)
		{
			_cidAccountsTranslator = cidAccountsTranslator;
			// OnlyActiveAccounts is always true; only whether sub-accounts are included comes from
			// the caller.
			cIdMainConnectionManager.SendRequestAsPromise(new ProtoCHCtidTraderAccountListReq { OnlyActiveAccounts = true, ReturnSubaccounts = returnSubAccounts }).ConvertResult(ListReceived, OnFailure).Complete(this);
		}

		private static CIdGetLinkedAccountsResult OnFailure(PromiseResultWithResponse obj)
		{
			return new CIdGetLinkedAccountsResult(obj.Error);
		}

		private CIdGetLinkedAccountsResult ListReceived(PromiseResultWithResponse obj)
		{
			// Accounts keep the response's order; an empty list in the response gives an empty
			// array.
			var cIdAccounts = ((ProtoCHCtidTraderAccountListRes)obj.Response).CtidTraderAccount.Select(OnAccount).ToArray();
			return new CIdGetLinkedAccountsResult(cIdAccounts);
		}

		private ICIdTraderAccount OnAccount(ProtoCHCtidTraderAccount account)
		{
			return _cidAccountsTranslator.ToDomain(account);
		}
	}
}
