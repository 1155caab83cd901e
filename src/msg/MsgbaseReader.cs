namespace msg
{
    /// <summary>
    /// Body of a message id that MsgParser does not know; its fields are kept only as unknown
    /// protobuf data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgbaseReader")]
    public class MsgbaseReader : Utils.msg_base
    {
        public MsgbaseReader() {}
    }
}
