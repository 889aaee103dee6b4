using System;
using System.Runtime.CompilerServices;

namespace Com.TELMEBEX.AppCode.NewSys
{
	/// <summary>
	/// One record of a member data table, held as plain strings. Only Regdate alters a value on the
	/// way out; every other property returns exactly what was assigned, including null. No field is
	/// checked against another, so an instance can hold any mix of set and unset values.
	/// </summary>
	public class NewEntity
	{
		private string tid;

		private string memberid;

		private string username;

		private string mainkey;

		private string seeid;

		private string remark;

		private string regdate;

		private string datasys;

		private string vtable;

		private string cf01;

		private string cf02;

		private string cf03;

		private string cf04;

		private string cf05;

		private string cf06;

		private string cf07;

		private string cf08;

		private string cf09;

		private string cf10;

		private string cf11;

		private string cf12;

		private string cf13;

		private string cf14;

		private string cf15;

		private string cf16;

		private string cf17;

		private string cf18;

		private string cf19;

		private string cf20;

		private string cf21;

		private string cf22;

		private string cf23;

		private string cf24;

		private string cf25;

		private string cf26;

		private string cf27;

		private string cf28;

		private string cf29;

		private string cf30;

		private string cf31;

		private string cf32;

		private string cf33;

		private string cf34;

		private string cf35;

		private string cf36;

		private string cf37;

		private string cf38;

		private string cf39;

		private string cf40;

		private string cf41;

		private string cf42;

		private string cf43;

		private string cf44;

		private string cf45;

		private string cf46;

		private string cf47;

		private string cf48;

		private string cf49;

		private string cf50;

		/// <summary>
		/// Tid is the record id, held as a string with no numeric check, so leading zeros or
		/// non-digit text are kept as given.
		/// </summary>
		public string Tid
		{
			get
			{
				string result = this.tid;
				return result;
			}
			set
			{
				this.tid = value;
			}
		}

		public string Memberid
		{
			get
			{
				string result = this.memberid;
				return result;
			}
			set
			{
				this.memberid = value;
			}
		}

		public string Username
		{
			get
			{
				string result = this.username;
				return result;
			}
			set
			{
				this.username = value;
			}
		}

		public string Seeid
		{
			get
			{
				string result = this.seeid;
				return result;
			}
			set
			{
				this.seeid = value;
			}
		}

		public string Remark
		{
			get
			{
				string result = this.remark;
				return result;
			}
			set
			{
				this.remark = value;
			}
		}

		public string Regdate
		{
			get
			{
				string result;
				// Null and empty values are returned unchanged, so callers must still check for
				// null. Only a non-empty value is normalized.
				if (this.regdate != null && this.regdate.Length > 0)
				{
					// Every full-width colon (U+FF1A) becomes an ASCII colon, so a stored
					// "12：30：05" is returned as "12:30:05". This happens on each read and never
					// touches the field itself, so the stored text keeps any full-width colons.
					// Code that reads the field directly, or compares Regdate with the raw stored
					// value, will see a different string.
					result = this.regdate.Replace("：", ":");
				}
				else
				{
					// An empty string is returned as the same empty string rather than as null, so
					// callers can tell "unset" (null) from "blank" ("") apart.
					result = this.regdate;
				}
				return result;
			}
			// The setter stores the value exactly as given, with no parsing or validation. A value
			// that is not a date is kept and returned as it was, apart from the colon replacement.
			set
			{
				this.regdate = value;
			}
		}

		public string Datasys
		{
			get
			{
				string result = this.datasys;
				return result;
			}
			set
			{
				this.datasys = value;
			}
		}

		/// <summary>
		/// Vtable is stored and returned unchanged. This class does not check that it names an
		/// existing table.
		/// </summary>
		public string Vtable
		{
			get
			{
				string result = this.vtable;
				return result;
			}
			set
			{
				this.vtable = value;
			}
		}

		public string Mainkey
		{
			get
			{
				string result = this.mainkey;
				return result;
			}
			set
			{
				this.mainkey = value;
			}
		}

		/// <summary>
		/// Cf01 through Cf50 are fifty free custom fields with no fixed meaning in this class. Each
		/// is a plain pass-through with no trimming, length limit or null replacement. Adding or
		/// removing one means changing both the backing field and the property, keeping the
		/// two-digit numbering.
		/// </summary>
		public string Cf01
		{
			get
			{
				string result = this.cf01;
				return result;
			}
			set
			{
				this.cf01 = value;
			}
		}

		public string Cf02
		{
			get
			{
				string result = this.cf02;
				return result;
			}
			set
			{
				this.cf02 = value;
			}
		}

		public string Cf03
		{
			get
			{
				string result = this.cf03;
				return result;
			}
			set
			{
				this.cf03 = value;
			}
		}

		public string Cf04
		{
			get
			{
				string result = this.cf04;
				return result;
			}
			set
			{
				this.cf04 = value;
			}
		}

		public string Cf05
		{
			get
			{
				string result = this.cf05;
				return result;
			}
			set
			{
				this.cf05 = value;
			}
		}

		public string Cf06
		{
			get
			{
				string result = this.cf06;
				return result;
			}
			set
			{
				this.cf06 = value;
			}
		}

		public string Cf07
		{
			get
			{
				string result = this.cf07;
				return result;
			}
			set
			{
				this.cf07 = value;
			}
		}

		public string Cf08
		{
			get
			{
				string result = this.cf08;
				return result;
			}
			set
			{
				this.cf08 = value;
			}
		}

		public string Cf09
		{
			get
			{
				string result = this.cf09;
				return result;
			}
			set
			{
				this.cf09 = value;
			}
		}

		public string Cf10
		{
			get
			{
				string result = this.cf10;
				return result;
			}
			set
			{
				this.cf10 = value;
			}
		}

		public string Cf11
		{
			get
			{
				string result = this.cf11;
				return result;
			}
			set
			{
				this.cf11 = value;
			}
		}

		public string Cf12
		{
			get
			{
				string result = this.cf12;
				return result;
			}
			set
			{
				this.cf12 = value;
			}
		}

		public string Cf13
		{
			get
			{
				string result = this.cf13;
				return result;
			}
			set
			{
				this.cf13 = value;
			}
		}

		public string Cf14
		{
			get
			{
				string result = this.cf14;
				return result;
			}
			set
			{
				this.cf14 = value;
			}
		}

		public string Cf15
		{
			get
			{
				string result = this.cf15;
				return result;
			}
			set
			{
				this.cf15 = value;
			}
		}

		public string Cf16
		{
			get
			{
				string result = this.cf16;
				return result;
			}
			set
			{
				this.cf16 = value;
			}
		}

		public string Cf17
		{
			get
			{
				string result = this.cf17;
				return result;
			}
			set
			{
				this.cf17 = value;
			}
		}

		public string Cf18
		{
			get
			{
				string result = this.cf18;
				return result;
			}
			set
			{
				this.cf18 = value;
			}
		}

		public string Cf19
		{
			get
			{
				string result = this.cf19;
				return result;
			}
			set
			{
				this.cf19 = value;
			}
		}

		public string Cf20
		{
			get
			{
				string result = this.cf20;
				return result;
			}
			set
			{
				this.cf20 = value;
			}
		}

		public string Cf21
		{
			get
			{
				string result = this.cf21;
				return result;
			}
			set
			{
				this.cf21 = value;
			}
		}

		public string Cf22
		{
			get
			{
				string result = this.cf22;
				return result;
			}
			set
			{
				this.cf22 = value;
			}
		}

		public string Cf23
		{
			get
			{
				string result = this.cf23;
				return result;
			}
			set
			{
				this.cf23 = value;
			}
		}

		public string Cf24
		{
			get
			{
				string result = this.cf24;
				return result;
			}
			set
			{
				this.cf24 = value;
			}
		}

		public string Cf25
		{
			get
			{
				string result = this.cf25;
				return result;
			}
			set
			{
				this.cf25 = value;
			}
		}

		public string Cf26
		{
			get
			{
				string result = this.cf26;
				return result;
			}
			set
			{
				this.cf26 = value;
			}
		}

		public string Cf27
		{
			get
			{
				string result = this.cf27;
				return result;
			}
			set
			{
				this.cf27 = value;
			}
		}

		public string Cf28
		{
			get
			{
				string result = this.cf28;
				return result;
			}
			set
			{
				this.cf28 = value;
			}
		}

		public string Cf29
		{
			get
			{
				string result = this.cf29;
				return result;
			}
			set
			{
				this.cf29 = value;
			}
		}

		public string Cf30
		{
			get
			{
				string result = this.cf30;
				return result;
			}
			set
			{
				this.cf30 = value;
			}
		}

		public string Cf31
		{
			get
			{
				string result = this.cf31;
				return result;
			}
			set
			{
				this.cf31 = value;
			}
		}

		public string Cf32
		{
			get
			{
				string result = this.cf32;
				return result;
			}
			set
			{
				this.cf32 = value;
			}
		}

		public string Cf33
		{
			get
			{
				string result = this.cf33;
				return result;
			}
			set
			{
				this.cf33 = value;
			}
		}

		public string Cf34
		{
			get
			{
				string result = this.cf34;
				return result;
			}
			set
			{
				this.cf34 = value;
			}
		}

		public string Cf35
		{
			get
			{
				string result = this.cf35;
				return result;
			}
			set
			{
				this.cf35 = value;
			}
		}

		public string Cf36
		{
			get
			{
				string result = this.cf36;
				return result;
			}
			set
			{
				this.cf36 = value;
			}
		}

		public string Cf37
		{
			get
			{
				string result = this.cf37;
				return result;
			}
			set
			{
				this.cf37 = value;
			}
		}

		public string Cf38
		{
			get
			{
				string result = this.cf38;
				return result;
			}
			set
			{
				this.cf38 = value;
			}
		}

		public string Cf39
		{
			get
			{
				string result = this.cf39;
				return result;
			}
			set
			{
				this.cf39 = value;
			}
		}

		public string Cf40
		{
			get
			{
				string result = this.cf40;
				return result;
			}
			set
			{
				this.cf40 = value;
			}
		}

		public string Cf41
		{
			get
			{
				string result = this.cf41;
				return result;
			}
			set
			{
				this.cf41 = value;
			}
		}

		public string Cf42
		{
			get
			{
				string result = this.cf42;
				return result;
			}
			set
			{
				this.cf42 = value;
			}
		}

		public string Cf43
		{
			get
			{
				string result = this.cf43;
				return result;
			}
			set
			{
				this.cf43 = value;
			}
		}

		public string Cf44
		{
			get
			{
				string result = this.cf44;
				return result;
			}
			set
			{
				this.cf44 = value;
			}
		}

		public string Cf45
		{
			get
			{
				string result = this.cf45;
				return result;
			}
			set
			{
				this.cf45 = value;
			}
		}

		public string Cf46
		{
			get
			{
				string result = this.cf46;
				return result;
			}
			set
			{
				this.cf46 = value;
			}
		}

		public string Cf47
		{
			get
			{
				string result = this.cf47;
				return result;
			}
			set
			{
				this.cf47 = value;
			}
		}

		public string Cf48
		{
			get
			{
				string result = this.cf48;
				return result;
			}
			set
			{
				this.cf48 = value;
			}
		}

		public string Cf49
		{
			get
			{
				string result = this.cf49;
				return result;
			}
			set
			{
				this.cf49 = value;
			}
		}

		public string Cf50
		{
			get
			{
				string result = this.cf50;
				return result;
			}
			set
			{
				this.cf50 = value;
			}
		}
	}
}
