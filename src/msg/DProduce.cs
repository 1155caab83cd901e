/*
 * Holds an optional sn and num pair as a protobuf-net message, keeping each in a nullable backing
 * field so that a value never set stays distinct from zero. The Specified properties and the
 * ShouldSerialize/Reset methods expose that presence to the serializer. UpdateDProduce merges
 * another instance in by copying only its present fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace msg
{
    [Serializable, ProtoContract(Name = @"DProduce")]
    public class DProduce : Utils.msg_base
  	{	
        
        [ProtoMember(1, IsRequired = false, Name = @"sn", DataFormat = DataFormat.TwosComplement)]
        public int sn
        {
            get { return _sn ?? default(int); }
            set { _sn = value; }
        }
        public int getSn()
        {
            return _sn ?? default(int);
        }
        public void setSn(int value)
        {
            _sn = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool snSpecified
        {
            get { return _sn != null; }
            // Acts only when the flag would change. Setting true on an unset field stores 0, the
            // default that sn reads, and makes it present; setting false clears it to null. With
            // _sn at 5, setting true leaves 5 in place.
            set { if (value == (_sn == null)) _sn = value ? this.sn : (int?)null; }
        }
        private bool ShouldSerializesn() => snSpecified;
        private void Resetsn() => snSpecified = false;
        


       
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num ?? default(int); }
            set { _num = value; }
        }
        public int getNum()
        {
            return _num ?? default(int);
        }
        public void setNum(int value)
        {
            _num = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool numSpecified
        {
            get { return _num != null; }
            set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
        }
        private bool ShouldSerializenum() => numSpecified;
        private void Resetnum() => numSpecified = false;

        private int? _sn;
        private int? _num;

        public DProduce ()
        {
        }

       
        /// <summary>
        /// This is a partial merge that leaves absent target fields alone: this {sn 3, num 7}
        /// merged with target {num 9} becomes {sn 3, num 9}. A null target throws
        /// NullReferenceException.
        /// </summary>
        public void UpdateDProduce(DProduce target) {
            if(target.snSpecified) {
                this._sn = target.sn;
            }
            if(target.numSpecified) {
                this._num = target.num;
            }
        }
  }
}
