using System;

namespace msg
{
    /// <summary>
    /// One received packet: Int32 message id (little-endian) followed by the protobuf body.
    /// </summary>
    public class GamePacket
    {
        public int Type;
        // The protobuf body as byte[] (MsgParser reads it through a MemoryStream).
        public object Body;

        /// <summary>
        /// Reads the packet that starts at offset; len is the used length of data, so the body
        /// runs from offset + 4 to len.
        /// </summary>
        public void Decode(byte[] data, int offset, int len)
        {
            Type = BitConverter.ToInt32(data, offset);
            byte[] body = new byte[len - offset - 4];
            Buffer.BlockCopy(data, offset + 4, body, 0, body.Length);
            Body = body;
        }
    }
}
