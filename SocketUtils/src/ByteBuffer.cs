using System.Collections.Generic;

namespace System
{
    /// <summary>
    /// Growable byte buffer: writes append at the end, reads go forward from the start. Ints and
    /// ushorts are big-endian, and reading past the end throws.
    /// </summary>
    public class ByteBuffer
    {
        private List<byte> data;
        private int position;

        public ByteBuffer()
        {
            Initialize();
        }

        public ByteBuffer(byte[] bytes) : this()
        {
            Put(bytes);
        }

        /// <summary>
        /// Starts an empty buffer, read from offset zero.
        /// </summary>
        public void Initialize()
        {
            data = new List<byte>();
            position = 0;
        }

        /// <summary>
        /// Drops the content; Initialize makes the buffer usable again.
        /// </summary>
        public void Close()
        {
            data = null;
        }

        public void Put(byte value)
        {
            data.Add(value);
        }

        public void Put(byte[] values)
        {
            data.AddRange(values);
        }

        public void PutInt(int value)
        {
            PutUShort((ushort)(value >> 16));
            PutUShort((ushort)value);
        }

        public void PutUShort(ushort value)
        {
            Put((byte)(value >> 8));
            Put((byte)value);
        }

        public byte Get()
        {
            return GetByteArray(1)[0];
        }

        public int GetInt()
        {
            byte[] bytes = GetByteArray(4);
            return bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
        }

        /// <summary>
        /// A length that runs past the end, or a negative one, throws ArgumentException.
        /// </summary>
        public byte[] GetByteArray(int length)
        {
            byte[] bytes = data.GetRange(position, length).ToArray();
            position += length;
            return bytes;
        }

        public byte[] ToByteArray()
        {
            return data.ToArray();
        }
    }
}
