/*
 * Holds three optional integer fields as a protobuf-net contract, each in a nullable backing field
 * so that an unset field can be told apart from one explicitly set to 0. For each field, the value
 * property, the get/set method pair and the Specified flag all read or write that one backing
 * field. The private ShouldSerialize and Reset methods pass the flag on to serializers that follow
 * those naming patterns. UpdateDGuideInfo merges another instance into this one, field by field.
 */
namespace msg
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DGuideInfo")]
	public class DGuideInfo : global::Utils.msg_base
	{
		/// <summary>
		/// Null means not set. The getters turn null into 0, so only OrderIndexSpecified shows
		/// whether a 0 was actually received or assigned.
		/// </summary>
		private int? _OrderIndex = default(int?);

		/// <summary>
		/// Copies only the fields that target marks as specified, so any field target left unset
		/// keeps this instance's value. A null target throws NullReferenceException at the first
		/// check.
		/// </summary>
		public void UpdateDGuideInfo(DGuideInfo target)
		{
			if(target.OrderIndexSpecified)
				this._OrderIndex = target.OrderIndex;
			if(target.CurFunctionIdSpecified)
				this._CurFunctionId = target.CurFunctionId;
			if(target.FuncIndexSpecified)
				this._FuncIndex = target.FuncIndex;
		}
		
		/// <summary>
		/// Field number 1 with TwosComplement is written as a plain varint, so a negative value
		/// takes ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="OrderIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int OrderIndex
		{
			get { return (int)(this._OrderIndex ?? default(int)); }
			// Any assignment marks the field specified, including an assignment of 0.
			set { this._OrderIndex = value; }
		}

        public int getOrderIndex()
        {
            return (int)(this._OrderIndex ?? default(int));
        }

        public void setOrderIndex(int value)
        {
            this._OrderIndex = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool OrderIndexSpecified
        {
            get
            {
              return this._OrderIndex != null;
            }
            set 
            {
                // Acts only when the flag would change. With _OrderIndex null, setting true stores
                // the getter's current value, 0. With _OrderIndex at 5, setting false clears it to
                // null, while setting true leaves 5 in place.
                if (value == (this._OrderIndex == null))
                    this._OrderIndex = value ? this.OrderIndex : (int?)null;
            }
        }

		private bool ShouldSerializeOrderIndex()
		{
			return OrderIndexSpecified;
		}

		private void ResetOrderIndex()
		{
			OrderIndexSpecified = false;
		}

		private int? _CurFunctionId = default(int?);
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="CurFunctionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CurFunctionId
		{
			get { return (int)(this._CurFunctionId ?? default(int)); }
			set { this._CurFunctionId = value; }
		}

        public int getCurFunctionId()
        {
            return (int)(this._CurFunctionId ?? default(int));
        }

        public void setCurFunctionId(int value)
        {
            this._CurFunctionId = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool CurFunctionIdSpecified
        {
            get
            {
              return this._CurFunctionId != null;
            }
            set 
            {
                // Same toggle rule as OrderIndexSpecified: setting true on an unset field stores
                // 0, and setting false on a set field clears it.
                if (value == (this._CurFunctionId == null))
                    this._CurFunctionId = value ? this.CurFunctionId : (int?)null;
            }
        }

		private bool ShouldSerializeCurFunctionId()
		{
			return CurFunctionIdSpecified;
		}

		private void ResetCurFunctionId()
		{
			CurFunctionIdSpecified = false;
		}

		private int? _FuncIndex = default(int?);
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="FuncIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FuncIndex
		{
			get { return (int)(this._FuncIndex ?? default(int)); }
			set { this._FuncIndex = value; }
		}

        public int getFuncIndex()
        {
            return (int)(this._FuncIndex ?? default(int));
        }

        public void setFuncIndex(int value)
        {
            this._FuncIndex = value;
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool FuncIndexSpecified
        {
            get
            {
              return this._FuncIndex != null;
            }
            set 
            {
                // Same toggle rule again: with _FuncIndex null, FuncIndexSpecified = true makes
                // FuncIndex read 0 and be reported as specified.
                if (value == (this._FuncIndex == null))
                    this._FuncIndex = value ? this.FuncIndex : (int?)null;
            }
        }

		private bool ShouldSerializeFuncIndex()
		{
			return FuncIndexSpecified;
		}

		private void ResetFuncIndex()
		{
			FuncIndexSpecified = false;
		}
	}
}
