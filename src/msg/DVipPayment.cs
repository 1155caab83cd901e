/*
 * Holds an optional int and an optional long as a protobuf-net contract. Each value sits in a
 * nullable backing field that its value property, get/set methods and Specified flag all share.
 * UpdateDVipPayment merges another instance's specified fields into this one.
 */
namespace msg
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DVipPayment")]
	public class DVipPayment : global::Utils.msg_base
	{
		private int? _vipLevel = default(int?);

		/// <summary>
		/// Only the specified fields of target overwrite this instance, so a target carrying just
		/// vipLevel leaves chargeGold untouched.
		/// </summary>
		public void UpdateDVipPayment(DVipPayment target)
		{
			if(target.vipLevelSpecified)
				this._vipLevel = target.vipLevel;
			if(target.chargeGoldSpecified)
				this._chargeGold = target.chargeGold;
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vipLevel
		{
			get { return (int)(this._vipLevel ?? default(int)); }
			set { this._vipLevel = value; }
		}

        public int getVipLevel()
        {
            return (int)(this._vipLevel ?? default(int));
        }

        public void setVipLevel(int value)
        {
            this._vipLevel = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool vipLevelSpecified
        {
            get
            {
              return this._vipLevel != null;
            }
            set 
            {
                // Toggles only on a real change: setting true on an unset vipLevel stores 0, and
                // setting false on a set one clears it to null.
                if (value == (this._vipLevel == null))
                    this._vipLevel = value ? this.vipLevel : (int?)null;
            }
        }

		private bool ShouldSerializevipLevel()
		{
			return vipLevelSpecified;
		}

		private void ResetvipLevel()
		{
			vipLevelSpecified = false;
		}

		/// <summary>
		/// Stored as long?, so the getter falls back to 0L when unset, and values beyond int range,
		/// such as 3000000000, keep their full width on the wire.
		/// </summary>
		private long? _chargeGold = default(long?);
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="chargeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long chargeGold
		{
			get { return (long)(this._chargeGold ?? default(long)); }
			set { this._chargeGold = value; }
		}

        public long getChargeGold()
        {
            return (long)(this._chargeGold ?? default(long));
        }

        public void setChargeGold(long value)
        {
            this._chargeGold = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool chargeGoldSpecified
        {
            get
            {
              return this._chargeGold != null;
            }
            set 
            {
                // Acts only on a real change. With _chargeGold null, setting true stores 0. With
                // it set, setting false clears it, after which ShouldSerializechargeGold returns
                // false and a serializer that honours that method skips the field.
                if (value == (this._chargeGold == null))
                    this._chargeGold = value ? this.chargeGold : (long?)null;
            }
        }

		private bool ShouldSerializechargeGold()
		{
			return chargeGoldSpecified;
		}

		private void ResetchargeGold()
		{
			chargeGoldSpecified = false;
		}
	}
}
