/*
 * Represents an account code as an AccountCode device and fills in, from the global site dataset,
 * which employee or subscriber it is assigned to. The constructors store the classification flag
 * and the optional site key. Load then clears the employee ID, finds the account code row by PKey,
 * and records the reporting ID of a linked employee and of a single linked subscriber. Load also
 * overwrites the classification flag with the value stored on the row. An account code with
 * several subscribers gets no subscriber. One with both an employee and a subscriber has both
 * flags cleared, and each case is logged as a warning.
 */
#region Using

using System;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

#endregion Using

namespace jaltaRen.BAL.DataAnalysis.Devices
{
	public class AccCode : Device
	{
		#region Privates
		private string m_EmployeeID;
		private string m_SubscriberID;
		private bool m_IsSubscriber;
		private bool m_IsEmployee;
		private const string defaultNonComplianceCodeID = "-1";
		protected bool m_isClassificationCode;

		#endregion Privates

		#region Properties

		public string EmployeeID
		{
			get
			{
				return m_EmployeeID;
			}
		}
		
		public string SubscriberID
		{
			get
			{
				return m_SubscriberID;
			}
		}

		public bool IsEmployee
		{
			get
			{
				return m_IsEmployee;
			}
			set
			{
				m_IsEmployee = value;
			}
		}

		public bool IsSubscriber
		{
			get
			{
				return m_IsSubscriber;
			}
			set
			{
				m_IsSubscriber = value;
			}
		}

		public Guid? Site
		{
			get;
			protected set;
		}

		#endregion Properties

		#region Constructors
		/// <summary>
		/// Delegates with isClassificationCode false; Load replaces the flag with the stored value
		/// once the row is found.
		/// </summary>
		public AccCode(Guid pKey, string iD, string name, StatisticMgr deviceMgr, Guid? sitepkey)
			: this(pKey, iD, name, deviceMgr, false, sitepkey)
		{
		}

		public AccCode(Guid pKey, string iD, string name, StatisticMgr deviceMgr, bool isClassificationCode, Guid? sitepkey)
			: base(DeviceTypes.AccountCode, pKey, null, iD, name, deviceMgr)
		{
			m_IsSubscriber = false;
			m_IsEmployee = false;
			m_isClassificationCode = isClassificationCode;
			Site = sitepkey;
		}
		#endregion Constructors


		/// <summary>
		/// Returns true only when the account code row was found and fully processed. It returns
		/// false for a device created from a stream, for a missing row, or after any exception,
		/// which is logged with its message and stack trace.
		/// </summary>
		public override bool Load()
		{
			bool result = false;
			try
			{
				m_EmployeeID = null;

				// No updates are required when the device has been created from a stream.
				if (IsCreatedFromStream)
				{
					return false;
				}

				DSYourSite.tblConfig_AccountCodeRow accCodeRow = null;
				accCodeRow = Global.YoursiteDS.tblConfig_AccountCode.FindByPkey(PKey);
				if (accCodeRow == null)
				{
					return false;
				}
				if (!accCodeRow.IsFKEmployeeNull())
				{
					DSYourSite.tblConfig_EmployeeRow empRow = null;
					empRow = Global.YoursiteDS.tblConfig_Employee.FindByPkey(accCodeRow.FKEmployee);
					if (empRow != null)
					{
						m_EmployeeID = empRow.Reporting;
						m_IsEmployee = true;
					}

				}

				m_isClassificationCode = accCodeRow.IsClassificationCodeEnabled;

				// Builds a DataTable.Select filter that matches membership rows whose
				// FKAccountCode equals this row's key, with the key quoted as a string.
				string filterExpression = string.Format("FKAccountCode = '{0}'", accCodeRow.Pkey);

				var accountCodeSubscribers = Global.YoursiteDS.tblConfig_CA_SubscriberAccountCodeMembers.Select(filterExpression);
				if (accountCodeSubscribers != null)
				{
					// Covers zero or one membership row; with zero rows the loop does nothing and
					// the subscriber fields are left untouched.
					if (accountCodeSubscribers.Length <= 1)
					{
						foreach (var item in accountCodeSubscribers)
						{
							DSYourSite.tblConfig_CA_SubscriberAccountCodeMembersRow row = (DSYourSite.tblConfig_CA_SubscriberAccountCodeMembersRow)item;
							// A membership row whose related subscriber row cannot be resolved is
							// skipped, so no subscriber is recorded from it.
							if (row != null && row.tblConfig_CA_SubscriberRow != null)
							{
								m_SubscriberID = row.tblConfig_CA_SubscriberRow.Reporting;
								m_IsSubscriber = true;
							}

						}
					}
					else if (accountCodeSubscribers.Length > 1)
					{
						Logger.Log(Level.Warning,
							"Account code {0} has more than one subscriber assigned to it, Account code won't be costed",
							ID);
					}

				}
				// For example, an account code with a linked employee row and exactly one
				// subscriber ends with both flags false, though EmployeeID and SubscriberID keep
				// the values just read.
				if (m_IsSubscriber && m_IsEmployee)
				{
					m_IsSubscriber = false;
					m_IsEmployee = false;
					Logger.Log(Level.Warning,
						"Account code {0} has both a subscriber and an employee assigned to it, Account code won't be costed",
						ID);
				}

				result = true;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
			}
			return result;
		}

		public static string DefaultNonComplianceCodeID
		{
			get { return defaultNonComplianceCodeID; }
		}
		
		public bool IsClassificationCode
		{
			get { return m_isClassificationCode; }
		}
		
		/// <summary>
		/// True when this code's ID equals the fixed default non-compliance ID "-1".
		/// </summary>
		public bool IsDefaultNonCompliance
		{
			get { return ID == DefaultNonComplianceCodeID; }
		}
	}
}
