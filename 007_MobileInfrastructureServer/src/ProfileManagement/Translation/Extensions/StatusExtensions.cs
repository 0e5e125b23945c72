using Common.Domain.ProfileManagement.Enums;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions
{
    public static class StatusExtensions
    {
        /// <summary>
        /// The identity server's value of the verification status; both enums share the numbers.
        /// </summary>
        public static ProtoKycStatus ToProto(this Status status)
        {
            return (ProtoKycStatus)(int)status;
        }
    }
}
