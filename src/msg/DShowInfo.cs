/*
 * Carries one optional bool and two optional int fields as a protobuf-net contract, each backed by
 * a nullable field so that unset differs from false or 0. For each field, the value property, the
 * get/set method pair and the Specified flag share that backing field. The private ShouldSerialize
 * and Reset methods expose the flag to serializers that use those naming patterns. UpdateDShowInfo
 * overlays another instance's specified fields onto this one.
 */
namespace msg
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DShowInfo")]
	public class DShowInfo : global::Utils.msg_base
	{
		/// <summary>
		/// Null means unset. The getter reports false in that case, so an explicit false can only
		/// be told apart through fashionShowSpecified.
		/// </summary>
		private bool? _fashionShow = default(bool?);

		/// <summary>
		/// Merges rather than copies: a field is overwritten only when target has it specified, so
		/// a target carrying only fashionShow leaves both serial numbers as they were. A null
		/// target throws NullReferenceException.
		/// </summary>
		public void UpdateDShowInfo(DShowInfo target)
		{
			if(target.fashionShowSpecified)
				this._fashionShow = target.fashionShow;
			if(target.fashionWeaponSnSpecified)
				this._fashionWeaponSn = target.fashionWeaponSn;
			if(target.fashionClothesSnSpecified)
				this._fashionClothesSn = target.fashionClothesSn;
		}
		
		/// <summary>
		/// DataFormat.Default writes the bool under field number 1 as a varint of 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="fashionShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool fashionShow
		{
			get { return (bool)(this._fashionShow ?? (bool)false); }
			set { this._fashionShow = value; }
		}

        public bool getFashionShow()
        {
            return (bool)(this._fashionShow ?? (bool)false);
        }

        public void setFashionShow(bool value)
        {
            this._fashionShow = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool fashionShowSpecified
        {
            get
            {
              return this._fashionShow != null;
            }
            set 
            {
                // Changes state only when the flag differs. Setting true on an unset field stores
                // false, so the field becomes specified but still reads false. Setting false on a
                // set field clears it to null.
                if (value == (this._fashionShow == null))
                    this._fashionShow = value ? this.fashionShow : (bool?)null;
            }
        }

		private bool ShouldSerializefashionShow()
		{
			return fashionShowSpecified;
		}

		private void ResetfashionShow()
		{
			fashionShowSpecified = false;
		}

		private int? _fashionWeaponSn = default(int?);
		
		/// <summary>
		/// Under TwosComplement, a negative serial number is encoded as a ten-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="fashionWeaponSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fashionWeaponSn
		{
			get { return (int)(this._fashionWeaponSn ?? default(int)); }
			set { this._fashionWeaponSn = value; }
		}

        public int getFashionWeaponSn()
        {
            return (int)(this._fashionWeaponSn ?? default(int));
        }

        public void setFashionWeaponSn(int value)
        {
            this._fashionWeaponSn = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool fashionWeaponSnSpecified
        {
            get
            {
              return this._fashionWeaponSn != null;
            }
            set 
            {
                if (value == (this._fashionWeaponSn == null))
                    this._fashionWeaponSn = value ? this.fashionWeaponSn : (int?)null;
            }
        }

		private bool ShouldSerializefashionWeaponSn()
		{
			return fashionWeaponSnSpecified;
		}

		private void ResetfashionWeaponSn()
		{
			fashionWeaponSnSpecified = false;
		}

		private int? _fashionClothesSn = default(int?);
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="fashionClothesSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fashionClothesSn
		{
			get { return (int)(this._fashionClothesSn ?? default(int)); }
			set { this._fashionClothesSn = value; }
		}

        public int getFashionClothesSn()
        {
            return (int)(this._fashionClothesSn ?? default(int));
        }

        public void setFashionClothesSn(int value)
        {
            this._fashionClothesSn = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool fashionClothesSnSpecified
        {
            get
            {
              return this._fashionClothesSn != null;
            }
            set 
            {
                // Same toggle rule as fashionShowSpecified: with _fashionClothesSn null, setting
                // true stores 0, and setting false on a set value returns it to null.
                if (value == (this._fashionClothesSn == null))
                    this._fashionClothesSn = value ? this.fashionClothesSn : (int?)null;
            }
        }

		private bool ShouldSerializefashionClothesSn()
		{
			return fashionClothesSnSpecified;
		}

		private void ResetfashionClothesSn()
		{
			fashionClothesSnSpecified = false;
		}
	}
}
