/*
 * Declares a task-based translator from a protobuf deal to a deal result, taking a cancellation
 * token.
 */
using System.Threading.Tasks;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Common.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IDealTranslator2
    {
        Task<Result<IDeal>> TranslateAsync(ProtoDeal protoDeal, IPublicCancellationToken publicCancellationToken);
    }
}
