/*
 * Checks that the CId map module turns payload codes into generated protobuf types and answers
 * null for codes it does not know. It also checks that a generated request survives a round trip
 * through bytes.
 */
using Core.Connection.Protobuf.CId.Messages;
using Google.Protobuf;
using Xunit;

namespace Mobile.Tests.Connection
{
	/// <summary>
	/// Checks the CId payload code map and the message classes generated from its schema.
	/// </summary>
	public class CIdMessagesMapModuleTests
	{
		[Fact]
		public void KnownCodesGiveTheirTypes()
		{
			var module = new CIDMessagesMapModule();

			Assert.Equal(typeof(ProtoCHCreateCtidReq), module.TryGetProtoTypeFor(1000));
			Assert.Equal(typeof(ProtoCHCreateCtidRes), module.TryGetProtoTypeFor(1001));
		}

		[Fact]
		public void UnknownCodeGivesNull()
		{
			var module = new CIDMessagesMapModule();

			Assert.Null(module.TryGetProtoTypeFor(0));
			// Both ends of the uint range are unmapped, and lookup returns null for them rather
			// than throwing.
			Assert.Null(module.TryGetProtoTypeFor(uint.MaxValue));
		}

		[Fact]
		public void AccountListRequestRoundTripsThroughBytes()
		{
			var request = new ProtoCHCtidTraderAccountListReq { OnlyActiveAccounts = true, ReturnSubaccounts = true };

			var parsed = ProtoCHCtidTraderAccountListReq.Parser.ParseFrom(request.ToByteArray());

			Assert.True(parsed.OnlyActiveAccounts);
			Assert.True(parsed.ReturnSubaccounts);
			// Generated protobuf messages compare by their field values, so the parsed copy equals
			// the original.
			Assert.Equal(request, parsed);
		}
	}
}
