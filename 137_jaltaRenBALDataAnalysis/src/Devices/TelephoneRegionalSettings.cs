/*
 * Holds the dialing rules for one telephone region as plain settable properties: dial-out and
 * dial-in digits, the local area code, prefixes and a postfix, and bounds on local number length.
 * It does no processing itself; callers read and write the values directly.
 */
#region Using

using System.Collections.Generic;

#endregion Using

namespace jaltaRen.BAL.DataAnalysis.Devices
{
	public class TelephoneRegionalSettings
	{
		#region Privates

        private string m_InternationalDialOutDigits;
		private string m_NationalDialOutDigits;
		private string m_LongDistanceDialInDigits;
		/// <summary>
		/// Both length bounds start at short.MaxValue, so until they are set a caller reading them
		/// gets 32767 rather than a configured limit.
		/// </summary>
		private short m_LocalNumberMaxLength = short.MaxValue;
		private short m_LocalNumberMinLength = short.MaxValue;
		private string m_LocalAreaCode;
		private string m_DialOutPrefix;
		private string m_DialOutPostfix;
		private string m_OutboundDialingPrefix;
		/// <summary>
		/// A fixed list of dialed prefixes filled in when the object is created; every instance
		/// starts with the same entries, and nothing in this class adds to or removes from it.
		/// </summary>
		private List<string> m_PrefixExceptionList = new List<string>() { "01204", "01208", "01254", "01276", "01297", "01298", "01363", "01364", "01384"
			,"01386","01404","01420","01460","01461","01480","01488","01524","01527","01562","01566","01606"
			,"01629","01635","01647","01659","01695","01726","01744","01750","01768","01827","01837","01884"
			,"01900","01905","01935","01946","01949","01963","01995","0500","0800"};
		#endregion Privates
		public string InternationalDialOutDigits
		{
            get { return m_InternationalDialOutDigits; }
            set { m_InternationalDialOutDigits = value; }
		}

		public string NationalDialOutDigits
		{
			get { return m_NationalDialOutDigits; }
			set { m_NationalDialOutDigits = value; }
		}

		public string LongDistanceDialInDigits
		{
			get { return m_LongDistanceDialInDigits; }
			set { m_LongDistanceDialInDigits = value; }
		}

		public short LocalNumberMaxLength
		{
			get { return m_LocalNumberMaxLength; }
			set { m_LocalNumberMaxLength = value; }
		}

		public short LocalNumberMinLength
		{
			get { return m_LocalNumberMinLength; }
			set { m_LocalNumberMinLength = value; }
		}

		public string LocalAreaCode
		{
			get { return m_LocalAreaCode; }
			set { m_LocalAreaCode = value; }
		}

		public string DialOutPrefix
		{
			get { return m_DialOutPrefix; }
			set { m_DialOutPrefix = value; }
		}

		public string DialOutPostfix
		{
			get { return m_DialOutPostfix; }
			set { m_DialOutPostfix = value; }
		}

		public string OutboundDialingPrefix
		{
			get { return m_OutboundDialingPrefix; }
			set { m_OutboundDialingPrefix = value; }
		}

		/// <summary>
		/// The property has no setter, but it returns the list instance itself, so a caller that
		/// adds or removes entries changes what every later reader of this object sees.
		/// </summary>
		public List<string> PrefixExceptionList
		{
			get { return m_PrefixExceptionList; }
		}
	}
}
