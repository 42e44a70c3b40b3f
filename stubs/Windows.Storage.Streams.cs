// Stand-in for the Windows Runtime's Windows.Storage.Streams.IBuffer and the buffer extensions of
// System.Runtime.InteropServices.WindowsRuntime, which are not on Linux: a buffer is a byte array.
using Windows.Storage.Streams;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal class ByteBuffer : IBuffer
    {
        public readonly byte[] Bytes;

        public ByteBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public uint Length => (uint)Bytes.Length;
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static IBuffer AsBuffer(this byte[] source)
        {
            return new ByteBuffer(source);
        }

        public static byte GetByte(this IBuffer source, uint byteOffset)
        {
            return ((ByteBuffer)source).Bytes[byteOffset];
        }
    }
}
