/*
 * Maps one mail server record in tblSmtpServers to a CSLA business object that holds outgoing,
 * incoming and OAuth settings, and sends or tests mail through EmailCommand. The static
 * constructor has to run first. It sets the table name, forces the nested Properties registrations
 * and copies two column names onto the base entity, then registers string converters for the two
 * protocol enums, which the fields keep as text. LoadFields reads a query row into the properties
 * and decrypts the secrets; AdditionalParams writes them back as parameters and encrypts the same
 * three values. AddBusinessRules ties validation to the incoming protocol: the two OAuth protocols
 * switch off the plain logon and required-field checks and switch on the OAuth checks. After each
 * insert or update, the enterprise record may be linked to the saved server.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Validation;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;


namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// Marked serializable because instances travel inside EmailCommand through
	/// Csla.DataPortal.Execute, and CSLA serializes the objects it moves across the data portal.
	/// </summary>
	[Serializable()]
	public class SMTPServer : Entity<SMTPServer>
	{
		#region Constructors
		/// <summary>
		/// Runs once, before the first use of SMTPServer, so the table name, the column mapping and
		/// the converters are all in place before any load or save.
		/// </summary>
		static SMTPServer()
		{
			// SetTableName tells the generic base which table this entity maps to; it runs before
			// any instance of the type is built.
			Entity<SMTPServer>.SetTableName("tblSmtpServers");
			// Touching Properties here runs its static field initializers, so every PropertyInfo
			// is registered, and the base Name and ID column names are aligned, before first use.
			Properties.Initialize();
			// Each Register call pairs a formatter that turns the protocol enum into the text kept
			// in the database with a parser that turns that text back into the enum.
			Util.PropertyConverter lConverter = Util.PropertyConverter.GetInstance();
			lConverter.Register(Properties.IncommingServerProtocol,
				(IncommingMailServerProtocol aType) => { return TypeDescriptor.GetConverter(typeof(IncommingMailServerProtocol)).ConvertToString(aType); },
				(string aString) =>
				{
					// Enum.TryParse is case-sensitive on member names and also accepts a numeric
					// string; its result is what this parser returns.
					IncommingMailServerProtocol lRetVal = IncommingMailServerProtocol.IMAP;
					Enum.TryParse(aString, out lRetVal);
					return lRetVal;
				});
			// The same formatter and parser pair, for the outgoing protocol enum.
			lConverter.Register(Properties.OutgoingServerProtocol,
				(OutgoingMailServerProtocol aType) => { return TypeDescriptor.GetConverter(typeof(OutgoingMailServerProtocol)).ConvertToString(aType); },
				(string aString) =>
				{
					OutgoingMailServerProtocol lRetVal = OutgoingMailServerProtocol.SMTP;
					Enum.TryParse(aString, out lRetVal);
					return lRetVal;
				});
		}

		/// <summary>
		/// Use factory methods to create instances of this class.
		/// </summary>
		SMTPServer()
		{

		}
		/// <summary>
		/// Database constructor (DAL)
		/// </summary>
		internal SMTPServer(Guid id) : base(id) { }
		/// <summary>
		/// Database constructor (DAL)
		/// </summary>
		public SMTPServer(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
		{

		}
		#endregion

		/// <summary>
		/// Every read builds a new, unsaved instance through the private constructor, so callers
		/// never share one object; its fields start from the initializers below (port 25, timeouts
		/// 30, incoming port 143, folder Inbox).
		/// </summary>
		public static SMTPServer EmptySMTPServer { get { return new SMTPServer(); } }

        #region Business Properties and Methods

		#region Fields
		/// <summary>
		/// Backing field for Name, mapped to the MailServerName column; it is also overwritten
		/// whenever FromEmailAddress is set.
		/// </summary>
		string m_MailServerName = "";
		bool m_IsServerActive = true;
		string m_OutgoingServerName = "";
		/// <summary>
		/// The outgoing protocol is held as text; an empty string reads back as SMTP through the
		/// property getter.
		/// </summary>
		string m_OutgoingServerProtocol = "";
		/// <summary>
		/// Starts at 25 for a new object; LoadFields replaces it with the stored SmtpPort value.
		/// </summary>
		int m_SmtpPort = 25;
		int m_OutgoingConnectionTimeout = 30;
		string m_Usernmae = "";
		string m_Password = "";
		string m_FromEmailAddress = "";
		bool m_EnableSSL;
		string m_FromName = "";
		bool m_IsDefault;
		bool m_IsSMTPAutheticationRequired;
		string m_Domain = "";
		string mEmailAliases = String.Empty;

		string m_IncommingServerName = "";
		/// <summary>
		/// Incoming protocol text; an empty string reads back as IMAP.
		/// </summary>
		string m_IncommingProtocol = "";
		/// <summary>
		/// Starts at 143 for a new object; the stored value replaces it on load.
		/// </summary>
		int m_IncommingPort = 143;
		bool m_IncommingEnableTLS;
		int m_IncommingConnectionTimeout = 30;
		/// <summary>
		/// New objects default to the Inbox folder, which the incoming folder rule then treats as
		/// present.
		/// </summary>
		string m_IncommingFolder = "Inbox";
		string m_IncommingUsername = "";
		string m_IncommingPassword = "";
		string m_IncommingDomain = "";
		/// <summary>
		/// When true, CheckAllIncommingLogonFieldsSpecified passes without looking at the incoming
		/// username and password.
		/// </summary>
		bool m_IncommingUserInfoSameAsOutgoingUserInfo;

		/// <summary>
		/// Has no column of its own. It is set from IncommingServerName in that property's setter
		/// and again at the end of LoadFields, and it gates the incoming validation rules.
		/// </summary>
		bool m_IsIncommingServerConfigureable;

		/// <summary>
		/// Two stored flags, carried to and from their columns by LoadFields and AdditionalParams.
		/// </summary>
		bool m_EnableRebexTestIncomingConnectionLogs;
		bool m_EnableRebexTestOutgoingConnectionLogs;

		// OAuth fields
		string m_OAuthClientId = "";
		string m_OAuthTenantId = "";
		/// <summary>
		/// Held as plain text in memory; LoadFields decrypts it and AdditionalParams encrypts it,
		/// in the same way as the two passwords.
		/// </summary>
		string m_OAuthClientSecret = "";
		string m_OAuthServer = "";
		/// <summary>
		/// Checked as required and as an email address whenever an OAuth incoming protocol is
		/// chosen.
		/// </summary>
		string m_OAuthUsername = "";
		string m_OAuthServiceAccountKey = "";

		bool mAllowedToSaveEnterprise = true;
		#endregion
		#region Business Methods

		internal bool AllowSavingEnterprise
		{
			get { return mAllowedToSaveEnterprise; }
			set
			{
				mAllowedToSaveEnterprise = value;
			}
		}
		/// <summary>
		/// Gives the base entity the table name and the server Name as the values for its
		/// constraint handling; because Name follows FromEmailAddress, a loaded record supplies its
		/// from address here.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[] { TableName, Name };
		}

		/// <summary>
		/// Copies one query row into the properties through their setters, so each assignment also
		/// runs SetPropertyValue. The order matters: FromEmailAddress is set after Name, and its
		/// setter copies the address into Name, so a row whose MailServerName differs from its from
		/// address X ends with Name equal to X.
		/// </summary>
		protected override void LoadFields(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aQueryResult)
		{
			Name = aQueryResult.GetField<string>(Properties.Name);
			Port = aQueryResult.GetField<int>(Properties.Port);
			EnableSSL = aQueryResult.GetField<bool>(Properties.EnableSSL);
			Username = aQueryResult.GetField<string>(Properties.Username);
			// Stored passwords are encrypted text; GetDecryptedPassword turns them back into plain
			// text before the setter stores them.
			Password = Framework.Common.Utils.SMTPPassword.GetDecryptedPassword(aQueryResult.GetField<string>(Properties.Password));
			FromEmailAddress = aQueryResult.GetField<string>(Properties.FromEmailAddress);
			IsDefault = aQueryResult.GetField<bool>(Properties.IsDefault);
			IsSMTPAutheticationRequired = aQueryResult.GetField<bool>(Properties.IsSMTPAutheticationRequired);
			FromName = aQueryResult.GetField<string>(Properties.FromName);
			Domain = aQueryResult.GetField<string>(Properties.Domain);


			OutgoingServerName = aQueryResult.GetField<string>(Properties.OutgoingServerName);
			// The protocols are read as enum values here; the converters registered in the static
			// constructor are keyed to these two PropertyInfo entries.
			OutgoingServerProtocol = aQueryResult.GetField<OutgoingMailServerProtocol>(Properties.OutgoingServerProtocol);
			// Setting IncommingServerName also sets IsIncommingServerConfigureable as a side
			// effect of its setter.
			IncommingServerName = aQueryResult.GetField<string>(Properties.IncommingServerName);
			IncommingServerProtocol = aQueryResult.GetField<IncommingMailServerProtocol>(Properties.IncommingServerProtocol);
			// IsServerActive starts as true on new objects but takes the stored value on load.
			IsServerActive = aQueryResult.GetField<bool>(Properties.IsServerActive);

			OutgoingConnectionTimeout = aQueryResult.GetField<int>(Properties.OutgoingConnectionTimeout);
			IncommingPort = aQueryResult.GetField<int>(Properties.IncommingPort);
			IncommingEnableTLS = aQueryResult.GetField<bool>(Properties.IncommingEnableTLS);
			IncommingConnectionTimeout = aQueryResult.GetField<int>(Properties.IncommingConnectionTimeout);
			IncommingUsername = aQueryResult.GetField<string>(Properties.IncommingUsername);
			// The incoming password is decrypted the same way as the outgoing one.
			IncommingPassword = Framework.Common.Utils.SMTPPassword.GetDecryptedPassword(aQueryResult.GetField<string>(Properties.IncommingPassword));
			IncommingDomain = aQueryResult.GetField<string>(Properties.IncommingDomain);
			IncommingUserInfoSameAsOutgoingUserInfo = aQueryResult.GetField<bool>(Properties.IncommingUserInfoSameAsOutgoingUserInfo);
			IncommingFolder = aQueryResult.GetField<string>(Properties.IncommingFolder);
            // SiteRefId comes from the FKSite column through the overriding property.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);

			// Recomputed from the trimmed stored name after the setter has already set it from the
			// raw value, so the flag matches the name that is now held.
			IsIncommingServerConfigureable = !String.IsNullOrEmpty(IncommingServerName);
			// Aliases are taken as stored, since their setter does not trim.
			EmailAliases = aQueryResult.GetField<string>(Properties.EmailAliases);

			EnableRebexTestIncomingConnectionLogs = aQueryResult.GetField<bool>(Properties.EnableRebexTestIncomingConnectionLogs);
			EnableRebexTestOutgoingConnectionLogs = aQueryResult.GetField<bool>(Properties.EnableRebexTestOutgoingConnectionLogs);

			// Load OAuth fields
			OAuthClientId = aQueryResult.GetField<string>(Properties.OAuthClientId);
			OAuthTenantId = aQueryResult.GetField<string>(Properties.OAuthTenantId);
			// The OAuth client secret is decrypted like the passwords; the service account key
			// three lines down is read as stored.
			OAuthClientSecret = Framework.Common.Utils.SMTPPassword.GetDecryptedPassword(aQueryResult.GetField<string>(Properties.OAuthClientSecret));
			OAuthServer = aQueryResult.GetField<string>(Properties.OAuthServer);
			OAuthUsername = aQueryResult.GetField<string>(Properties.OAuthUsername);
			OAuthServiceAccountKey = aQueryResult.GetField<string>(Properties.OAuthServiceAccountKey);
		}

		/// <summary>
		/// Adds this class's columns to the parameter dictionary supplied by the base entity. It
		/// mirrors LoadFields, and the same three secret values are encrypted on the way out.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.Port, Port);
			AddParamTo(aParams, Properties.EnableSSL, EnableSSL);
			AddParamTo(aParams, Properties.Username, Username);
			// The plain-text Password is encrypted with GetEnryptedSMTPPassowrd before it becomes
			// a parameter, matching the decrypt step in LoadFields.
			AddParamTo(aParams, Properties.Password, Framework.Common.Utils.SMTPPassword.GetEnryptedSMTPPassowrd(Password));
			AddParamTo(aParams, Properties.FromEmailAddress, FromEmailAddress);
			AddParamTo(aParams, Properties.IsDefault, IsDefault);
			AddParamTo(aParams, Properties.IsSMTPAutheticationRequired, IsSMTPAutheticationRequired);
			AddParamTo(aParams, Properties.FromName, FromName);
			AddParamTo(aParams, Properties.Domain, Domain);

			AddParamTo(aParams, Properties.OutgoingServerName, OutgoingServerName);
			// Passed as the enum; the PropertyMetadata on the property declares its column type as
			// string.
			AddParamTo(aParams, Properties.OutgoingServerProtocol, OutgoingServerProtocol);
			AddParamTo(aParams, Properties.IncommingServerName, IncommingServerName);
			AddParamTo(aParams, Properties.IncommingServerProtocol, IncommingServerProtocol);
			AddParamTo(aParams, Properties.IsServerActive, IsServerActive);
			AddParamTo(aParams, Properties.OutgoingConnectionTimeout, OutgoingConnectionTimeout);
			AddParamTo(aParams, Properties.IncommingPort, IncommingPort);
			AddParamTo(aParams, Properties.IncommingEnableTLS, IncommingEnableTLS);
			AddParamTo(aParams, Properties.IncommingConnectionTimeout, IncommingConnectionTimeout);
			AddParamTo(aParams, Properties.IncommingUsername, IncommingUsername);
			// Encrypted in the same way as Password.
			AddParamTo(aParams, Properties.IncommingPassword, Framework.Common.Utils.SMTPPassword.GetEnryptedSMTPPassowrd(IncommingPassword));
			AddParamTo(aParams, Properties.IncommingDomain, IncommingDomain);
			AddParamTo(aParams, Properties.IncommingUserInfoSameAsOutgoingUserInfo, IncommingUserInfoSameAsOutgoingUserInfo);
			AddParamTo(aParams, Properties.IncommingFolder, IncommingFolder);
			AddParamTo(aParams, Properties.EmailAliases, EmailAliases);
            // SiteRefId is written to FKSite, as mapped by the overriding property's metadata.
            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);


			AddParamTo(aParams, Properties.EnableRebexTestIncomingConnectionLogs, EnableRebexTestIncomingConnectionLogs);
			AddParamTo(aParams, Properties.EnableRebexTestOutgoingConnectionLogs, EnableRebexTestOutgoingConnectionLogs);

			// Add OAuth parameters
			AddParamTo(aParams, Properties.OAuthClientId, OAuthClientId);
			AddParamTo(aParams, Properties.OAuthTenantId, OAuthTenantId);
			// Encrypted in the same way as the passwords, matching the decrypt in LoadFields.
			AddParamTo(aParams, Properties.OAuthClientSecret, Framework.Common.Utils.SMTPPassword.GetEnryptedSMTPPassowrd(OAuthClientSecret));
			AddParamTo(aParams, Properties.OAuthServer, OAuthServer);
			AddParamTo(aParams, Properties.OAuthUsername, OAuthUsername);
			AddParamTo(aParams, Properties.OAuthServiceAccountKey, OAuthServiceAccountKey);
		}

		/// <summary>
		/// Registers validation rules by property name; the last argument of each AddRule is the
		/// CSLA rule priority, and lower numbers run first. Many rules wrap a common check in a
		/// protocol test, so the incoming protocol picks the active set: a non-OAuth protocol
		/// enables the outgoing and incoming checks, while Microsoft_OAuth or Gmail_OAuth enables
		/// the OAuth checks instead.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// The server name, FromName and FromEmailAddress are required only while the incoming
			// protocol is not one of the two OAuth members; each RuleArgs carries the message
			// shown on failure.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OutgoingServerStringRequiredValidation, new RuleArgs(Properties.OutgoingServerName.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorSMTPMandatoryName)), 1);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OutgoingServerStringRequiredValidation, new RuleArgs(Properties.FromName.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorSMTPMandatoryFromName)), 2);
			// An empty from address here reports the invalid-address resource message, the same
			// text the format check on the next line uses.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OutgoingServerStringRequiredValidation, new RuleArgs(Properties.FromEmailAddress.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidEmailAddress)), 3);
			// This format check has no protocol test, so it runs under every protocol, the OAuth
			// ones included.
			ValidationRules.AddRule(Util.CommonRules.EmailAddressValidation, new RuleArgs(Properties.FromEmailAddress.Name, RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidEmailAddress }, 4);
			// Attached to IsSMTPAutheticationRequired but reads Username and Password, so the
			// dependent-property lines below make a change to either field re-run it.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(CheckAllLogonFieldsSpecified, new RuleArgs(Properties.IsSMTPAutheticationRequired.Name, RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorSMTPLogonInformation }, 5);
			ValidationRules.AddDependentProperty(Properties.Username.Name, Properties.IsSMTPAutheticationRequired.Name, true);
			ValidationRules.AddDependentProperty(Properties.Password.Name, Properties.IsSMTPAutheticationRequired.Name, true);
			// Links Password to Username as well, so editing one rechecks the rules on the other.
			ValidationRules.AddDependentProperty(Properties.Password.Name, Properties.Username.Name, true);

			// The incoming name and folder checks go through StringRequired, which also skips them
			// when no incoming server name is set.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(IncomingServerStringRequiredValidation, new RuleArgs(Properties.IncommingServerName.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorIncommingMandatoryName)), 12);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(IncomingServerStringRequiredValidation, new RuleArgs(Properties.IncommingFolder.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorIncommingMandatoryFolder)), 13);
			// The same logon check is attached to both the incoming username and the incoming
			// password with Warning severity, so a missing value is flagged but does not make the
			// object invalid.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(CheckAllIncommingLogonFieldsSpecified, new RuleArgs(Properties.IncommingUsername.Name, RuleSeverity.Warning, jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningIncommingMailServerLogonInformation), 14);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(CheckAllIncommingLogonFieldsSpecified, new RuleArgs(Properties.IncommingPassword.Name, RuleSeverity.Warning, jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningIncommingMailServerLogonInformation), 14);
			ValidationRules.AddDependentProperty(Properties.IncommingPassword.Name, Properties.IncommingUsername.Name, true);

			// Every incoming property depends on IsIncommingServerConfigureable, so when setting
			// IncommingServerName flips that flag, the rules on all of them are rechecked.
			ValidationRules.AddDependentProperty(Properties.IncommingServerProtocol, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingEnableTLS, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingServerName, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingPort, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingConnectionTimeout, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingFolder, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingUserInfoSameAsOutgoingUserInfo, Properties.IsIncommingServerConfigureable, true);

			ValidationRules.AddDependentProperty(Properties.IncommingUsername, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingPassword, Properties.IsIncommingServerConfigureable, true);
			ValidationRules.AddDependentProperty(Properties.IncommingDomain, Properties.IsIncommingServerConfigureable, true);

			// Ties the incoming username to the password and to the same-as-outgoing flag, so
			// toggling either re-runs the warning on the username.
			ValidationRules.AddDependentProperty(Properties.IncommingUsername, Properties.IncommingPassword, true);
			ValidationRules.AddDependentProperty(Properties.IncommingUsername, Properties.IncommingUserInfoSameAsOutgoingUserInfo, true);
			ValidationRules.AddDependentProperty(Properties.IncommingUsername, Properties.IncommingUserInfoSameAsOutgoingUserInfo, true);

			// Aliases are checked as a list of email addresses at priority 2, under every
			// protocol.
			ValidationRules.AddRule(Util.CommonRules.EmailAddressListValidation, new RuleArgs(Properties.EmailAliases.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidEmailAddress), 2);

			// OAuth validation rules
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.OAuthServer.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.MicrosoftOAuthServer)), 15);
			// Under an OAuth protocol, OAuthServer must also match the FQDN-or-empty pattern; this
			// rule and the required check above share the property.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerFqdnValidation, new RuleArgs(Properties.OAuthServer.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorFQDNIsRequired), 16);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.OAuthTenantId.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.MicrosoftOAuthTenantId)), 17);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.OAuthClientId.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.MicrosoftOAuthClientId)), 18);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.OAuthClientSecret.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.MicrosoftOAuthClientSecret)), 19);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.OAuthUsername.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Username)), 20);
			// Under either OAuth protocol, OAuthUsername must be a valid email address as well as
			// non-empty.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerEmailValidation, new RuleArgs(Properties.OAuthUsername.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidEmailAddress), 21);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.OAuthServiceAccountKey.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ServiceAccountKey)), 22);
		
			// Additional OAuth validation rules (using FromEmailAddress and FromName instead of Username and Password)
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.FromName.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorSMTPMandatoryFromName)), 23);
			// For OAuth protocols the from address gets a required check with its own message,
			// then a format check at a later priority.
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerStringRequiredValidation, new RuleArgs(Properties.FromEmailAddress.Name, RuleSeverity.Error, String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorSMTPMandatoryEmailAddress)), 24);
			ValidationRules.AddRule<SMTPServer, RuleArgs>(OAuthServerEmailValidation, new RuleArgs(Properties.FromEmailAddress.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidEmailAddress), 25);
		}

		/// <summary>
		/// Runs after the base insert or update, with the same connection. When an enterprise
		/// record exists and its associated server is Guid.Empty, this server's ID becomes the
		/// association, so a server saved while no link exists is the one linked. The enterprise is
		/// saved only if it validates; if it does not, no error is raised and the change is not
		/// persisted.
		/// </summary>
		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			// Base post-processing runs before the enterprise link is made.
			base.InsertUpdateQueryPostOp(aConnection);
			Enterprise lEnterprise = Enterprise.Get();
			if (lEnterprise != null)
			{
				if (lEnterprise.SMTPServerAssociated == Guid.Empty)
				{
					lEnterprise.SMTPServerAssociated = ID;
					// Validate is called explicitly so that IsValid reflects the new association
					// before the save decision.
					lEnterprise.Validate();
					if (lEnterprise.IsValid)
					{
						lEnterprise.Save();
					}
				}
			}
		}

		/// <summary>
		/// The aliases text is stored as given, without trimming; its format is left to the
		/// list-of-addresses rule.
		/// </summary>
		[PropertyMetadata("EmailAliases")]
		public string EmailAliases
		{
			get
			{
				return mEmailAliases;
			}

			set
			{
				SetPropertyValue(ref mEmailAliases, value, Properties.EmailAliases);
			}
		}

		/// <summary>
		/// Overrides the base Name and maps it to the MailServerName column; the setter turns null
		/// into an empty string and trims, so " a " is stored as "a".
		/// </summary>
		[PropertyMetadata("MailServerName")]
		public override string Name
		{
			get
			{
				return m_MailServerName;
			}
			set
			{
				SetPropertyValue(ref m_MailServerName, (value ?? String.Empty).Trim(), Properties.Name);
			}
		}

		[PropertyMetadata("SmtpServerName")]
		public string OutgoingServerName
		{ 
			get
			{ 
				return m_OutgoingServerName; 
			} 
			set 
			{
				SetPropertyValue(ref m_OutgoingServerName, (value ?? String.Empty).Trim(), Properties.OutgoingServerName);
			} 
		}

		/// <summary>
		/// FieldType string marks the column as text while the property exposes the enum.
		/// </summary>
		[PropertyMetadata("OutgoingServerProtocol", FieldType = typeof(string))]
		public OutgoingMailServerProtocol OutgoingServerProtocol
		{
			get
			{
				// Empty backing text, as on a new object, yields SMTP; otherwise the enum's
				// TypeDescriptor converter parses the stored name.
				if (!String.IsNullOrEmpty(m_OutgoingServerProtocol))
				{
					return (OutgoingMailServerProtocol)TypeDescriptor.GetConverter(typeof(OutgoingMailServerProtocol)).ConvertFrom(m_OutgoingServerProtocol);
				}
				return OutgoingMailServerProtocol.SMTP;
			}
			set
			{
				// The enum is stored in its converter string form, which the getter above parses
				// back.
				SetPropertyValue(ref m_OutgoingServerProtocol, TypeDescriptor.GetConverter(typeof(OutgoingMailServerProtocol)).ConvertToString(value), Properties.OutgoingServerProtocol);
			}
		}

		/// <summary>
		/// Exposed as Port but mapped to the SmtpPort column.
		/// </summary>
		[PropertyMetadata("SmtpPort")]
		public int Port
		{ 
			get 
			{ 
				return m_SmtpPort; 
			} 
			set 
			{
				SetPropertyValue(ref m_SmtpPort, value, Properties.Port);
			} 
		}
		 
		[PropertyMetadata("EnableSSL")]
		public bool EnableSSL
		{ 
			get 
			{ 
				return m_EnableSSL; 
			} 
			set 
			{
				SetPropertyValue(ref m_EnableSSL, value, Properties.EnableSSL);
			} 
		}
		[PropertyMetadata("OutgoingConnectionTimeout")]
		public int OutgoingConnectionTimeout
		{
			get
			{
				return m_OutgoingConnectionTimeout;
			}
			set
			{
				SetPropertyValue(ref m_OutgoingConnectionTimeout, value, Properties.OutgoingConnectionTimeout);
			}
		}

		/// <summary>
		/// The setter trims, while the password setters below do not, so leading or trailing spaces
		/// in a password are kept.
		/// </summary>
		[PropertyMetadata("Username")]
		public string Username
		{ 
			get 
			{
				return m_Usernmae; 
			} 
			set 
			{
				SetPropertyValue(ref m_Usernmae, (value ?? String.Empty).Trim(), Properties.Username);
			} 
		}
		  
		/// <summary>
		/// Holds plain text in memory; encryption happens only when AdditionalParams builds the
		/// parameters.
		/// </summary>
		[PropertyMetadata("Password")]
		public string Password
		{ 
			get 
			{
				return m_Password; 
			} 
			set 
			{
				SetPropertyValue(ref m_Password, value, Properties.Password);
			} 
		}

		/// <summary>
		/// Setting the from address also sets Name to the same value, so Name always follows it.
		/// </summary>
		[PropertyMetadata("FromEmailAddress")]
		public string FromEmailAddress
		{ 
			get 
			{
				return m_FromEmailAddress; 
			} 
			set 
			{
				SetPropertyValue(ref m_FromEmailAddress, (value ?? String.Empty).Trim(), Properties.FromEmailAddress);
				// Name receives value rather than the trimmed copy, but Name's setter null-guards
				// and trims it, which gives the same stored text.
				Name = value;
			} 
		}

		[PropertyMetadata("IsDefault")]
		public bool IsDefault
		{
			get
			{
				return m_IsDefault;
			}
			set
			{
				SetPropertyValue(ref m_IsDefault, value, Properties.IsDefault);
			}
		}

		[PropertyMetadata("IsSMTPAutheticationRequired")]
		public bool IsSMTPAutheticationRequired
		{
			get
			{
				return m_IsSMTPAutheticationRequired;
			}
			set
			{
				SetPropertyValue(ref m_IsSMTPAutheticationRequired, value, Properties.IsSMTPAutheticationRequired);
			}
		}		
		[PropertyMetadata("FromName")]
		public string FromName
		{
			get
			{
				return m_FromName;
			}
			set
			{
				SetPropertyValue(ref m_FromName, value, Properties.FromName);
			}
		}

		[PropertyMetadata("Domain")]
		public string Domain
		{
			get
			{
				return m_Domain;
			}
			set
			{
				SetPropertyValue(ref m_Domain, value, Properties.Domain);
			}
		}

		/// <summary>
		/// Setting the name also sets IsIncommingServerConfigureable: null or empty clears it and
		/// anything else sets it, which rechecks all incoming rules through the dependencies.
		/// </summary>
		[PropertyMetadata("IncommingServerName")]
		public string IncommingServerName
		{
			get
			{
				return m_IncommingServerName;
			}
			set
			{
				SetPropertyValue(ref m_IncommingServerName, (value ?? String.Empty).Trim(), Properties.IncommingServerName);
				IsIncommingServerConfigureable = !String.IsNullOrEmpty(value);
			}
		}

		/// <summary>
		/// Follows the outgoing protocol's pattern but defaults to IMAP when the text is empty; the
		/// validation methods test this value for Microsoft_OAuth and Gmail_OAuth.
		/// </summary>
		[PropertyMetadata("IncommingServerProtocol", FieldType = typeof(string))]
		public IncommingMailServerProtocol IncommingServerProtocol
		{
			get
			{
				if (!String.IsNullOrEmpty(m_IncommingProtocol))
				{
					return (IncommingMailServerProtocol)TypeDescriptor.GetConverter(typeof(IncommingMailServerProtocol)).ConvertFrom(m_IncommingProtocol);
				}
				return IncommingMailServerProtocol.IMAP;
			}
			set
			{
				SetPropertyValue(ref m_IncommingProtocol, TypeDescriptor.GetConverter(typeof(IncommingMailServerProtocol)).ConvertToString(value), Properties.IncommingServerProtocol);
			}
		}

		[PropertyMetadata("IsServerActive")]
		public bool IsServerActive
		{ 
			get 
			{ 
				return m_IsServerActive; 
			} 
			set 
			{
				SetPropertyValue(ref m_IsServerActive, value, Properties.IsServerActive);
			} 
		}

		[PropertyMetadata("IncommingPort")]
		public int IncommingPort
		{
			get
			{
				return m_IncommingPort;
			}
			set
			{
				SetPropertyValue(ref m_IncommingPort, value, Properties.IncommingPort);
			}
		}

		[PropertyMetadata("IncommingEnableTLS")]
		public bool IncommingEnableTLS
		{
			get
			{
				return m_IncommingEnableTLS;
			}
			set
			{
				SetPropertyValue(ref m_IncommingEnableTLS, value, Properties.IncommingEnableTLS);
			}
		}

		[PropertyMetadata("IncommingUsername")]
		public string IncommingUsername
		{
			get
			{
				return m_IncommingUsername;
			}
			set
			{
				SetPropertyValue(ref m_IncommingUsername, (value ?? String.Empty).Trim(), Properties.IncommingUsername);
			}
		}

		[PropertyMetadata("IncommingPassword")]
		public string IncommingPassword
		{
			get
			{
				return m_IncommingPassword;
			}
			set
			{
				SetPropertyValue(ref m_IncommingPassword, value, Properties.IncommingPassword);
			}
		}

		[PropertyMetadata("IncommingDomain")]
		public string IncommingDomain
		{
			get
			{
				return m_IncommingDomain;
			}
			set
			{
				SetPropertyValue(ref m_IncommingDomain, value, Properties.IncommingDomain);
			}
		}

		[PropertyMetadata("IncommingConnectionTimeout")]
		public int IncommingConnectionTimeout
		{
			get
			{
				return m_IncommingConnectionTimeout;
			}
			set
			{
				SetPropertyValue(ref m_IncommingConnectionTimeout, value, Properties.IncommingConnectionTimeout);
			}
		}

		[PropertyMetadata("IncommingUserInfoSameAsOutgoingUserInfo")]
		public bool IncommingUserInfoSameAsOutgoingUserInfo
		{
			get
			{
				return m_IncommingUserInfoSameAsOutgoingUserInfo;
			}
			set
			{
				SetPropertyValue(ref m_IncommingUserInfoSameAsOutgoingUserInfo, value, Properties.IncommingUserInfoSameAsOutgoingUserInfo);
			}
		}

		[PropertyMetadata("IncommingFolder")]
		public string IncommingFolder
		{
			get
			{
				return m_IncommingFolder;
			}
			set
			{
				SetPropertyValue(ref m_IncommingFolder, value, Properties.IncommingFolder);
			}
		}

		/// <summary>
		/// Empty metadata here and an empty FieldName in Properties keep this flag out of the
		/// column mapping; its value is derived from IncommingServerName.
		/// </summary>
		[PropertyMetadata("")]
		public bool IsIncommingServerConfigureable
		{
			get
			{
				return m_IsIncommingServerConfigureable;
			}
			set
			{
				SetPropertyValue(ref m_IsIncommingServerConfigureable, value, Properties.IsIncommingServerConfigureable);
			}
		}

        /// <summary>
        /// Overrides only to attach the FKSite column metadata; the value itself stays in the base
        /// class.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get
            {
                return base.SiteRefId;
            }

            set
            {
                base.SiteRefId = value;
            }
        }
		[PropertyMetadata("EnableRebexTestIncomingConnectionLogs")]
		public bool EnableRebexTestIncomingConnectionLogs
		{
			get
			{
				return m_EnableRebexTestIncomingConnectionLogs;
			}
			set
			{
				SetPropertyValue(ref m_EnableRebexTestIncomingConnectionLogs, value, Properties.EnableRebexTestIncomingConnectionLogs);
			}
		}
		[PropertyMetadata("EnableRebexTestOutgoingConnectionLogs")]
		public bool EnableRebexTestOutgoingConnectionLogs
		{
			get
			{
				return m_EnableRebexTestOutgoingConnectionLogs;
			}
			set
			{
				SetPropertyValue(ref m_EnableRebexTestOutgoingConnectionLogs, value, Properties.EnableRebexTestOutgoingConnectionLogs);
			}
		}

		#region OAuth Properties

		[PropertyMetadata("OAuthClientId")]
		public string OAuthClientId
		{
			get
			{
				return m_OAuthClientId;
			}
			set
			{
				SetPropertyValue(ref m_OAuthClientId, (value ?? String.Empty).Trim(), Properties.OAuthClientId);
			}
		}

		[PropertyMetadata("OAuthTenantId")]
		public string OAuthTenantId
		{
			get
			{
				return m_OAuthTenantId;
			}
			set
			{
				SetPropertyValue(ref m_OAuthTenantId, (value ?? String.Empty).Trim(), Properties.OAuthTenantId);
			}
		}

		/// <summary>
		/// Trimmed on set, and encrypted only when it is written to the parameters.
		/// </summary>
		[PropertyMetadata("OAuthClientSecret")]
		public string OAuthClientSecret
		{
			get
			{
				return m_OAuthClientSecret;
			}
			set
			{
				SetPropertyValue(ref m_OAuthClientSecret, (value ?? String.Empty).Trim(), Properties.OAuthClientSecret);
			}
		}

		/// <summary>
		/// A null value becomes an empty string, so the FQDN check always reads a string here.
		/// </summary>
		[PropertyMetadata("OAuthServer")]
		public string OAuthServer
		{
			get
			{
				return m_OAuthServer;
			}
			set
			{
				SetPropertyValue(ref m_OAuthServer, (value ?? String.Empty).Trim(), Properties.OAuthServer);
			}
		}

		[PropertyMetadata("OAuthUsername")]
		public string OAuthUsername
		{
			get
			{
				return m_OAuthUsername;
			}
			set
			{
				SetPropertyValue(ref m_OAuthUsername, (value ?? String.Empty).Trim(), Properties.OAuthUsername);
			}
		}

		[PropertyMetadata("OAuthServiceAccountKey")]
		public string OAuthServiceAccountKey
		{
			get
			{
				return m_OAuthServiceAccountKey;
			}
			set
			{
				SetPropertyValue(ref m_OAuthServiceAccountKey, (value ?? String.Empty).Trim(), Properties.OAuthServiceAccountKey);
			}
		}

		#endregion

		/// <summary>
		/// Rule for IsSMTPAutheticationRequired. It passes when the incoming protocol is an OAuth
		/// one or authentication is off; otherwise both Username and Password must be non-empty.
		/// Example: with authentication on, Username "u" and an empty Password, it returns false
		/// and reports the logon error.
		/// </summary>
		static bool CheckAllLogonFieldsSpecified(SMTPServer aEntity, RuleArgs aArgs)
		{
			// Skip validation if OAuth is selected for the incoming protocol
			if (aEntity.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth ||
				aEntity.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth ||
				!aEntity.IsSMTPAutheticationRequired)
			{
				return true;
			}
			return !String.IsNullOrEmpty(aEntity.Username) && !String.IsNullOrEmpty(aEntity.Password);
		}

		/// <summary>
		/// Warning rule for the incoming logon. The exits are tried in order: an OAuth protocol, no
		/// incoming server, or reuse of the outgoing credentials each passes it, and only after all
		/// three must both incoming fields be non-empty.
		/// </summary>
		static bool CheckAllIncommingLogonFieldsSpecified(SMTPServer aEntity, RuleArgs aArgs)
		{
			if (aEntity.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth ||
				aEntity.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth)
			{
				return true;
			}
			if (!CheckIncommingServerConfigureable(aEntity))
			{
				return true;
			}
			if (aEntity.IncommingUserInfoSameAsOutgoingUserInfo)
			{
				return true;
			}
			return !String.IsNullOrEmpty(aEntity.IncommingUsername) && !String.IsNullOrEmpty(aEntity.IncommingPassword);
		}

		/// <summary>
		/// The one place the rule methods read the configurable flag from.
		/// </summary>
		static bool CheckIncommingServerConfigureable(SMTPServer aEntity)
		{
			return aEntity.IsIncommingServerConfigureable;
		}

		/// <summary>
		/// Wraps the common required-string check so that incoming fields are required only while
		/// an incoming server name is set.
		/// </summary>
		static bool StringRequired(SMTPServer aEntity, RuleArgs aArgs)
		{
			if (!CheckIncommingServerConfigureable(aEntity))
			{
				return true;
			}
			return Util.CommonRules.StringRequired(aEntity, aArgs);
		}

		/// <summary>
		/// Casts the current identity to UserIdentity, which throws InvalidCastException for any
		/// other identity type, then loads the Employee by that EmployeeID and returns its address.
		/// </summary>
		public static string getCurrentUserEmailAddress()
		{
			Employee lEmployee = Entity<Employee>.GetByID(((UserIdentity)Authentication.Instance.CurrentIdentity).EmployeeID);
			return lEmployee.EmailAddress;
		}

		/// <summary>
		/// The subject and body resource strings are assigned to the matching fields. The final
		/// argument true marks the command as a test.
		/// </summary>
		public void TestOutgoingEmail(string toEmailAddress)
		{
			// Builds the test message from this server's sender settings; To takes the single
			// string passed in.
			Rebex.Mail.MailMessage lMsg = new Rebex.Mail.MailMessage
			{
				From = new Rebex.Mime.Headers.MailAddressCollection() { new Rebex.Mime.Headers.MailAddress(this.FromEmailAddress, this.FromName) },
				BodyHtml = jaltaRen.Configuration.BusinessObjects.Properties.Resources.SMTPTestEmailBody,
				Subject = jaltaRen.Configuration.BusinessObjects.Properties.Resources.SMTPTestEmailSubject,
				To = toEmailAddress
			};
			// The command receives this server object and the message, and runs through the data
			// portal before this method returns.
			Csla.DataPortal.Execute(new Commands.EmailCommand(this, lMsg, true));
		}


		public void TestIncomingConnection()
		{
			// Passes no message, only this server and the test flag.
			Csla.DataPortal.Execute(new Commands.EmailCommand(this, null, true));
		}

		public void SendMail(Rebex.Mail.MailMessage mailMessage)
		{
			// The same command with the test flag false, for a real message; whatever the command
			// records about the send is not returned here.
			Csla.DataPortal.Execute(new Commands.EmailCommand(this, mailMessage, false));
		}

		public bool SendReportMail(Rebex.Mail.MailMessage mailMessage)
		{
			// Keeps a reference to the command so that IsMsgSent can be read after Execute
			// returns.
			Commands.EmailCommand lCommand = new Commands.EmailCommand(this, mailMessage, false);
			Csla.DataPortal.Execute(lCommand);
			return lCommand.IsMsgSent;
		}
		/// <summary>
		/// Returns true without checking when the incoming protocol is an OAuth one, so the
		/// outgoing requirements give way to the OAuth rules; otherwise it defers to the common
		/// required-string check for the property named in args.
		/// </summary>
		private static bool OutgoingServerStringRequiredValidation(SMTPServer target, RuleArgs args)
		{
			// Skip validation if OAuth is selected for the incoming protocol
			if (target.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth ||
				target.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth)
			{
				return true;
			}
			return Util.CommonRules.StringRequired(target, args);
		}

		/// <summary>
		/// Applies the same OAuth skip, then calls StringRequired, which adds the skip for no
		/// incoming server.
		/// </summary>
		private static bool IncomingServerStringRequiredValidation(SMTPServer target, RuleArgs args)
		{
			// Skip validation if OAuth is selected for the incoming protocol
			if (target.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth ||
				target.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth)
			{
				return true;
			}
			return StringRequired(target, args);
		}

		/// <summary>
		/// Active only for the two OAuth protocols. Under Gmail_OAuth only FromName,
		/// FromEmailAddress, OAuthUsername and OAuthServiceAccountKey are checked; under
		/// Microsoft_OAuth every property bound to this rule except OAuthServiceAccountKey is
		/// checked. Example: an empty OAuthTenantId passes under Gmail_OAuth but fails under
		/// Microsoft_OAuth.
		/// </summary>
		private static bool OAuthServerStringRequiredValidation(SMTPServer target, RuleArgs args)
		{
			if (target.IncommingServerProtocol != IncommingMailServerProtocol.Microsoft_OAuth &&
				target.IncommingServerProtocol != IncommingMailServerProtocol.Gmail_OAuth)
			{
				return true;
			}

			// For Gmail, skip validation of server, tenant ID, client ID, and client secret as they are not used
			// Only validate the required OAuth fields for Gmail (Service Account Key and Delegation User stored in OAuthUsername)
			if (target.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth &&
				args.PropertyName != Properties.FromName.Name &&
				args.PropertyName != Properties.FromEmailAddress.Name &&
				args.PropertyName != Properties.OAuthUsername.Name &&
				args.PropertyName != Properties.OAuthServiceAccountKey.Name)
			{
				return true;
			}


			// For Microsoft OAuth, skip validation of Service Account Key as it is not used
			if (target.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth &&
				args.PropertyName == Properties.OAuthServiceAccountKey.Name)
			{
				return true;
			}
			return Util.CommonRules.StringRequired(target, args);
		}

		/// <summary>
		/// Format check for OAuthUsername and FromEmailAddress that applies only under an OAuth
		/// protocol; other protocols pass at once.
		/// </summary>
		private static bool OAuthServerEmailValidation(SMTPServer target, RuleArgs args)
		{
			if (target.IncommingServerProtocol != IncommingMailServerProtocol.Microsoft_OAuth &&
				target.IncommingServerProtocol != IncommingMailServerProtocol.Gmail_OAuth)
			{
				return true;
			}
			return Util.CommonRules.EmailAddressValidation(target, args);
		}

		/// <summary>
		/// Reads the property named in args by reflection and matches its text against the
		/// FQDNOrEmpty pattern; non-OAuth protocols pass without a match.
		/// </summary>
		private static bool OAuthServerFqdnValidation(SMTPServer target, RuleArgs args)
		{
			if (target.IncommingServerProtocol != IncommingMailServerProtocol.Microsoft_OAuth &&
				target.IncommingServerProtocol != IncommingMailServerProtocol.Gmail_OAuth)
			{
				return true;
			}
			string lPattern = Util.CommonRules.RegExRuleArgs.GetPattern(Util.CommonRules.RegExPatterns.FQDNOrEmpty);
			// ToString needs a non-null value; OAuthServer's field initializer and setter keep it
			// a string.
			Match lMatch = Regex.Match(jaltaRen.Framework.Common.Reflection.TypeUtil.GetPropertyValue(target.GetType(), target, args.PropertyName).ToString(), lPattern);

			return lMatch.Success;
		}


		#endregion

        #region Properties and Metadata
		/// <summary>
		/// Hides the base Entity Properties with this type's own PropertyInfo set. Its static field
		/// initializers register every property with CSLA the first time the class is touched,
		/// which the outer static constructor forces.
		/// </summary>
		public new static class Properties
		{
			#region Attributes
			/// <summary>
			/// Lazily created instance, used to ask CSLA's FieldManager for the registered
			/// properties.
			/// </summary>
			private static SMTPServer local;
			internal static void Initialize()
			{
				// Copies the column names MailServerName and Pkey onto the base entity's Name and
				// ID entries, so code working through Entity<SMTPServer>.Properties uses this
				// table's columns.
				Entity<SMTPServer>.Properties.Name.FieldName = SMTPServer.Properties.Name.FieldName;
				Entity<SMTPServer>.Properties.ID.FieldName = SMTPServer.Properties.ID.FieldName;
			}

			/// <summary>
			/// Creates the instance on first access inside a lock on sync; GetAll reaches it only
			/// while holding its own lock.
			/// </summary>
			private static SMTPServer Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new SMTPServer();
						}
					}
					return local;
				}
			}

			static object sync = new object();

			/// <summary>
			/// Each entry gives the property name, a display name, a default and the database
			/// column in FieldName. The column differs from the name for Name (MailServerName),
			/// OutgoingServerName (SmtpServerName), Port (SmtpPort), SiteRefId (FKSite) and ID
			/// (Pkey).
			/// </summary>
			public static PropertyInfo<string> EmailAliases = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("EmailAliases", "EmailAliases", string.Empty) { FieldName = "EmailAliases", FieldType = typeof(string) });
			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) { FieldName = "MailServerName", FieldType = typeof(string) });
			public static PropertyInfo<string> OutgoingServerName = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OutgoingServerName", "OutgoingServerName", string.Empty) { FieldName = "SmtpServerName", FieldType = typeof(string) });
			/// <summary>
			/// Both protocol entries carry FieldType string, which matches the text storage of
			/// their backing fields.
			/// </summary>
			public static PropertyInfo<OutgoingMailServerProtocol> OutgoingServerProtocol = RegisterProperty<OutgoingMailServerProtocol>(typeof(SMTPServer), new PropertyInfo<OutgoingMailServerProtocol>("OutgoingServerProtocol", "OutgoingServerProtocol", OutgoingMailServerProtocol.SMTP) { FieldName = "OutgoingServerProtocol", FieldType = typeof(string) });
			public static PropertyInfo<int> Port = RegisterProperty<int>(typeof(SMTPServer), new PropertyInfo<int>("Port", "Port", 0) { FieldName = "SmtpPort", FieldType = typeof(int) });
			public static PropertyInfo<bool> EnableSSL = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("EnableSSL", "EnableSSL", false) { FieldName = "EnableSSL", FieldType = typeof(bool) });
			public static PropertyInfo<int> OutgoingConnectionTimeout = RegisterProperty<int>(typeof(SMTPServer), new PropertyInfo<int>("OutgoingConnectionTimeout", "OutgoingConnectionTimeout", 0) { FieldName = "OutgoingConnectionTimeout", FieldType = typeof(int) });
			public static PropertyInfo<string> Username = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("Username", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Username, string.Empty) { FieldName = "Username", FieldType = typeof(string) });
			public static PropertyInfo<string> Password = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("Password", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Password, string.Empty) { FieldName = "Password", FieldType = typeof(string) });
			public static PropertyInfo<string> FromEmailAddress = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("FromEmailAddress", "FromEmailAddress", string.Empty) { FieldName = "FromEmailAddress", FieldType = typeof(string) });
			public static PropertyInfo<bool> IsDefault = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("IsDefault", "IsDefault", false) { FieldName = "IsDefault", FieldType = typeof(bool) });
			public static PropertyInfo<bool> IsSMTPAutheticationRequired = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("IsSMTPAutheticationRequired", "IsSMTPAutheticationRequired", false) { FieldName = "IsSMTPAutheticationRequired", FieldType = typeof(bool) });
			public static PropertyInfo<string> FromName = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("FromName", "FromName", string.Empty) { FieldName = "FromName", FieldType = typeof(string) });
			public static PropertyInfo<string> Domain = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("Domain", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Domain, string.Empty) { FieldName = "Domain", FieldType = typeof(string) });
			public static PropertyInfo<string> IncommingServerName = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("IncommingServerName", "IncommingServerName", string.Empty) { FieldName = "IncommingServerName", FieldType = typeof(string) });
			public static PropertyInfo<IncommingMailServerProtocol> IncommingServerProtocol = RegisterProperty<IncommingMailServerProtocol>(typeof(SMTPServer), new PropertyInfo<IncommingMailServerProtocol>("IncommingServerProtocol", "IncommingServerProtocol", IncommingMailServerProtocol.IMAP) { FieldName = "IncommingServerProtocol", FieldType = typeof(string) });
			public static PropertyInfo<bool> IsServerActive = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("IsServerActive", "IsServerActive", false) { FieldName = "IsServerActive", FieldType = typeof(bool) });
			public static PropertyInfo<int> IncommingPort = RegisterProperty<int>(typeof(SMTPServer), new PropertyInfo<int>("IncommingPort", "IncommingPort", 0) { FieldName = "IncommingPort", FieldType = typeof(int) });
			public static PropertyInfo<bool> IncommingEnableTLS = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("IncommingEnableTLS", "IncommingEnableTLS", false) { FieldName = "IncommingEnableTLS", FieldType = typeof(bool) });
			public static PropertyInfo<string> IncommingUsername = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("IncommingUsername", "IncommingUsername", string.Empty) { FieldName = "IncommingUsername", FieldType = typeof(string) });
			public static PropertyInfo<string> IncommingPassword = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("IncommingPassword", "IncommingPassword", string.Empty) { FieldName = "IncommingPassword", FieldType = typeof(string) });
			public static PropertyInfo<string> IncommingDomain = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("IncommingDomain", "IncommingDomain", string.Empty) { FieldName = "IncommingDomain", FieldType = typeof(string) });
			public static PropertyInfo<int> IncommingConnectionTimeout = RegisterProperty<int>(typeof(SMTPServer), new PropertyInfo<int>("IncommingConnectionTimeout", "IncommingConnectionTimeout", 0) { FieldName = "IncommingConnectionTimeout", FieldType = typeof(int) });
			public static PropertyInfo<bool> IncommingUserInfoSameAsOutgoingUserInfo = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("IncommingUserInfoSameAsOutgoingUserInfo", "IncommingUserInfoSameAsOutgoingUserInfo", false) { FieldName = "IncommingUserInfoSameAsOutgoingUserInfo", FieldType = typeof(bool) });
			public static PropertyInfo<string> IncommingFolder = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("IncommingFolder", "IncommingFolder", string.Empty) { FieldName = "IncommingFolder", FieldType = typeof(string) });
			/// <summary>
			/// The empty FieldName leaves this derived flag without a column.
			/// </summary>
			public static PropertyInfo<bool> IsIncommingServerConfigureable = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("IsIncommingServerConfigureable", "", false) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(SMTPServer), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, System.Guid.Empty) { FieldName = "FKSite", FieldType = typeof(System.Guid) });
			public static PropertyInfo<bool> EnableRebexTestIncomingConnectionLogs = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("EnableRebexTestIncomingConnectionLogs", "EnableRebexTestIncomingConnectionLogs", false) { FieldName = "EnableRebexTestIncomingConnectionLogs", FieldType = typeof(bool) });
			public static PropertyInfo<bool> EnableRebexTestOutgoingConnectionLogs = RegisterProperty<bool>(typeof(SMTPServer), new PropertyInfo<bool>("EnableRebexTestOutgoingConnectionLogs", "EnableRebexTestOutgoingConnectionLogs", false) { FieldName = "EnableRebexTestOutgoingConnectionLogs", FieldType = typeof(bool) });

			// OAuth properties
			public static PropertyInfo<string> OAuthClientId = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OAuthClientId", "OAuthClientId", string.Empty) { FieldName = "OAuthClientId", FieldType = typeof(string) });
			public static PropertyInfo<string> OAuthTenantId = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OAuthTenantId", "OAuthTenantId", string.Empty) { FieldName = "OAuthTenantId", FieldType = typeof(string) });
			public static PropertyInfo<string> OAuthClientSecret = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OAuthClientSecret", "OAuthClientSecret", string.Empty) { FieldName = "OAuthClientSecret", FieldType = typeof(string) });
			public static PropertyInfo<string> OAuthServer = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OAuthServer", "OAuthServer", string.Empty) { FieldName = "OAuthServer", FieldType = typeof(string) });
			public static PropertyInfo<string> OAuthUsername = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OAuthUsername", "OAuthUsername", string.Empty) { FieldName = "OAuthUsername", FieldType = typeof(string) });
			public static PropertyInfo<string> OAuthServiceAccountKey = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("OAuthServiceAccountKey", "OAuthServiceAccountKey", string.Empty) { FieldName = "OAuthServiceAccountKey", FieldType = typeof(string) });

			/// <summary>
			/// The key and audit fields map to Pkey, CreatedOn, ModifiedOn, CreatedBy and
			/// ModifiedBy.
			/// </summary>
			public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(SMTPServer), new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
			public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(SMTPServer), new PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, System.DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
			public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(SMTPServer), new PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, System.DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(SMTPServer), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

			/// <summary>
			/// Looks the name up through GetAll; an unknown name throws KeyNotFoundException from
			/// the dictionary indexer.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			static object lLookupSync = new object();
			static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			/// <summary>
			/// Builds the name-to-PropertyInfo map once, under lLookupSync, from the properties
			/// registered on the Local instance, and returns that same dictionary on later calls;
			/// if two entries share a Name, the one added last wins.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				return mPropInfoLookup;
			}

			#endregion
		}
        #endregion
        #endregion
    }
}
