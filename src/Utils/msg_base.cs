/*
 * Base for protobuf-net messages: subclasses override _msgid to report their id, and extension
 * data lives in a field created on demand.
 */
using UnityEngine;
using ProtoBuf;

namespace Utils
{
    public abstract class msg_base : IExtensible
    {
        private IExtension extensionObject;

        public virtual int _msgid()
        {
            return 0;
        }

        protected msg_base()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
