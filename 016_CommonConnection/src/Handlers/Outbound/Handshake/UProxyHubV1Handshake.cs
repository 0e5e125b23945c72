using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel;

namespace Common.Connection.Handlers.Outbound.Handshake
{
    /// <summary>
    /// The upgrade of a proxy hub link to protobuf, on both its ends: once the socket is open the
    /// client sends the request frame, and the hub answers with the answer frame before any
    /// protobuf frame.
    /// </summary>
    public static class UProxyHubV1Handshake
    {
        public static byte[] Request => Encoding.ASCII.GetBytes("UPGRADE protobuf/1");

        public static byte[] Answer => Encoding.ASCII.GetBytes("UPGRADED protobuf/1");

        /// <summary>
        /// The hub's side: reads the request and answers it. Throws
        /// <see cref="InvalidDataException"/> when the first frame is no upgrade request.
        /// </summary>
        public static async Task AnswerAsync(Stream stream, CancellationToken cancellationToken)
        {
            var request = await LengthPrefixedFrames.ReadAsync(stream, cancellationToken);
            if (request == null || !request.AsSpan().SequenceEqual(Request))
            {
                throw new InvalidDataException("The link did not start with an upgrade to protobuf.");
            }

            LengthPrefixedFrames.Write(stream, Answer);
        }
    }
}
