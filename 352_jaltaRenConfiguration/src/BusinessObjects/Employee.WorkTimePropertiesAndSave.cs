/*
 * Holds the Employee's work-time limits, pay, login, contact and license settings, and drives how
 * an employee is saved and deleted. Almost every setter goes through SetPropertyValue with a
 * Properties entry, so each change is tracked, and some calls name a second, dependent property.
 * Before a save, OnBeforeSave copies the assigned extensions, account codes and agents into
 * temporary collections, records the dirty ones in each paging helper's MembersDirtied, calls
 * EraseAll on each Assigned list, and hashes a password that has changed. AfterSave runs after
 * both success and failure and puts those entities back, so it needs the temporary collections
 * that OnBeforeSave created. On delete, DeleteCommandPreOp removes any Cloudlink user and collects
 * MCC and SIP agents, and DeleteCommandPostOp deletes that collection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using Csla;
using Csla.Properties;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.Configuration.BusinessObjects
{
    public partial class Employee : Entity<Employee> {
		
		/// <summary>
        /// Gets or sets the MinimumTimeBetweenShifts value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MinimumTimeBetweenShifts",
        	FieldType = typeof(long))]
		public TimeSpan MinimumTimeBetweenShifts {
			get {
                return (mMinimumTimeBetweenShifts);
			}
			set {
				// The value is held in memory as a TimeSpan. The other time-limit properties below
				// follow the same pattern, each passing its own Properties entry.
				SetPropertyValue(ref this.mMinimumTimeBetweenShifts, value, Properties.MinimumTimeBetweenShifts);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MinimumDailyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MinimumDailyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MinimumDailyWorkTime {
			get {
                return (mMinimumDailyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMinimumDailyWorkTime, value, Properties.MinimumDailyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MaximumDailyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MaximumDailyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MaximumDailyWorkTime {
			get {
                return (mMaximumDailyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMaximumDailyWorkTime, value, Properties.MaximumDailyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MinimumWeeklyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MinimumWeeklyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MinimumWeeklyWorkTime {
			get {
                return (mMinimumWeeklyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMinimumWeeklyWorkTime, value, Properties.MinimumWeeklyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MaximumWeeklyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MaximumWeeklyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MaximumWeeklyWorkTime {
			get {
                return (mMaximumWeeklyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMaximumWeeklyWorkTime, value, Properties.MaximumWeeklyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MinimumMonthlyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MinimumMontlyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MinimumMonthlyWorkTime {
			// The metadata column name here is spelled MinimumMontlyWorkTime, not the property
			// name, so any lookup by metadata name must use that spelling.
			get {
                return (mMinimumMonthlyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMinimumMonthlyWorkTime, value, Properties.MinimumMonthlyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MaximumMonthlyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MaximumMontlyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MaximumMonthlyWorkTime {
			// As with the minimum, the metadata name is MaximumMontlyWorkTime, so lookups by
			// metadata name must match that spelling.
			get {
                return (mMaximumMonthlyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMaximumMonthlyWorkTime, value, Properties.MaximumMonthlyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MinimumYearlyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MinimumYearlyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MinimumYearlyWorkTime {
			get {
                return (mMinimumYearlyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMinimumYearlyWorkTime, value, Properties.MinimumYearlyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MaximumYearlyWorkTime value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MaximumYearlyWorkTime",
        	FieldType = typeof(long))]
		public TimeSpan MaximumYearlyWorkTime {
			get {
                return (mMaximumYearlyWorkTime);
			}
			set {
				SetPropertyValue(ref this.mMaximumYearlyWorkTime, value, Properties.MaximumYearlyWorkTime);				
			}
		}
		
		/// <summary>
        /// Gets or sets the IsFullTime value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "IsFullTime")]
		public bool IsFullTime {
			get {
                return (mIsFullTime);
			}
			set {
				// Properties.IsPartTime is passed as well because IsPartTime has no field of its
				// own and is computed from mIsFullTime, so its change is reported along with this
				// one.
				SetPropertyValue(ref mIsFullTime, value, Properties.IsFullTime, Properties.IsPartTime);
			}
		}
		
        /// <summary>
        /// Gets or sets the IsPartTime value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "")]
		public bool IsPartTime {
            get {
            	// This is always the inverse of IsFullTime, so setting IsPartTime to false makes
            	// the employee full time.
            	return !IsFullTime;
            }
            set {
            	IsFullTime = !value;
            }
        }		
		
		/// <summary>
        /// Gets or sets the PayType value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "PayType")]
		public byte PayType {
			get {
                return (mPayType);
			}
			set {
				SetPropertyValue(ref this.mPayType, value, Properties.PayType);				
			}
		}
		
        /// <summary>
        /// Gets or sets the IsHourly value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "")]
		public bool IsHourlySalary {
            get {
            	// True only when PayType is exactly 0, so any PayType other than 0 or 1 leaves
            	// both IsHourlySalary and IsYearlySalary false.
            	return (PayType == 0);
            }
            
            set {
	            // Only a true value does anything. Setting false does not switch PayType to
	            // yearly, so PayType 0 stays 0.
	            if (value) {
	            	//*PAYTYPE: 0=HOURLY, 1=YEARLY
	            	PayType = 0;
	            }
            }
        }
		
		/// <summary>
        /// Gets or sets the IsYearly value.
        /// </summary>
        public bool IsYearlySalary {
            get {
            	// This reads mPayType directly rather than the PayType property. As with the
            	// hourly flag, assigning false leaves PayType as it was.
            	return (mPayType == 1);
            }
            
            set {
	            if (value) {
	            	//*PAYTYPE: 0=HOURLY, 1=YEARLY
	            	PayType = 1;
	            }
            }
        }		
		
		/// <summary>
        /// Gets or sets the PayPeriod value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "PayPeriod")]
		public byte PayPeriod {
			get {
                return (mPayPeriod);
			}
			set {
				SetPropertyValue(ref this.mPayPeriod, value, Properties.PayPeriod);				
			}
		}
		
		/// <summary>
        /// Gets or sets the HourlySalary value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "HourlySalary")]
		public double HourlySalary {
			get {
                return (mHourlySalary);
			}
			set {
				// YearlySalary has no field and is computed from mHourlySalary, so its change is
				// raised by hand after every hourly update.
				SetPropertyValue(ref this.mHourlySalary, value, Properties.HourlySalary);
				
				//Fire new value for YearlySalary...
				PropertyHasChanged("YearlySalary");
			}
		}
		
		public double YearlySalary {
			get {
				// The yearly figure is hourly pay × weekly hours × 52. For example, 20.0 at 40
				// hours gives 20 × 40 × 52 = 41,600. Zero or negative weekly hours yield 0
				// instead.
				if (TypicalWeeklyHours > TimeSpan.Zero)
				{
					double _typicalHoursPerYear = TypicalWeeklyHours.TotalHours * 52;
					
					return (mHourlySalary * _typicalHoursPerYear);
				}
				
				return (0);
			}
		}
		
		/// <summary>
        /// Gets or sets the TypicalWeeklyHours value, which is stored
        /// as a long value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "TypicalWeeklyHours",
        	FieldType = typeof(long))]
		public TimeSpan TypicalWeeklyHours {
			get {
                return (mTypicalWeeklyHours);
			}
			// The field is assigned directly instead of through SetPropertyValue, and
			// PropertyHasChanged("TypicalWeeklyHours") is raised in every branch, including when
			// the value is unchanged or not positive.
			set {
				// On yearly pay with positive old hours, the yearly total is kept and the hourly
				// rate is rederived. The total is computed from the old hours before the field is
				// overwritten, and the division uses the new hours. Example: 20.0/h at 40h =
				// 41,600; setting 32h gives 41,600 / 32 / 52 = 25.0/h. Setting HourlySalary in
				// turn raises YearlySalary. Hourly pay, unchanged values, and zero or negative
				// values skip the recalculation.
				if (mTypicalWeeklyHours != value && value > TimeSpan.Zero)
				{
					//Is this Salaried?
					if (IsYearlySalary && mTypicalWeeklyHours > TimeSpan.Zero)
					{
						//get current yearly salary...
						
						double _currentYearlySalary = HourlySalary * mTypicalWeeklyHours.TotalHours * 52;
						
						//set weekly hours
						mTypicalWeeklyHours = value;
						
						//divide yearlySalary by TypicalWeeklyHours...
						HourlySalary = (_currentYearlySalary / mTypicalWeeklyHours.TotalHours / 52);

                        //fire HasChanged...
                        PropertyHasChanged("TypicalWeeklyHours");
						
					}
					else
					{
						//set timespan
						mTypicalWeeklyHours = value;

                        //fire HasChanged...
                        PropertyHasChanged("TypicalWeeklyHours");
					}
				}
				else
				{
					//set timespan
					mTypicalWeeklyHours = value;

                    //fire HasChanged...
                    PropertyHasChanged("TypicalWeeklyHours");
				}
			}
		}
		
		/// <summary>
        /// Gets the HasAvailability value.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata( 
			ClassPropertyName = "")]
		public bool HasAvailability {
			get {
                // True when AssignedAvailability holds at least one entry, so it depends on that
                // collection already being available.
                return (AssignedAvailability.Count > 0);
			}
		}

		/// <summary>
        /// Gets or sets the RealtimeSiteId value.
        /// </summary>
        [Browsable(true)]
        [PropertyMetadata(ClassPropertyName = "FKRealtimeSite")]
		public override Guid SiteRefId {
			get {
                return(mRealTimeSiteRefId);
			}
			set {
				// Passing Properties.RealtimeSiteName reports the site name as changed together
				// with the id, since the name follows the referenced site. The metadata column is
				// FKRealtimeSite.
				SetPropertyValue(ref this.mRealTimeSiteRefId, value, 
				        Properties.SiteRefId, Properties.RealtimeSiteName);
			}
		}
		
		/// <summary>
        /// Gets or sets the SecurityroleRefId value.
        /// </summary>
        [PropertyMetadata(ClassPropertyName = "FKSecurityRole")]
		public Guid SecurityRoleRefId {
			get {
				return (mSecurityroleRefId);
			}
			set {
				// As with SiteRefId, the dependent SecurityRoleName is reported together with the
				// reference id.
				SetPropertyValue(ref this.mSecurityroleRefId, value, 
				        Properties.SecurityRoleRefId, Properties.SecurityRoleName);
			}
		}

        /// <summary>
          /// Gets or sets the LastLogin value.
          /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "LastLogin")]
        public DateTime LastLogin {
			get {
                return(mLastlogin);
			}
			set {
				SetPropertyValue(ref this.mLastlogin, value, Properties.LastLogin);				
			}
		}
		
		/// <summary>
        /// Gets or sets the MailServer value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "MailServer")]
        public string MailServer {
			get {
                return(mMailServer);
			}
			set {
				SetPropertyValue(ref this.mMailServer, value, Properties.MailServer);				
			}
		}
		
		/// <summary>
        /// Gets or sets the PreferredPrinter value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "PreferredPrinter")]
        public string PreferredPrinter {
			get {
                return(mPreferredprinter);
			}
			set {
				SetPropertyValue(ref this.mPreferredprinter, value, Properties.PreferredPrinter);				
			}
		}
		
		//* BACKOFFICEURL
		[PropertyMetadata( 
			ClassPropertyName = "BackOfficeURL")]
		public string BackOfficeURL {
            get { return (mBackOfficeUrl); }
            set { SetPropertyValue(ref this.mBackOfficeUrl, value, Properties.BackOfficeURL); }
		}
		
		/// <summary>
        /// Gets or sets the AssociatedIdentity value.
        /// This is used in linking the employee to an external IDentity like Active Director or Directory Server...
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "AssociatedIdentity")]
        public string AssociatedIdentity {
			get {
                return(mAssociatedIdentity);
			}
			// An empty string is turned into null, so clearing the identity with "" or with null
			// stores the same value. The name is passed as a literal rather than a Properties
			// entry.
			set {
				SetPropertyValue(ref this.mAssociatedIdentity, 
				    (value == string.Empty) ? null : value, 
				    "AssociatedIdentity");				
			}
		}
		
		/// <summary>
        /// Gets or sets the SIPAddress value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "SIPAddress")]
        public string SIPAddress {
			get {
                return(mSipAddress);
			}
			set {
				SetPropertyValue(ref this.mSipAddress, value, Properties.SIPAddress);				
			}
		}
		
		/// <summary>
        /// Gets or sets the LineURI value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "LineURI")]
        public string LineURI {
			get {
                return(mLineUri);
			}
			set {
				SetPropertyValue(ref this.mLineUri, value, Properties.LineURI);				
			}
		}
		
		//* FKLANGUAGE
		[PropertyMetadata(ClassPropertyName = "FKLanguage", 
			FieldType = typeof(Int32), 
			DefaultValue = "jaltaRen.Lookup.Languages.English_UnitedStates")]
		public Languages Language {
            get { return (mLanguage); }
            // The metadata maps this enum to an Int32 column, with a default of
            // English_UnitedStates.
            set { SetPropertyValue(ref this.mLanguage, value, Properties.Language); }
		}

		[PropertyMetadata(ClassPropertyName = "ExistsInAD")]
		public Boolean ExistsInAD {
            get { return (mExistsIdAd); }
            set { SetPropertyValue(ref this.mExistsIdAd, value, Properties.ExistsInAD); }
		}
		
		[PropertyMetadata(ClassPropertyName = "TelephonyEndPointType", 
			DefaultValue = "TelephonyEndPointType.DeskPhone", 
			FieldType = typeof(Int32))]
		public TelephonyEndPointType TelephonyEndPoint { 
			get{ return mTelephonyEndPoint; } 
			// The enum is stored as an Int32, with DeskPhone named as its metadata default.
			set { SetPropertyValue(ref this.mTelephonyEndPoint, value, Properties.TelephonyEndPoint); }
		}
		
		[PropertyMetadata(ClassPropertyName = "SupervisorLicenseType", 
			DefaultValue = "EmployeeSupervisorLicenseType.None", 
			FieldType = typeof(Int32))]
		public EmployeeSupervisorLicenseType SupervisorLicense { 
			get { return mSupervisorLicense; } 
			// The enum is stored as an Int32, with None named as its metadata default.
			set { SetPropertyValue(ref this.mSupervisorLicense, value, Properties.SupervisorLicense); }
		}
		
		[PropertyMetadata(ClassPropertyName = "HasLicenseForMCC")]
		public Boolean HasLicenseForMCC { 
			get { return mHasLicenseForMcc; } 
			set { SetPropertyValue(ref this.mHasLicenseForMcc, value, Properties.HasLicenseForMCC); }
		}
		
		[PropertyMetadata(ClassPropertyName = "HasLicenseForVoice")]
		public Boolean HasLicenseForVoice { 
			get { return mHasLicenseForVoice; } 
			set { SetPropertyValue(ref this.mHasLicenseForVoice, value, Properties.HasLicenseForVoice); }
		}
		
		[PropertyMetadata(ClassPropertyName = "HasLicenseForScreenPop")]
		public Boolean HasLicenseForScreenPop { 
			get { return mHasLicenseForScreenPop; } 
			set { SetPropertyValue(ref this.mHasLicenseForScreenPop, value, Properties.HasLicenseForScreenPop); }
		}
		
		[PropertyMetadata(ClassPropertyName = "FkWorkLoad")]
		public Guid WorkLoadID { 
			get { return mWorkLoadId; } 
			set { SetPropertyValue(ref this.mWorkLoadId, value, Properties.WorkLoadID); }
		}
		
		/// <summary>
        /// Gets or sets the PhotoUrl value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "PhotoUrl")]
        public String PhotoUrl {
			get {
                return(mPhotoUrl);
			}
			set {
				SetPropertyValue(ref this.mPhotoUrl, value, Properties.PhotoUrl);				
			}
		}
		
		/// <summary>
        /// Gets or sets the IsMaySeeAllQueuesEnabled value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "IsMaySeeAllQueuesEnabled")]
        public Boolean IsMaySeeAllQueuesEnabled {
			get {
                return(mIsMaySeeAllQueuesEnabled);
			}
			set {
				SetPropertyValue(ref this.mIsMaySeeAllQueuesEnabled, value, Properties.IsMaySeeAllQueuesEnabled);				
			}
		}

        [PropertyMetadata(ClassPropertyName = "ForceChangePassword")]
        public Boolean ForceChangePassword {
            get {
                return(mForceChangePassword);
            }
            set {
                SetPropertyValue(ref mForceChangePassword, value, Properties.ForceChangePassword);
            }
        }

		/// <summary>
        /// Gets or sets the ForceChangePasswordWhenPasswordIsReset value.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata( 
			ClassPropertyName = "")]
        public Boolean ForceChangePasswordWhenPasswordIsReset {
            get {
                return (mForceChangePasswordWhenPasswordIsReset);
            }
            set {
            	// Unlike the other setters, this one passes the
            	// mForceChangePasswordWhenPasswordIsResetProperty member rather than a Properties
            	// entry.
            	SetPropertyValue(ref this.mForceChangePasswordWhenPasswordIsReset, 
            	    value, 
            	    mForceChangePasswordWhenPasswordIsResetProperty);
            }
        }
		
		/// <summary>
        /// Gets or sets the FailedLoginAttemptCount value.
        /// </summary>
        [PropertyMetadata( 
			ClassPropertyName = "FailedLoginAttemptCount")]
        public int FailedLoginAttemptCount {
			get {
                return(mFailedLoginAttemptCount);
			}
			set {
				SetPropertyValue(ref this.mFailedLoginAttemptCount, value, Properties.FailedLoginAttemptCount);				
			}
		}

        /// <summary>
          /// Gets or sets the TemporaryPasswordCreated value.
          /// </summary>
        [PropertyMetadata(ClassPropertyName = "TemporaryPasswordCreated")]
        public DateTime TemporaryPasswordCreated
        {
            get
            {
                return (mTemporaryPasswordCreated);
            }
            set 
            {
                SetPropertyValue(ref this.mTemporaryPasswordCreated, value, Properties.TemporaryPasswordCreated);
            }
        }

        /// <summary>
        /// The steps run in order: base hook, unassigned record totals, the three copy-and-erase
        /// passes, restoring the dirty flag, and finally hashing the password. AfterSave undoes the
        /// list changes.
        /// </summary>
        public override void OnBeforeSave ()
        {
            // Each Unassigned list gets its TotalNumberOfRecords from the paging helper's count of
            // non-member records, worked out from that same Unassigned list.
            base.OnBeforeSave ();
            
            //*EXTENSIONS
            ExtensionAssignmentHelper.Unassigned.TotalNumberOfRecords = ExtensionAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords (mExtensionAssignmentHelper.Unassigned);
            
            //*ACCOUNTCODES
            AccountCodeAssignmentHelper.Unassigned.TotalNumberOfRecords = AccountCodeAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords (mAccountCodeAssignmentHelper.Unassigned);
            
            //*AGENTS
            AgentAssignmentHelper.Unassigned.TotalNumberOfRecords = AgentAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords (mAgentAssignmentHelper.Unassigned);
            
            // The dirty state is captured before the Assigned lists are rewritten below. It is
            // reapplied afterwards, so an employee that was dirty is still dirty when it is saved.
            Boolean _isDirty = this.IsDirty;
                        
            //*EXTENSIONS
            ExtensionAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // List-changed events on Assigned were switched off just above, so copying and erasing
            // raise no list notifications. AfterSave switches them back on only after the entities
            // are re-added.
            mTempAssignedExtensions = new ExtensionCollection ();

            // Every assigned extension is kept in the temporary collection. Dirty ones are also
            // added once, through AddUnique, to MembersDirtied.
            foreach (Extension _extension in ExtensionAssignmentHelper.Assigned.Cast<Extension>())
            {
                mTempAssignedExtensions.Add (_extension);
            
                if (_extension.IsDirty)
                {
                   ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique (_extension);
                }
            }
            
            // The Assigned list is emptied for the save. AfterSave refills it from
            // mTempAssignedExtensions.
            ExtensionAssignmentHelper.Assigned.EraseAll();
            
            //*ACCOUNTCODES
            AccountCodeAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // This is the same copy, record-dirty and erase pass as for extensions, applied to
            // account codes.
            mTempAssignedAccountCodes = new AccountCodeCollection ();

            foreach (AccountCode _accountCode in AccountCodeAssignmentHelper.Assigned.Cast<AccountCode>())
            {	
                mTempAssignedAccountCodes.Add (_accountCode);
            
                if (_accountCode.IsDirty)
                {
                   AccountCodeAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique (_accountCode);
                }
            }
            
            AccountCodeAssignmentHelper.Assigned.EraseAll();
                      
            //*AGENTS
            AgentAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // This is the same pass again for agents, using the MediaEntities AgentCollection.
            mTempAssignedAgents = new MediaEntities.AgentCollection ();
            
            foreach (Agent _agent in AgentAssignmentHelper.Assigned.Cast<Agent>())
            {	
                mTempAssignedAgents.Add (_agent);
            
                if (_agent.IsDirty)
                {
                   AgentAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique (_agent);
                }
            }
            
            AgentAssignmentHelper.Assigned.EraseAll();
            
            //* MARK DIRTY IF THE ENTITY "PAGING HELPER" OBJECT IS DIRTY...
            if (_isDirty)
            {  	 
               // MarkDirty is applied only when the employee was dirty before the list work above.
               // An employee that was clean is not marked.
               this.MarkDirty();
            }
            
            // Hashing happens only when Password is in ChangedProperties, looked up by its
            // upper-cased name, so an unchanged, already-stored value is not hashed a second time.
            if (ChangedProperties.Contains(Employee.Properties.Password.Name.ToUpper()))
            {
                mPassword = CreateHash(mPassword);
            }
        }

        /// <summary>
        /// The password is hashed with HashType.HmacSHA1, and the employee ID's lower-cased text is
        /// passed as the third argument. The result therefore depends on which ID is supplied.
        /// </summary>
        public static string CreateHash(Guid employeeId, string password)
        {
            return (HashProvider.CreateHash(password, HashType.HmacSHA1, employeeId.ToString().ToLower()));
        }

        /// <summary>
        /// This uses this instance's ID, so ID must already hold its final value when OnBeforeSave
        /// hashes the password.
        /// </summary>
        public string CreateHash(string password)
        {
            return (CreateHash(ID, password));
        }

        /// <summary>
        /// A successful save restores the assigned lists and marks the restored entities old.
        /// </summary>
        public override void OnAfterSave (Employee updatedItem)
        {
            base.OnAfterSave (updatedItem);
            
            AfterSave (updatedItem, true);
        }

        /// <summary>
        /// A failed save still restores the assigned lists, so the user's assignments reappear, but
        /// the entities are not marked old.
        /// </summary>
        protected override void OnSaveFailed (Employee failedItem, 
                System.Exception e)
        {
            base.OnSaveFailed (failedItem, e);
            
            AfterSave (failedItem, false);            
        }

        /// <summary>
        /// This requires OnBeforeSave to have run on this instance, because it reads the three
        /// temporary collections created there and then sets each one to null.
        /// </summary>
        protected void AfterSave (Employee employee, Boolean success)
        {
            // The paging state of all three helpers is reset, whether the save succeeded or
            // failed.
            ExtensionAssignmentHelper.PagingStateHelper.ResetState();
            AccountCodeAssignmentHelper.PagingStateHelper.ResetState();
            AgentAssignmentHelper.PagingStateHelper.ResetState();
            
            if (success)
            {
                // Only on success are the restored extensions marked old, so they no longer count
                // as pending changes.
                mTempAssignedExtensions.MarkOld();
            }
            
            //*reinsert our previously assigned extensions to the Assigned list
            foreach (var _ext in mTempAssignedExtensions.Cast<Extension>()) {
                // Each extension goes back into Assigned while its list-changed events are still
                // switched off.
                ExtensionAssignmentHelper.Assigned.Add(_ext);
            }
    
            //*this will ensure the totalrecords is synced with the parent collection
            ExtensionAssignmentHelper.Assigned.TotalNumberOfRecords = employee.ExtensionAssignmentHelper.Assigned.TotalNumberOfRecords;
            
            // The record total has just been copied from the employee passed in, which may be a
            // different instance from this one. The temporary list is then emptied and released,
            // and events are switched back on last.
            mTempAssignedExtensions.EraseAll();
            mTempAssignedExtensions = null;
            ExtensionAssignmentHelper.Assigned.RaiseListChangedEvents = true;
            
            //*ACCOUNTCODES
            if (success)
            {
                // The account codes get the same treatment: marked old only on success, re-added,
                // total copied from the passed employee, then the temporary list is cleared and
                // events re-enabled.
                mTempAssignedAccountCodes.MarkOld();
            }      
            
            //*reinsert our previously assigned entities to the Assigned list
            foreach (var _ext in mTempAssignedAccountCodes.Cast<AccountCode>()) {
                AccountCodeAssignmentHelper.Assigned.Add(_ext);
            }
    
            //*this will ensure the totalrecords is synced with the parent collection
            AccountCodeAssignmentHelper.Assigned.TotalNumberOfRecords = employee.AccountCodeAssignmentHelper.Assigned.TotalNumberOfRecords;
            
            mTempAssignedAccountCodes.EraseAll();
            mTempAssignedAccountCodes = null;
            AccountCodeAssignmentHelper.Assigned.RaiseListChangedEvents = true;
            
            //*AGENTS
            
            if (success)
            {
                //* MARK ASSIGNED AGENTS AS ORIGINAL ENTITIES
                mTempAssignedAgents.MarkOld();
            }      
            
            //*REINSERT OUR PREVIOUSLY ASSIGNED ENTITIES TO THE ASSIGNED LIST
            foreach (var _e in mTempAssignedAgents.Cast<Agent>())
            {
                // The agents are re-added the same way, after being marked old on success.
                AgentAssignmentHelper.Assigned.Add(_e);
            }   
            
            //*THIS WILL ENSURE THE TOTALRECORDS IS SYNCED WITH THE PARENT COLLECTION
            AgentAssignmentHelper.Assigned.TotalNumberOfRecords = employee.AgentAssignmentHelper.Assigned.TotalNumberOfRecords;
            
            mTempAssignedAgents.EraseAll();
            mTempAssignedAgents = null;
            // Events are switched back on only after the total has been synced and the temporary
            // agent list has been released.
            AgentAssignmentHelper.Assigned.RaiseListChangedEvents = true;

            
            //* ERASE FOR THE NEW RECORDS...
            mNewlyAddedAgentCollection = new AgentCollection();

            // CloudlinkId is taken from the employee passed in, so a value set on that instance
            // during the save is carried onto this one.
            CloudlinkId = employee.CloudlinkId;
        }

		
		public override Entity<Employee>.EntityCriteria GetDeleteCriteria ()
		{
			Entity<Employee>.EntityCriteria _criteria = base.GetDeleteCriteria ();

            // Batch delete is switched off and the target table is set to mRootTable for this
            // entity's delete.
            _criteria.SupportsBatchDelete = false;
            _criteria.TableName = mRootTable;
           
            return (_criteria);
		}
		
        /// <summary>
        /// The Cloudlink user is removed first, and only when a CloudlinkId is present. The id is
        /// then cleared on the entity.
        /// </summary>
        protected override void DeleteCommandPreOp (Entity<Employee>.EntityCriteria aCriteria, IDbCommand aCommand)
        {           
            //* Attempt to delete cloudlink user...
            if (!string.IsNullOrEmpty(aCriteria.Entity.CloudlinkId))
            {
                CloudlinkConfigurationHelper.DeleteUser(aCriteria.Entity.ID);
                aCriteria.Entity.CloudlinkId = string.Empty;
            }
            
            // The assigned agents are loaded before filtering, because the queries below read
            // AssignedAgents. The parameterless overload also runs
            // UpdateCloudlinkChatLicense(false).
            aCriteria.Entity.LoadAssignedAgents();
            
            // Agents whose MediaServerType is in MCCNodeTypes are chosen here, and SIP node types
            // in the next query. Agents of any other type are not collected for deletion.
            var _mccAgents = 
                from agent in aCriteria.Entity.AssignedAgents
                where MediaServerCollection.MCCNodeTypes.Contains(agent.MediaServerType)
                select agent;
            
            var _sipAgents = 
                from agent in aCriteria.Entity.AssignedAgents
                where MediaServerCollection.SIPNodeTypes.Contains(agent.MediaServerType)
                select agent;
            
            // The collection is rebuilt on each delete and kept on the instance so that
            // DeleteCommandPostOp can delete these agents afterwards.
            mAgentCollectionToDelete = new AgentCollection();
            mAgentCollectionToDelete.AddAll(_mccAgents);
            mAgentCollectionToDelete.AddAll(_sipAgents);
            
            // The base pre-operation runs only after the Cloudlink cleanup and agent collection
            // are done.
            base.DeleteCommandPreOp (aCriteria, aCommand);
        }
        
        protected override void DeleteCommandPostOp(IDbConnection connection)
        {
            // Nothing is deleted when no agents were collected or when PreOp did not run.
            if (mAgentCollectionToDelete != null && mAgentCollectionToDelete.Count > 0)
            {
                mAgentCollectionToDelete.DeleteAll();
            }
            
            base.DeleteCommandPostOp(connection);
        }

        #region prevent.strange.behavior.with.dirty.flag

        public static partial class Properties
        {
            // Names raised when an assignment list changes; the save reads them from ChangedProperties.
            public const string AssignedOvertime = "AssignedOvertime";
            /// <summary>
            /// Unlike its neighbours, this value comes from the mAssignedAvailability constant
            /// rather than a string literal.
            /// </summary>
            public const string AssignedAvailability = mAssignedAvailability;
            public const string AssignedTimeOffAmountOverride = "AssignedTimeOffAmountOverride";
            public const string AssignedTimeOff = "AssignedTimeOff";
            public const string AssignedSkill = "AssignedSkill";
        }
        
        /// <summary>
        /// Raising these names marks the employee dirty even though no simple field changed.
        /// </summary>
        public void FireOvertimeChanged () {
        	PropertyHasChanged (Properties.AssignedOvertime);
        }
        
        public void FireAvailabilityChanged () {
        	PropertyHasChanged (Properties.AssignedAvailability);
        }
        
        public void FireAssignedTimeOffAmountOverrideChanged () {
        	PropertyHasChanged (Properties.AssignedTimeOffAmountOverride);
        }
        
        public void FireTimeOffChanged () {
        	PropertyHasChanged (Properties.AssignedTimeOff);
        }
        
        public void FireSkillChanged () {
        	PropertyHasChanged (Properties.AssignedSkill);
        }
        #endregion
        #region agent.stupidity
        
        public void FireAgentChanged () {
        	// No property name is given here, unlike the named Fire methods above.
        	PropertyHasChanged ("");
        }
        #endregion
        #region extension stupidity
        
        public void FireExtensionChanged () {
        	// As with FireAgentChanged, no property name is given.
        	PropertyHasChanged ("");
        }
        #endregion
        
        #region[voice.and.av.license.hacks]
        public void FireVoiceLicenseChanged()
        {
            // This raises the same name that the HasLicenseForVoice setter reports, for callers
            // that change the license outside that setter.
            PropertyHasChanged ("HasLicenseForVoice");
        }
        
        public void FireMultimediaLicenseChanged()
        {
            // This raises the name of the HasLicenseForMCC property.
            PropertyHasChanged ("HasLicenseForMCC");
        }
        #endregion
        #region validation.stupidity

		/// <summary>
		/// This is a CSLA-style rule: it returns true to pass. It fails only when the first
		/// assigned extension has an empty MediaServerRefId. With no extensions it passes, and
		/// later extensions are not checked.
		/// </summary>
		public static Boolean EmployeeExtensionMediaServerValidation (object target, RuleArgs e) {
                        Boolean _isCommunicationManagementServer = true;
            
            try
            {
                ((Employee)target).LoadAssignedExtensions ();
            
            // Example: extensions whose first entry has MediaServerRefId Guid.Empty give false. If
            // the first entry has a non-empty id, the rule passes whatever the others hold.
            if (((Employee)target).AssignedExtensions.Count > 0 &&
                ((Employee)target).AssignedExtensions[0].MediaServerRefId == Guid.Empty)
            {
                _isCommunicationManagementServer = false;
            }
            }
            catch (Exception ex)
            {
                // Any exception during loading fails the rule, and the exception text becomes the
                // rule's Description.
                e.Description = ex.ToString ();
                _isCommunicationManagementServer = false;
            }

            return (_isCommunicationManagementServer);
        }
		
        #endregion

        #region[add.and.remove.extensions]
        /// <summary>
        /// Loads all the extensions assigned to this employee.
        /// </summary>
        public ExtensionCollection LoadAssignedExtensions ()
        {
            // Page index and page size are both passed as -1 to the paged overload.
            return (LoadAssignedExtensions (-1, -1));
        }
        /// <summary>
        /// Loads all the extensions assigned to this employee.
        /// </summary>
        public ExtensionCollection LoadAssignedExtensions (int aPageIndex, int aPageSize)
        {
            // The employee filter is set to this ID before every load, so the helper always
            // queries for this instance.
            ExtensionAssignmentHelper.Assigned.WhereIsAssignedToEmployee (ID);
            
            return (ExtensionAssignmentHelper.LoadAssigned (aPageIndex, aPageSize));            
        }

        /// <summary>
        /// Loads all the extensions which are not assigned to this employee.
        /// </summary>
        public ExtensionCollection LoadUnassignedExtensions ()
        {
            return (LoadUnassignedExtensions (-1, -1));
        }
        /// <summary>
        /// Loads all the extensions which are not assigned to this employee.
        /// </summary>
        public ExtensionCollection LoadUnassignedExtensions (int aPageIndex, int aPageSize)
        {
            // The Unassigned list is filtered to extensions not assigned to this ID before the
            // load.
            ExtensionAssignmentHelper.Unassigned.WhereIsNotAssignedToEmployee (ID);
            
            return (ExtensionAssignmentHelper.LoadUnassigned (aPageIndex, aPageSize));            
        }
        #endregion
        #region[add.and.remove.agents]
        /// <summary>
        /// Loads all the agents assigned to this employee.
        /// </summary>
        public AgentCollection LoadAssignedAgents ()
        {
            // Only this parameterless overload calls UpdateCloudlinkChatLicense(false) after
            // loading. The paged overload does not.
            AgentCollection result = LoadAssignedAgents(-1,-1);

            UpdateCloudlinkChatLicense(false);
            
            return result;
        }

        /// <summary>
        /// Loads all the agents assigned to this employee.
        /// </summary>
        public AgentCollection LoadAssignedAgents (int aPageIndex, int aPageSize)
        {
            // As with extensions, the Assigned filter is set to this employee's ID before each
            // load.
            AgentAssignmentHelper.Assigned.WhereIsAssignedToEmployee (ID);
            
            return (AgentAssignmentHelper.LoadAssigned (aPageIndex, aPageSize));            
        }

        /// <summary>
        /// Loads all the agents which are not assigned to this employee.
        /// </summary>
        public AgentCollection LoadUnassignedAgents ()
        {
            // This passes -1 for page index and page size. No filter is set here before loading,
            // unlike the other load methods.
            return (LoadUnassignedAgents (-1, -1));
        }        
        #endregion

    
    }
}
