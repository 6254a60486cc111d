/*
 * Pairs a make-busy reason code, parsed into a byte, with its name. The builders return null
 * rather than throwing when the code text is null or is not a number from 0 to 255. Instances sort
 * by code in ascending order.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Realtime {
	public class MakeBusy : System.IComparable {
		
		private byte m_code;
		private string m_name;

		private MakeBusy (byte code, string name) {
			m_code = code;
			m_name = name;
		}

		public static MakeBusy BuildMakeBusy(DSEnterprise.tblConfig_MakeBusyReasonCodeRow row) {
			// A null row throws NullReferenceException here, before the parse and its handlers are
			// reached.
			return BuildMakeBusy(row.Reporting,row.Name);
		}

		public static MakeBusy BuildMakeBusy(string code, string name) {
			MakeBusy retVal = null;
			try {
				// For example, "12" gives code 12, "300" overflows a byte and "abc" fails to
				// parse; the last two both give null.
				retVal = new MakeBusy(byte.Parse(code),name);
			} catch(ArgumentNullException) {
				//column was null
			} catch(ArgumentException) {
			} catch(FormatException) {
				//common
			} catch(OverflowException) {
			}
			return retVal;
		}

		public byte Code { get { return m_code; } }
		public string Name {get {return m_name;}}

		public int CompareTo (object obj) {
			MakeBusy mb = obj as MakeBusy;
			int retVal = 0;
			if(mb == null) {
				throw new ArgumentException("MakeBusy can only be compared to another make busy");
			}
			// For example, this.Code 3 against mb.Code 5 gives -1, so this one sorts first. Equal
			// codes give 0.
			if(mb.Code > this.Code) {
				retVal = -1;
			} else if(mb.Code < this.Code) {
				retVal = 1;
			}
			return retVal;
		}
	}
}
