using System.Buffers.Binary;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Connection.Connection.Channel
{
    /// <summary>
    /// The framing of every link, on both its ends: each frame is a 4-byte big-endian length and
    /// then that many bytes.
    /// </summary>
    public static class LengthPrefixedFrames
    {
        private const int LengthSize = 4;

        /// <summary>
        /// Reads one frame; null when the stream ends before one starts.
        /// </summary>
        public static async Task<byte[]> ReadAsync(Stream stream, CancellationToken cancellationToken)
        {
            var length = new byte[LengthSize];
            var read = await stream.ReadAtLeastAsync(length, LengthSize, false, cancellationToken);
            if (read == 0)
            {
                return null;
            }

            if (read < LengthSize)
            {
                throw new EndOfStreamException("The stream ended within a frame's length.");
            }

            var frame = new byte[BinaryPrimitives.ReadInt32BigEndian(length)];
            await stream.ReadExactlyAsync(frame, cancellationToken);
            return frame;
        }

        /// <summary>
        /// Writes the bytes as one frame, in one write.
        /// </summary>
        public static void Write(Stream stream, byte[] bytes)
        {
            var frame = new byte[LengthSize + bytes.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame, bytes.Length);
            bytes.CopyTo(frame, LengthSize);
            stream.Write(frame, 0, frame.Length);
        }
    }
}
