/*
 * Sends an alarm email once per device and holds back repeat sends for that device until the alarm
 * is cleared. Perform turns its target into a device ID and records it in a per-instance list. It
 * then takes the first enterprise's SMTP server, picks a sender, and collects recipients from a
 * contact or employee, a contact group, and a free-text address list before sending. Unperform
 * drops the ID so the next Perform sends again. The mail settings are saved and restored through
 * the serialization constructor and GetObjectData using matching keys, while the sent-device list
 * always starts empty.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;

using Xceed.Grid;

using jaltaRen.Alarms.Common;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;

using Rebex.Mail;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class EmailAction : BaseAction
	{
		/// <summary>
		/// These keys are shared by GetObjectData and the serialization constructor, so renaming
		/// one breaks reading back saved actions.
		/// </summary>
		private const string EMAIL_DEVICEID = "emailActionDeviceID";
		private const string EMAIL_CONTACTGROUP = "emailActionContactGroup";
		private const string EMAIL_CONTACT = "emailActionContact";
		private const string EMAIL_EMAILADDRESS = "emailActionEmailAddress";
		private const string EMAIL_SUBJECT = "emailActionSubject";
		private const string EMAIL_BODY = "emailActionBody";

        private Guid m_deviceID;
		
		/// <summary>
		/// Device IDs already emailed and not yet unperformed; it is not serialized or cloned, so
		/// every new instance starts empty.
		/// </summary>
		private readonly List<object> m_alarmTriggered;
		
		private Guid m_contactGroup;
		private Guid m_contact;
		private string m_emailAddress;
		private string m_subject;
		private string m_body;

        public Guid DeviceID
        {
			get { return m_deviceID; }
			set { m_deviceID = value; }
        }
		public Guid ContactGroup 
		{
			get { return m_contactGroup; }
			set { m_contactGroup = value; }
		}
		public Guid Contact
		{
			get { return m_contact; }
			set { m_contact = value; }
		}
		public string EmailAddress
		{
			get { return m_emailAddress; }
			set { m_emailAddress = value; }
		}
		public string Subject
		{
			get { return m_subject; }
			set { m_subject = value; }
		}
		public string Body
		{
			get { return m_body; }
			set { m_body = value; }
		}

		public override bool AlwaysUnperform
		{
			get { return true; }
		}
		public EmailAction(Guid deviceID, Guid contactGroup, Guid contact, string emailAddress, string subject, string body)
        {
            m_deviceID = deviceID;
			m_contactGroup = contactGroup;
			m_contact = contact;
			m_emailAddress = emailAddress;
			m_subject = subject;
			m_body = body;
			
			m_alarmTriggered = new List<object>();
        }

		/// <summary>
		/// Reads back exactly the keys GetObjectData writes; the sent-device list is rebuilt empty,
		/// so a restored action can send again.
		/// </summary>
		public EmailAction(SerializationInfo serializationInfo, StreamingContext context)
		{
			m_deviceID = (Guid)serializationInfo.GetValue(EMAIL_DEVICEID, typeof(Guid));
			m_contactGroup = (Guid)serializationInfo.GetValue(EMAIL_CONTACTGROUP, typeof(Guid));
			m_contact = (Guid)serializationInfo.GetValue(EMAIL_CONTACT, typeof(Guid));
			m_emailAddress = serializationInfo.GetString(EMAIL_EMAILADDRESS);
			m_subject = serializationInfo.GetString(EMAIL_SUBJECT);
			m_body = serializationInfo.GetString(EMAIL_BODY);

			m_alarmTriggered = new List<object>();
		}

		/// <summary>
		/// Needs no setup, so the targets are ignored.
		/// </summary>
		public override void Initialize(Hashtable actionTargets)
		{
		}

		/// <summary>
		/// Uses the stored device ID as the target, which getDeviceIDFromActionTarget returns
		/// unchanged as a Guid.
		/// </summary>
		public override void Perform()
		{
			Perform(m_deviceID);
		}
		public override void Perform(object actionTarget)
		{
			object			deviceID = getDeviceIDFromActionTarget(actionTarget);

			// Guards against repeat mail: a second Perform for the same device ID sends nothing
			// until Unperform removes it, because boxed Guids compare by value.
			if (!m_alarmTriggered.Contains(deviceID))
			{
				// The ID is recorded before the enterprise and SMTP checks, so if either lookup
				// fails no mail goes out and the device stays marked until Unperform.
				m_alarmTriggered.Add(deviceID);

				var		identity			= WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
				var		enterprise			= EnterpriseCollection.GetAll().FirstOrDefault<jaltaRen.Configuration.BusinessObjects.Enterprise>(); // just need one Enterprise server.
				if (enterprise == null)
				{
					Logger.Log(Level.Error, string.Format("Cannot send email alarm. No Enterprise Server is found."));
					return;
				}
				// The SMTP server comes from the first enterprise found.
				var		smtpServer			= SMTPServer.GetByID(enterprise.SMTPServerAssociated);
				if (smtpServer == null)
				{
					Logger.Log(Level.Warn, string.Format("Cannot send email alarm. No SMTP server is associated with enterprise.."));
					return;
				}

				MailMessage					message = new MailMessage();
				message.Subject = m_subject;
				message.BodyText = m_body;


				// With either OAuth protocol the sender is always the server's configured From
				// address and name.
				if(smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.Gmail_OAuth || smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.Microsoft_OAuth)
				{
					message.From.Add(new Rebex.Mime.Headers.MailAddress(smtpServer.FromEmailAddress,smtpServer.FromName));
				}
				else
				{
					// For other protocols the configured From address is used only when SMTP
					// authentication is required; otherwise the mail is sent as the current user's
					// identity.
					message.From.Add(smtpServer.IsSMTPAutheticationRequired ? new Rebex.Mime.Headers.MailAddress(smtpServer.FromEmailAddress, smtpServer.FromName) : new Rebex.Mime.Headers.MailAddress(identity.Email, identity.Name));
				}

				
				ApplicationData		data = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();

				// The same m_contact GUID is looked up in both the contact table and the employee
				// table, and a match in each adds one recipient.
				if (m_contact != Guid.Empty)
				{
					ApplicationData.tblConfig_ContactRow	contactRow = data.tblConfig_Contact.FindByPkey(m_contact);
					if (contactRow != null)
					{
						message.To.Add(new Rebex.Mime.Headers.MailAddress(contactRow.EmailAddress));
					}
				}
				if (m_contact != Guid.Empty)
				{
					ApplicationData.tblConfig_EmployeeRow	employee = data.tblConfig_Employee.FindByPkey(m_contact);
					if (employee != null)
					{
						message.To.Add(new Rebex.Mime.Headers.MailAddress(employee.EmailAddress));
					}
				}
				if (m_contactGroup != Guid.Empty)
				{
					ApplicationData.tblConfig_ContactGroupRow		groupRow = data.tblConfig_ContactGroup.FindByPkey(m_contactGroup);
					if (groupRow != null)
					{
						// A group member may reference a contact, an employee, or both, and each
						// non-null one adds its address.
						ApplicationData.tblConfig_ContactGroupMembersRow[]		memberRows = groupRow.GettblConfig_ContactGroupMembersRows();
						foreach (ApplicationData.tblConfig_ContactGroupMembersRow row in memberRows)
						{
							if (row.tblConfig_ContactRow != null)
							{
								message.To.Add(new Rebex.Mime.Headers.MailAddress(row.tblConfig_ContactRow.EmailAddress));
							}
							if (row.tblConfig_EmployeeRow != null)
							{
								message.To.Add(new Rebex.Mime.Headers.MailAddress(row.tblConfig_EmployeeRow.EmailAddress));
							}
						}
					}
				}
				if (!string.IsNullOrEmpty(m_emailAddress))
				{
					string[]		emails = m_emailAddress.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
					foreach (String email in emails)
					{
						message.To.Add(new Rebex.Mime.Headers.MailAddress(email));
					}
				}

				// Logging happens before the send, so the parameters are recorded even if SendMail
				// throws.
				LogSmtpParameters(smtpServer, message);
				smtpServer.SendMail(message);
			}
		}

		/// <summary>
		/// Writes label/value pairs at Verbose level for the OAuth protocols or for SMTP/None; any
		/// other protocol value logs nothing.
		/// </summary>
		private static void LogSmtpParameters(SMTPServer smtpServer, MailMessage message)
		{
			if (smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.Gmail_OAuth || smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.Microsoft_OAuth)
			{
				Logger.Log(Level.Verbose, "Sending the email with the following prameters - {0}:{1}, {2}:{3}, {4}:{5}, {6}:{7}, {8}:{9}", "OAuth Server", smtpServer.OAuthServer, "Username", smtpServer.OAuthUsername, "FromName", smtpServer.FromName, "FromEmailAddress", message.From, "ToAddress", message.To);
			}
            else if (smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.SMTP || smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.None)
            {
                Logger.Log(Level.Verbose, "Sending the email with the following prameters - {0}:{1}, {2}:{3}, {4}:{5}, {6}:{7}, {8}:{9}, {10}:{11}, {12}:{13}", "SMTPServerName", smtpServer.OutgoingServerName, "SMTPPort", smtpServer.Port, "EnableTLS", smtpServer.EnableSSL, "Username", smtpServer.Username, "FromName", smtpServer.FromName, "FromEmailAddress", message.From, "ToAddress", message.To);
            }
        }

        public override void Unperform()
		{
			Unperform(m_deviceID);
		}
		/// <summary>
		/// Clearing the device lets the next Perform for it send again; a target that resolves to
		/// null changes nothing.
		/// </summary>
		public override void Unperform(object actionTarget)
		{
			object			deviceID = getDeviceIDFromActionTarget(actionTarget);
			if (deviceID != null)
			{
				m_alarmTriggered.Remove(deviceID);
			}
        }

		/// <summary>
		/// Only the mail settings are written, not the sent-device list.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(EMAIL_DEVICEID, m_deviceID);
			info.AddValue(EMAIL_CONTACTGROUP, m_contactGroup);
			info.AddValue(EMAIL_CONTACT, m_contact);
			info.AddValue(EMAIL_EMAILADDRESS, m_emailAddress);
			info.AddValue(EMAIL_SUBJECT, m_subject);
			info.AddValue(EMAIL_BODY, m_body);
		}

		/// <summary>
		/// The clone copies the settings only, so its sent-device list starts empty.
		/// </summary>
		public override object Clone()
		{
			return new EmailAction(m_deviceID, m_contactGroup, m_contact, m_emailAddress, m_subject, m_body);
		}

		/// <summary>
		/// Turns an action target into a device ID. It accepts a grid cell whose value is a
		/// DataRow, a grid row bound to a DataTable, DataSet or DataView, a DataRow, or a Guid.
		/// Other types, and a cell with no value, give null.
		/// </summary>
		private static object getDeviceIDFromActionTarget(object actionTarget)
		{
			object			deviceID = null;

			if (actionTarget is Cell)
			{
				Cell		actionCell = actionTarget as Cell;
				if (actionCell.Value != null)
				{
					System.Data.DataRow		deviceRow = (System.Data.DataRow)actionCell.Value;
					// Only the first primary key column is read, so the device table's key is
					// expected to be a single column.
					deviceID = deviceRow[deviceRow.Table.PrimaryKey[0]];
				}
			}
			else if (actionTarget is Xceed.Grid.DataRow)
			{
				Xceed.Grid.DataRow		gridRow = actionTarget as Xceed.Grid.DataRow;
				if (gridRow.ParentGrid.DataSource is DataTable)
				{
					DataTable		table = gridRow.ParentGrid.DataSource as DataTable;
					deviceID = gridRow.Cells[table.PrimaryKey[0].ColumnName].Value;
				}
				else if (gridRow.ParentGrid.DataSource is DataSet)
				{
					DataSet		dataSet = gridRow.ParentGrid.DataSource as DataSet;
					// For a DataSet source, the grid's DataMember names the table whose key column
					// is read from the row's cells.
					deviceID = gridRow.Cells[dataSet.Tables[gridRow.ParentGrid.DataMember].PrimaryKey[0].ColumnName].Value;
				}
				else if (gridRow.ParentGrid.DataSource is DataView)
				{
					DataView		view = gridRow.ParentGrid.DataSource as DataView;
					deviceID = gridRow.Cells[view.Table.PrimaryKey[0].ColumnName].Value;
				}
			}
			else if (actionTarget is System.Data.DataRow)
			{
				System.Data.DataRow		deviceRow = actionTarget as System.Data.DataRow;
				deviceID = deviceRow[deviceRow.Table.PrimaryKey[0]];
			}
			else if (actionTarget is Guid)
			{
				deviceID = actionTarget;
			}

			return (deviceID);
		}
	}
}
