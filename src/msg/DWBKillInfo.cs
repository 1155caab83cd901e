/*
 * Holds an optional killer id and killer name for embedding in other messages. A null backing
 * value means absent, so reads fall back to 0 or an empty string. The Specified flags and
 * ShouldSerialize methods tell protobuf-net whether to write each field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"DWBKillInfo")]
	public class DWBKillInfo : Utils.msg_base
	{
        
		private long? _killerId = null;
		[ProtoMember(1, IsRequired = false, Name = @"killerId", DataFormat = DataFormat.TwosComplement)]
		public long killerId
		{
			get { return _killerId.HasValue ? _killerId.Value : (long)0L; }
			set { _killerId = value; }
		}
		public long getKillerId(){ return _killerId.HasValue ? _killerId.Value : (long)0L; }
		public void setKillerId(long value){ _killerId = value; }
		[Browsable(false)]
		public bool killerIdSpecified
		{
			get { return _killerId != null; }
			set
			{
				// Acts only when the requested state differs from the current one. Turning the
				// flag on over a null id stores 0, turning it off clears the id, and repeating
				// either does nothing.
				if (value == (_killerId == null))
					_killerId = value ? killerId : (long?)null;
			}
		}
		private bool ShouldSerializekillerId() { return killerIdSpecified; }
		private void ResetkillerId() { killerIdSpecified = false; }
		
        
		private string _killerName = null;
		[ProtoMember(2, IsRequired = false, Name = @"killerName", DataFormat = DataFormat.Default)]
		public string killerName
		{
			// An empty result may mean unset or a stored empty name; only killerNameSpecified
			// tells them apart.
			get { return _killerName ?? string.Empty; }
			set { _killerName = value; }
		}
		public string getKillerName(){ return _killerName ?? string.Empty; }
		public void setKillerName(string value){ _killerName = value; }
		[Browsable(false)]
		public bool killerNameSpecified
		{
			get { return _killerName != null; }
			set
			{
				if (value == (_killerName == null))
					_killerName = value ? killerName : (string)null;
			}
		}
		private bool ShouldSerializekillerName() { return killerNameSpecified; }
		private void ResetkillerName() { killerNameSpecified = false; }
	
		public DWBKillInfo()
		{
		}
		
		/// <summary>
		/// Merges rather than replaces: fields absent on target leave this instance's values
		/// untouched.
		/// </summary>
		public void UpdateDWBKillInfo(DWBKillInfo target)
		{
			if(target.killerIdSpecified) _killerId = target.killerId;
			if(target.killerNameSpecified) _killerName = target.killerName;
		}
	}
}
