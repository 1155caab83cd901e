namespace SoltaDor
{
    public static class GeneralUtils
    {
        /// <summary>
        /// A full copy of a protocol message (through its protobuf form), sharing nothing with it.
        /// </summary>
        public static T DeepClone<T>(T obj)
        {
            return ProtoBuf.Serializer.DeepClone(obj);
        }
    }
}
