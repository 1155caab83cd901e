/*
 * Holds a protobuf-net message of per-day counters, each stored as a nullable so that "never set"
 * differs from zero. The properties, the get/set method pairs and the protobuf serializer all read
 * and write the same backing fields. The Specified flags report and toggle whether a value is
 * present. UpdateDDailyReset merges another instance into this one, copying only what that
 * instance has set, so a partial message can patch existing state.
 */
namespace msg
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DDailyReset")]
	public class DDailyReset : Utils.msg_base
	{
		
		/// <summary>
		/// Fields that are unset in target keep their current values here, and a null target throws
		/// at the first property access.
		/// </summary>
		public void UpdateDDailyReset(DDailyReset target)
		{
			if (target.dailyOnlineTimeSpecified)
			{
				this._dailyOnlineTime = new long?(target.dailyOnlineTime);
			}
			if (target.dailyCompeteFightNumSpecified)
			{
				this._dailyCompeteFightNum = new int?(target.dailyCompeteFightNum);
			}
			if (target.dailyCompeteIntegralSpecified)
			{
				this._dailyCompeteIntegral = new int?(target.dailyCompeteIntegral);
			}
			// The list is replaced only when target carries at least one entry, so an empty list
			// in target leaves this list unchanged rather than clearing it. When it is replaced,
			// target's elements are added in order after Clear.
			if (target.dFinishNum.Count > 0)
			{
				this._dFinishNum.Clear();
				for (int i = 0; i < target.dFinishNum.Count; i++)
				{
					this._dFinishNum.Add(target.dFinishNum[i]);
				}
			}
			if (target.dailyQuestLivenessSpecified)
			{
				this._dailyQuestLiveness = new int?(target.dailyQuestLiveness);
			}
		}

		/// <summary>
		/// Null means unset. The public property still reads 0 then, so dailyOnlineTimeSpecified is
		/// the only way to tell an unset value from a stored 0.
		/// </summary>
		private long? _dailyOnlineTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dailyOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long dailyOnlineTime
		{
			get { return this._dailyOnlineTime ?? default(long); }
			set { this._dailyOnlineTime = value; }
		}
		public long getDailyOnlineTime() { return this._dailyOnlineTime ?? default(long); }

		public void setDailyOnlineTime(long value) { this._dailyOnlineTime = value; }

		[global::System.ComponentModel.Browsable(false)]
		public bool dailyOnlineTimeSpecified
		{
			get { return this._dailyOnlineTime != null; }
			// Acts only when the requested state differs from the current one. Setting true on an
			// unset field stores the getter's default, giving a specified 0, and setting false
			// drops a stored value back to null.
			set { if (value == (this._dailyOnlineTime == null)) this._dailyOnlineTime = value ? this.dailyOnlineTime : (long?)null; }
		}
		/// <summary>
		/// protobuf-net finds ShouldSerialize and Reset methods by name, so this field is written
		/// only when set, and a reset marks it unset.
		/// </summary>
		private bool ShouldSerializedailyOnlineTime() { return dailyOnlineTimeSpecified; }
		private void ResetdailyOnlineTime() { dailyOnlineTimeSpecified = false; }

		private int? _dailyCompeteFightNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dailyCompeteFightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dailyCompeteFightNum
		{
			get { return this._dailyCompeteFightNum ?? default(int); }
			set { this._dailyCompeteFightNum = value; }
		}
		public int getDailyCompeteFightNum() { return this._dailyCompeteFightNum ?? default(int); }

		public void setDailyCompeteFightNum(int value) { this._dailyCompeteFightNum = value; }

		[global::System.ComponentModel.Browsable(false)]
		public bool dailyCompeteFightNumSpecified
		{
			get { return this._dailyCompeteFightNum != null; }
			set { if (value == (this._dailyCompeteFightNum == null)) this._dailyCompeteFightNum = value ? this.dailyCompeteFightNum : (int?)null; }
		}
		private bool ShouldSerializedailyCompeteFightNum() { return dailyCompeteFightNumSpecified; }
		private void ResetdailyCompeteFightNum() { dailyCompeteFightNumSpecified = false; }

		private int? _dailyCompeteIntegral;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dailyCompeteIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dailyCompeteIntegral
		{
			get { return this._dailyCompeteIntegral ?? default(int); }
			set { this._dailyCompeteIntegral = value; }
		}
		public int getDailyCompeteIntegral() { return this._dailyCompeteIntegral ?? default(int); }

		public void setDailyCompeteIntegral(int value) { this._dailyCompeteIntegral = value; }

		[global::System.ComponentModel.Browsable(false)]
		public bool dailyCompeteIntegralSpecified
		{
			get { return this._dailyCompeteIntegral != null; }
			set { if (value == (this._dailyCompeteIntegral == null)) this._dailyCompeteIntegral = value ? this.dailyCompeteIntegral : (int?)null; }
		}
		private bool ShouldSerializedailyCompeteIntegral() { return dailyCompeteIntegralSpecified; }
		private void ResetdailyCompeteIntegral() { dailyCompeteIntegralSpecified = false; }

		/// <summary>
		/// Readonly with no setter, so the list instance is never swapped and only its contents
		/// change.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DFinishNum> _dFinishNum = new global::System.Collections.Generic.List<DFinishNum>();
		[global::ProtoBuf.ProtoMember(5, Name=@"dFinishNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DFinishNum> dFinishNum
		{
			get { return this._dFinishNum; }
		}

		private int? _dailyQuestLiveness;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dailyQuestLiveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dailyQuestLiveness
		{
			get { return this._dailyQuestLiveness ?? default(int); }
			set { this._dailyQuestLiveness = value; }
		}
		public int getDailyQuestLiveness() { return this._dailyQuestLiveness ?? default(int); }

		public void setDailyQuestLiveness(int value) { this._dailyQuestLiveness = value; }

		[global::System.ComponentModel.Browsable(false)]
		public bool dailyQuestLivenessSpecified
		{
			get { return this._dailyQuestLiveness != null; }
			// Same presence toggle as the other flags: true on an unset field yields a specified
			// 0, and false clears it.
			set { if (value == (this._dailyQuestLiveness == null)) this._dailyQuestLiveness = value ? this.dailyQuestLiveness : (int?)null; }
		}
		private bool ShouldSerializedailyQuestLiveness() { return dailyQuestLivenessSpecified; }
		private void ResetdailyQuestLiveness() { dailyQuestLivenessSpecified = false; }

	}
}
