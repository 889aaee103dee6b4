/*
 * Holds one record as a flat set of 59 private string fields, each exposed through a public
 * read-write property of the same name. Every property except Regdate stores and returns its field
 * directly, with no validation, trimming or conversion, so null, empty and any other text pass
 * through unchanged. Regdate alone normalises on read: its getter turns full-width colons into
 * ASCII colons, while its setter keeps the raw text. No field depends on another, so callers may
 * set properties in any order.
 */
using System;

namespace Com.TELMEBEX.AppCode.NewSys
{
	/// <summary>
	/// No constructor is declared, so the language's implicit parameterless one leaves every field
	/// null. A fresh instance therefore returns null, not empty strings, from every getter, Regdate
	/// included.
	/// </summary>
	public class NewEntity
	{
		/// <summary>
		/// These backing fields are private and are touched only by their matching properties
		/// within this class, so each property is the single place to change how its value is read
		/// or written.
		/// </summary>
		private string tid;

		private string memberid;

		private string username;

		private string mainkey;

		private string seeid;

		private string remark;

		private string regdate;

		private string datasys;

		private string vtable;

		/// <summary>
		/// cf01 through cf50 are fifty slots that behave identically. Nothing indexes them by
		/// number, so adding a slot means declaring both a field here and a matching property
		/// below.
		/// </summary>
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
		/// Plain pass-through: the setter accepts null, empty or any text, and the getter returns
		/// exactly what was last stored.
		/// </summary>
		public string Tid
		{
			get
			{
				return this.tid;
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
				return this.memberid;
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
				return this.username;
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
				return this.seeid;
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
				return this.remark;
			}
			set
			{
				this.remark = value;
			}
		}

		/// <summary>
		/// The only property whose getter can return something different from what was stored. It
		/// rewrites the stored text on the way out, but never changes the field itself.
		/// </summary>
		public string Regdate
		{
			get
			{
				string result;
				// Checking null first keeps Replace from being called on a null reference. An
				// empty string also skips the replacement, because Length is 0, and falls through
				// to the else branch.
				if (this.regdate != null && this.regdate.Length > 0)
				{
					// Only the full-width colon is replaced, but every occurrence of it. For
					// example, "12：30：05" reads back as "12:30:05". Text with no full-width colon
					// comes back unchanged.
					result = this.regdate.Replace("：", ":");
				}
				else
				{
					// Reached only for null or "", which are returned as they are, so callers
					// still have to handle a null Regdate themselves.
					result = this.regdate;
				}
				return result;
			}
			set
			{
				// The raw value is stored, so the full-width form stays in the field. Reading
				// Regdate and assigning the result back is the way to store the normalised form.
				this.regdate = value;
			}
		}

		public string Datasys
		{
			get
			{
				return this.datasys;
			}
			set
			{
				this.datasys = value;
			}
		}

		public string Vtable
		{
			get
			{
				return this.vtable;
			}
			set
			{
				this.vtable = value;
			}
		}

		/// <summary>
		/// Mainkey's property is declared after Vtable even though its field comes fourth.
		/// Declaration order has no effect on behaviour.
		/// </summary>
		public string Mainkey
		{
			get
			{
				return this.mainkey;
			}
			set
			{
				this.mainkey = value;
			}
		}

		/// <summary>
		/// Same pass-through as the other numbered slots. Any format or meaning a value carries is
		/// up to the code that sets and reads it.
		/// </summary>
		public string Cf01
		{
			get
			{
				return this.cf01;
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
				return this.cf02;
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
				return this.cf03;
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
				return this.cf04;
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
				return this.cf05;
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
				return this.cf06;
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
				return this.cf07;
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
				return this.cf08;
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
				return this.cf09;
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
				return this.cf10;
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
				return this.cf11;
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
				return this.cf12;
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
				return this.cf13;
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
				return this.cf14;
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
				return this.cf15;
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
				return this.cf16;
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
				return this.cf17;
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
				return this.cf18;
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
				return this.cf19;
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
				return this.cf20;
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
				return this.cf21;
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
				return this.cf22;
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
				return this.cf23;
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
				return this.cf24;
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
				return this.cf25;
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
				return this.cf26;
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
				return this.cf27;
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
				return this.cf28;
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
				return this.cf29;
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
				return this.cf30;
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
				return this.cf31;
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
				return this.cf32;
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
				return this.cf33;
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
				return this.cf34;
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
				return this.cf35;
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
				return this.cf36;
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
				return this.cf37;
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
				return this.cf38;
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
				return this.cf39;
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
				return this.cf40;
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
				return this.cf41;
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
				return this.cf42;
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
				return this.cf43;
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
				return this.cf44;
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
				return this.cf45;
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
				return this.cf46;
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
				return this.cf47;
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
				return this.cf48;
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
				return this.cf49;
			}
			set
			{
				this.cf49 = value;
			}
		}

		/// <summary>
		/// The last numbered slot. There is no Cf51 or later, so data needing more slots needs a
		/// new field and property.
		/// </summary>
		public string Cf50
		{
			get
			{
				return this.cf50;
			}
			set
			{
				this.cf50 = value;
			}
		}
	}
}
