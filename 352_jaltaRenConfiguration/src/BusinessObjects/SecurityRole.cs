/*
 * Models a security role as an entity stored in the tblSecurity_Role table. It holds per-feature
 * permission flags, integer management levels, and references to security lists that limit which
 * devices, reports, profiles and sites the role reaches. LoadFields copies one query row into the
 * backing fields and then unpacks the Can* flags from the 64-bit AccessMask. AdditionalParams does
 * the reverse on save: it rebuilds the mask from those flags before adding every column value. The
 * Can* setters also flip their mask bits immediately, so flags and mask share state between load
 * and save, while static helpers find the device lists that contain a device and re-save every
 * role that uses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Csla;
using Csla.Core;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.RDL;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
  /// <summary>
  /// Marked Serializable, so every instance field, including the cached nullable flags and the raw
  /// masks, is part of the serialized state. The nested static Properties class holds the metadata
  /// that all instances share.
  /// </summary>
  [Serializable]
  public class SecurityRole : Entity<SecurityRole>
  {
    #region Fields

    /// <summary>
    /// Raw 64-bit permission mask as stored in the AccessMask column. The Can* flags are views of
    /// bits in it. LoadFields decodes them from this value, and each Can* setter and
    /// ResetAccessMask write their bits straight into this field rather than through the AccessMask
    /// setter.
    /// </summary>
    private long mAccessMask;

        /// <summary>
        /// Second mask column, loaded and saved as a plain integer. No flag in this class reads or
        /// writes its bits.
        /// </summary>
        private int mAccessMask2;

        /// <summary>
        /// Role type code, stored and reloaded as is; nothing in this class checks its range.
        /// </summary>
        private int mRoleType;

        private string mDescription;

        /// <summary>
        /// Copied to and from the MaxActivity column unchanged; no bound is applied here.
        /// </summary>
        private int mMaxActivity;

        private bool mIsSystem;

        /// <summary>
        /// Unlike the other May* flags this is a plain bool rather than a nullable one. A role
        /// built in code therefore starts with it false, while the nullable May* flags start true.
        /// </summary>
        private bool mMayDeleteContacts;

        /// <summary>
        /// Security list references. Guid.Empty means no list is set, and AdditionalParams then
        /// leaves the matching parameter out of the save.
        /// </summary>
        private Guid mRealTimeVisibleDeviceListRefId;

        private Guid mRealTimeOperationDeviceListRefId;

        private Guid mPresenceControlDeviceListRefId;

        /// <summary>
        /// Same Guid.Empty convention as the device list references above. Each of these maps to an
        /// FK* column with the name shown in its PropertyMetadata.
        /// </summary>
        private Guid mFKReportList;

        private Guid mFKReportDeviceList;

        private Guid mFKRealTimeGlobalProfileList;

        private Guid mFKRealTimeMonitorList;

        private Guid mFKSiteList;

        private Guid mFKRealTimeUserChatList;

        private Guid mFKCardDesignList;

        private Guid mFKSilentMonitorDeviceList;

        /// <summary>
        /// Backs OldLastModified, which maps to the LastModified column. AdditionalParams writes
        /// the current UTC time for that column on every save, whatever this field holds.
        /// </summary>
        private DateTime mOldLastModified;

        /// <summary>
        /// Fixed role identifiers held as strings rather than Guid values. Compare them with a role
        /// ID only after converting one side to the other's form.
        /// </summary>
        public const string LocalAdminSecurityRoleId = "B88569E5-6115-4079-A68B-07DF99B3DF83";

        public const string EnterpriseAdminSecurityRoleId = "A555AA3B-71DB-4BEE-93BD-871A45322D36";

    #endregion Fields

    #region Properties

    /// <summary>
    /// Creates a fresh role through the private constructor on every read. Two reads never return
    /// the same instance, and changes made to one do not carry over to the next.
    /// </summary>
    public static SecurityRole EmptySecurityRole
    {
      get { return new SecurityRole(); }
    }
    /// <summary>
    /// Runs once before SecurityRole is first used. Reading Properties.Initialize triggers the
    /// nested class's static constructor, which registers every property first. Initialize then
    /// copies the Name and ID column names onto the base entity, after SetTableName has given the
    /// base type its table.
    /// </summary>
    static SecurityRole()
    {
      Entity<SecurityRole>.SetTableName("tblSecurity_Role");
      Properties.Initialize();
    }

    #region Compressed

    /// <summary>
    /// Nullable backing fields that all start true, so a role built in code allows each of these
    /// features until told otherwise. The getters read a null as false, and LoadFields replaces
    /// every one of them with the stored value.
    /// </summary>
    private bool? mMayUseSoftPhone = true, mMayUseManagementConsole = true,
                  mMayManageGlobalCards = true, mMayManageLocalCards = true,
                  mMayAccessLifeCycleReports = true,
                  mMayChangePresenceOfOtherAgents = true, mMayChangePresenceOfOwnAgents = true,
                  mMayAccessEmployeePortal = true,
                  mMayViewOtherEmployeesOfSchedule = true, mMayTradeShifts = true,
                  mMayRequestAvailabilityChanges = true,
                  mMayRequestTimeOff = true,
                  mMayPickAndReplyContacts = true, mMayTransferContacts = true,
                  mMayJunkContacts = true,
                  mMayAccessConversationDetailReports = true,
                  mMaySeeSuggestions = true,
                  mMayEditContacts = true, mMayImportContacts = true;

    /// <summary>
    /// The levels that the MayManage…Configuration values hold: a new role starts at Full (2); the
    /// prompt level has no System (3), which the 6.0 transformer turns into Full.
    /// </summary>
    public enum MayManageLevel
    {
      None = 0,
      Read = 1,
      Full = 2,
      System = 3,
    }

    /// <summary>
    /// Management levels kept as plain ints, each starting at 2 (Full in MayManageLevel) for a role
    /// built in code. The setters accept any int; nothing here limits the values to the enum's
    /// range.
    /// </summary>
    private int mMayManageEnterpriseConfiguration = 2, mMayManageDeviceConfiguration = 2,
                mMayManageVWMDeviceConfiguration = 2, mMayManageVWMCallflowPortDeviceConfiguration = 2,
                mMayManageVWMPromptDeviceConfiguration = 2;

    /// <summary>
    /// The PropertyMetadata text names the database column. For several properties it differs from
    /// the property name, as with MayManageGlobalCards below.
    /// </summary>
    [PropertyMetadata("MayUseSoftPhone")]
    public bool MayUseSoftPhone
    {
      get { return mMayUseSoftPhone ?? false; }
      set
      {
        SetPropertyValue(ref mMayUseSoftPhone, value, Properties.MayUseSoftPhone);
      }
    }
    [PropertyMetadata("MayUseManagementConsole")]
    public bool MayUseManagementConsole
    {
      get { return mMayUseManagementConsole ?? false; }
      set
      {
        SetPropertyValue(ref mMayUseManagementConsole, value, Properties.MayUseManagementConsole);
      }
    }

    /// <summary>
    /// Column MayManageGlobalCardDesigner, matching the FieldName registered for this property in
    /// Properties.
    /// </summary>
    [PropertyMetadata("MayManageGlobalCardDesigner")]
    public bool MayManageGlobalCards
    {
      get { return mMayManageGlobalCards ?? false; }
      set { SetPropertyValue(ref mMayManageGlobalCards, value, Properties.MayManageGlobalCards); }
    }
    [PropertyMetadata("MayManageLocalCardDesigner")]
    public bool MayManageLocalCards
    {
      get { return mMayManageLocalCards ?? false; }
      set
      {
        SetPropertyValue(ref mMayManageLocalCards, value, Properties.MayManageLocalCards);
      }
    }
    [PropertyMetadata("MayAccessLifeCycleReports")]
    public bool MayAccessLifeCycleReports
    {
      get { return mMayAccessLifeCycleReports ?? false; }
      set
      {
        SetPropertyValue(ref mMayAccessLifeCycleReports, value, Properties.MayAccessLifeCycleReports);
      }
    }
    /// <summary>
    /// Holds a MayManageLevel value as an int. CanAccessYSE accepts any value above 0, so Read (1)
    /// satisfies the site configuration rule just as Full (2) does.
    /// </summary>
    [PropertyMetadata("MayManageEnterpriseConfig")]
    public int MayManageEnterpriseConfiguration
    {
      get { return mMayManageEnterpriseConfiguration; }
      set
      {
        SetPropertyValue(ref mMayManageEnterpriseConfiguration, value, Properties.MayManageEnterpriseConfiguration);
      }
    }
    /// <summary>
    /// Same integer level scheme as the enterprise level above. The column is
    /// MayManageDeviceConfig.
    /// </summary>
    [PropertyMetadata("MayManageDeviceConfig")]
    public int MayManageDeviceConfiguration
    {
      get { return mMayManageDeviceConfiguration; }
      set
      {
        SetPropertyValue(ref mMayManageDeviceConfiguration, value, Properties.MayManageDeviceConfiguration);
      }
    }
    [PropertyMetadata("MayChangePresenceOfOtherAgents")]
    public bool MayChangePresenceOfOtherAgents
    {
      get { return mMayChangePresenceOfOtherAgents ?? false; }
      set
      {
        SetPropertyValue(ref mMayChangePresenceOfOtherAgents, value, Properties.MayChangePresenceOfOtherAgents);
      }
    }
    [PropertyMetadata("MayChangePresenceOfOwnAgent")]
    public bool MayChangePresenceOfOwnAgents
    {
      get { return mMayChangePresenceOfOwnAgents ?? false; }
      set
      {
        SetPropertyValue(ref mMayChangePresenceOfOwnAgents, value, Properties.MayChangePresenceOfOwnAgents);
      }
    }
    /// <summary>
    /// The column ManageVWMDeviceConfiguration lacks the May prefix that the property has. The
    /// FieldName registered in Properties uses the same column name.
    /// </summary>
    [PropertyMetadata("ManageVWMDeviceConfiguration")]
    public int MayManageVWMDeviceConfiguration
    {
      get { return mMayManageVWMDeviceConfiguration; }
      set
      {
        SetPropertyValue(ref mMayManageVWMDeviceConfiguration, value, Properties.MayManageVWMDeviceConfiguration);
      }
    }
    [PropertyMetadata("ManageVWMCallflowPortDeviceConfiguration")]
    public int MayManageVWMCallflowPortDeviceConfiguration
    {
      get { return mMayManageVWMCallflowPortDeviceConfiguration; }
      set
      {
        SetPropertyValue(ref mMayManageVWMCallflowPortDeviceConfiguration, value,
                         Properties.MayManageVWMCallflowPortDeviceConfiguration);
      }
    }
    [PropertyMetadata("MayManageVWMPromptDeviceConfiguration")]
    public int MayManageVWMPromptDeviceConfiguration
    {
      get { return mMayManageVWMPromptDeviceConfiguration; }
      set
      {
        SetPropertyValue(ref mMayManageVWMPromptDeviceConfiguration, value,
                         Properties.MayManageVWMPromptDeviceConfiguration);
      }
    }
    [PropertyMetadata("MayAccessEmployeePortal")]
    public bool MayAccessEmployeePortal
    {
      get { return mMayAccessEmployeePortal ?? false; }
      set
      {
        SetPropertyValue(ref mMayAccessEmployeePortal, value, Properties.MayAccessEmployeePortal);
      }
    }
    [PropertyMetadata("MayViewOtherEmployeesOfSchedule")]
    public bool MayViewOtherEmployeesOfSchedule
    {
      get { return mMayViewOtherEmployeesOfSchedule ?? false; }
      set
      {
        SetPropertyValue(ref mMayViewOtherEmployeesOfSchedule, value, Properties.MayViewOtherEmployeesOfSchedule);
      }
    }
    [PropertyMetadata("MayTradeShifts")]
    public bool MayTradeShifts
    {
      get { return mMayTradeShifts ?? false; }
      set
      {
        SetPropertyValue(ref mMayTradeShifts, value, Properties.MayTradeShifts);
      }
    }
    [PropertyMetadata("MayRequestAvailabilityChanges")]
    public bool MayRequestAvailabilityChanges
    {
      get { return mMayRequestAvailabilityChanges ?? false; }
      set
      {
        SetPropertyValue(ref mMayRequestAvailabilityChanges, value, Properties.MayRequestAvailabilityChanges);
      }
    }
    [PropertyMetadata("MayRequestTimeOff")]
    public bool MayRequestTimeOff
    {
      get { return mMayRequestTimeOff ?? false; }
      set
      {
        SetPropertyValue(ref mMayRequestTimeOff, value, Properties.MayRequestTimeOff);
      }
    }
    [PropertyMetadata("MayPickAndReplyContacts")]
    public bool MayPickAndReplyContacts
    {
      get { return mMayPickAndReplyContacts ?? false; }
      set
      {
        SetPropertyValue(ref mMayPickAndReplyContacts, value, Properties.MayPickAndReplyContacts);
      }
    }
    [PropertyMetadata("MayTransferContacts")]
    public bool MayTransferContacts
    {
      get { return mMayTransferContacts ?? false; }
      set
      {
        SetPropertyValue(ref mMayTransferContacts, value, Properties.MayTransferContacts);
      }
    }
    [PropertyMetadata("MayJunkContacts")]
    public bool MayJunkContacts
    {
      get { return mMayJunkContacts ?? false; }
      set
      {
        SetPropertyValue(ref mMayJunkContacts, value, Properties.MayJunkContacts);
      }
    }
    /// <summary>
    /// Maps to the LastModified column, while the base LastModified property registered in
    /// Properties maps to ModifiedOn. UpdateAffectedSecurityRoles sets this value when it touches
    /// roles before re-saving them.
    /// </summary>
    [PropertyMetadata("LastModified")]
    public DateTime OldLastModified
    {
      get { return mOldLastModified; }
      set { SetPropertyValue(ref mOldLastModified, value, Properties.OldLastModified); }
    }
    [PropertyMetadata("MayAccessCDRReports")]
    public bool MayAccessConversationDetailReports
    {
      get { return mMayAccessConversationDetailReports ?? false; }
      set
      {
        SetPropertyValue(ref mMayAccessConversationDetailReports, value, Properties.MayAccessConversationDetailReports);
      }
    }
    [PropertyMetadata("MaySeeSuggestions")]
    public bool MaySeeSuggestions
    {
      get { return mMaySeeSuggestions ?? false; }
      set
      {
        SetPropertyValue(ref mMaySeeSuggestions, value, Properties.MaySeeSuggestions);
      }
    }

    /// <summary>
    /// Registered as a dependency of MayImportContacts, so changing this value also reruns the
    /// import rule. Clearing it while MayImportContacts is true breaks that rule.
    /// </summary>
    [PropertyMetadata("MayEditContacts")]
    public bool MayEditContacts
    {
      get { return mMayEditContacts ?? false; }
      set
      {
        SetPropertyValue(ref mMayEditContacts, value, Properties.MayEditContacts);
      }
    }
    [PropertyMetadata("MayDeleteContacts")]
    public bool MayDeleteContacts
    {
      // Returns the plain bool field directly, with no null handling, since this flag is not
      // nullable.
      get { return mMayDeleteContacts; }
      set
      {
        SetPropertyValue(ref mMayDeleteContacts, value, Properties.MayDeleteContacts);
      }
    }
    /// <summary>
    /// May only be true while MayEditContacts is true; CanEnableImportContacts checks this during
    /// validation.
    /// </summary>
    [PropertyMetadata("MayImportContacts")]
    public bool MayImportContacts
    {
      get { return mMayImportContacts ?? false; }
      set
      {
        SetPropertyValue(ref mMayImportContacts, value, Properties.MayImportContacts);
      }
    }
    #endregion

    #region BitMaskProperties

    /// <summary>
    /// Cached views of AccessMask bits, all starting true. For a role built in code the mask field
    /// still starts at 0, so flags and mask differ until a setter or ResetAccessMask writes the
    /// bits. A save of such a role with no flag changed sets every mapped bit.
    /// </summary>
    private bool? mCanAccessZENVAFENWeb = true, mCanManageEnterpriseConfiguration = true, mCanManageYourSiteConfiguration = true,
                  mCanManageSecurity = true, mCanManageWallboards = true;

    private bool? mCanAccessACDInspector = true, mCanAccessSMDRInspector = true, mCanAccessAuditor = true, mCanAccessRTChat = true, mCanAccessContacts = true,
                  mCanChangeMyState = true, mCanChangeDeviceState = true, mCanAccessForecasting = true, mCanAccessLogins = true,
                  mCanAccessMonitors = true, mCanAccessMyProfiles = true, mCanAccessSharedProfiles = true, mCanAccessCCCnIgnite = true,
                  mCanAccessReporting = true,
                  mCanAccessWFS = true;

    /// <summary>
    /// The empty PropertyMetadata reflects that the flag has no column of its own. It is registered
    /// with an empty FieldName and persists only through AccessMask.
    /// </summary>
    [PropertyMetadata("")]
    public bool CanAccessZENVAFENWeb
    {
      get { return mCanAccessZENVAFENWeb ?? false; }
      set
      {
        // The bit below is written from the field after SetPropertyValue has stored the value, so
        // the mask follows whatever the field now holds rather than the raw argument.
        SetPropertyValue(ref mCanAccessZENVAFENWeb, value, Properties.CanAccessZENVAFENWeb);
        SetSingleBitFromBoolean(RoleBitPositions.AccessWebSite, mCanAccessZENVAFENWeb ?? false);
      }
    }
    [PropertyMetadata("")]
    public bool CanManageEnterpriseConfiguration
    {
      get { return mCanManageEnterpriseConfiguration ?? false; }
      set
      {
        SetPropertyValue(ref mCanManageEnterpriseConfiguration, value, Properties.CanManageEnterpriseConfiguration);
        SetSingleBitFromBoolean(RoleBitPositions.ManageEnterpriseConfiguration,
                                mCanManageEnterpriseConfiguration ?? false);
      }
    }
    [PropertyMetadata("")]
    public bool CanManageYourSiteConfiguration
    {
      get { return mCanManageYourSiteConfiguration ?? false; }
      set
      {
        SetPropertyValue(ref mCanManageYourSiteConfiguration, value, Properties.CanManageYourSiteConfiguration);
        SetSingleBitFromBoolean(RoleBitPositions.ManageYourSiteConfiguration,
                                mCanManageYourSiteConfiguration ?? false);
      }
    }
    [PropertyMetadata("")]
    public bool CanManageSecurity
    {
      get { return mCanManageSecurity ?? false; }
      set
      {
        SetPropertyValue(ref mCanManageSecurity, value, Properties.CanManageSecurity);
        SetSingleBitFromBoolean(RoleBitPositions.ManageSecurity, mCanManageSecurity ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanManageWallboards
    {
      get { return mCanManageWallboards ?? false; }
      set
      {
        SetPropertyValue(ref mCanManageWallboards, value, Properties.CanManageWallboards);
        SetSingleBitFromBoolean(RoleBitPositions.ManageWallBoards, mCanManageWallboards ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessACDInspector
    {
      get { return mCanAccessACDInspector ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessACDInspector, value, Properties.CanAccessACDInspector);
        SetSingleBitFromBoolean(RoleBitPositions.AccessACDInspector, mCanAccessACDInspector ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessSMDRInspector
    {
      get { return mCanAccessSMDRInspector ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessSMDRInspector, value, Properties.CanAccessSMDRInspector);
        SetSingleBitFromBoolean(RoleBitPositions.AccessSMDRInspector, mCanAccessSMDRInspector ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessAuditor
    {
      get { return mCanAccessAuditor ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessAuditor, value, Properties.CanAccessAuditor);
        // A flag's name need not match the RoleBitPositions value it drives. This one sets or
        // clears AccessSuperAuditor, and LoadFields and ResetAccessMask use the same pairing.
        SetSingleBitFromBoolean(RoleBitPositions.AccessSuperAuditor, mCanAccessAuditor ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessRealtimeChat
    {
      get { return mCanAccessRTChat ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessRTChat, value, Properties.CanAccessRealtimeChat);
        SetSingleBitFromBoolean(RoleBitPositions.AccessRealTimeChat, mCanAccessRTChat ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessContacts
    {
      get { return mCanAccessContacts ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessContacts, value, Properties.CanAccessContacts);
        // Drives the ManageContacts bit, not a bit named after contacts access; the same pairing
        // appears in LoadFields and ResetAccessMask.
        SetSingleBitFromBoolean(RoleBitPositions.ManageContacts, mCanAccessContacts ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanChangeMyState
    {
      get { return mCanChangeMyState ?? false; }
      set
      {
        SetPropertyValue(ref mCanChangeMyState, value, Properties.CanChangeMyState);
        SetSingleBitFromBoolean(RoleBitPositions.ManageLoggedInUserInRealTimeInteractive, mCanChangeMyState ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanChangeDeviceState
    {
      get { return mCanChangeDeviceState ?? false; }
      set
      {
        SetPropertyValue(ref mCanChangeDeviceState, value, Properties.CanChangeDeviceState);
        // Drives ManageRealTimeInteractive, while CanChangeMyState drives
        // ManageLoggedInUserInRealTimeInteractive. The two flags are independent bits.
        SetSingleBitFromBoolean(RoleBitPositions.ManageRealTimeInteractive, mCanChangeDeviceState ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessForecasting
    {
      get { return mCanAccessForecasting ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessForecasting, value, Properties.CanAccessForecasting);
        SetSingleBitFromBoolean(RoleBitPositions.ManageForecasting, mCanAccessForecasting ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessLogins
    {
      get { return mCanAccessLogins ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessLogins, value, Properties.CanAccessLogins);
        SetSingleBitFromBoolean(RoleBitPositions.Manage6110Logins, mCanAccessLogins ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessMonitors
    {
      get { return mCanAccessMonitors ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessMonitors, value, Properties.CanAccessMonitors);
        SetSingleBitFromBoolean(RoleBitPositions.CreateRealTimeMonitors, mCanAccessMonitors ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessMyProfiles
    {
      get { return mCanAccessMyProfiles ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessMyProfiles, value, Properties.CanAccessMyProfiles);
        SetSingleBitFromBoolean(RoleBitPositions.CreatePersonalRealTimeProfiles, mCanAccessMyProfiles ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessSharedProfiles
    {
      get { return mCanAccessSharedProfiles ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessSharedProfiles, value, Properties.CanAccessSharedProfiles);
        SetSingleBitFromBoolean(RoleBitPositions.MarkRealTimeProfilesGlobal, mCanAccessSharedProfiles ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessCCCnIgnite
    {
      get { return mCanAccessCCCnIgnite ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessCCCnIgnite, value, Properties.CanAccessCCCnIgnite);
        SetSingleBitFromBoolean(RoleBitPositions.AccessCCC, mCanAccessCCCnIgnite ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessReporting
    {
      get { return mCanAccessReporting ?? false; }
      set
      {
        SetPropertyValue(ref mCanAccessReporting, value, Properties.CanAccessReporting);
        SetSingleBitFromBoolean(RoleBitPositions.AccessReporting, mCanAccessReporting ?? false);
      }
    }

    [PropertyMetadata("")]
    public bool CanAccessWFS
    {
      get { return mCanAccessWFS ?? false; }
      set
      {
        // One flag drives two bits: Manage6120CCS and Access6120CCS are set or cleared together.
        // LoadFields derives the flag from Manage6120CCS alone, so a stored mask with only
        // Access6120CCS set loads as false, and the next save clears that bit as well.
        SetPropertyValue(ref mCanAccessWFS, value, Properties.CanAccessWFS);
        SetSingleBitFromBoolean(RoleBitPositions.Manage6120CCS, mCanAccessWFS ?? false);
        SetSingleBitFromBoolean(RoleBitPositions.Access6120CCS, mCanAccessWFS ?? false);
      }
    }

    #endregion

    /// <summary>
    /// Overrides only to attach the RoleName column metadata; the value itself stays in the base
    /// entity.
    /// </summary>
    [PropertyMetadata("RoleName")]
    public override string Name
    {
      get { return base.Name; }
      set { base.Name = value; }
    }
    [PropertyMetadata("RoleDescription")]
    public string Description
    {
      get { return mDescription; }
      set
      {
        SetPropertyValue(ref mDescription, value, Properties.Description);
      }
    }
    /// <summary>
    /// Overrides only to attach the FKSite column metadata; the value is stored by the base entity.
    /// </summary>
    [PropertyMetadata("FKSite")]
    public override Guid SiteRefId
    {
      get { return base.SiteRefId; }
      set { base.SiteRefId = value; }
    }
    [PropertyMetadata("FKRealTimeDeviceList")]
    public Guid RealTimeVisibleDeviceListRefId
    { 
      get { return mRealTimeVisibleDeviceListRefId; }
      set
      {
        SetPropertyValue(ref mRealTimeVisibleDeviceListRefId, value, Properties.RealTimeVisibleDeviceListRefId);
      }
    }
    [PropertyMetadata("FKRealTimeInteractiveDeviceList")]
    public Guid RealTimeOperationDeviceListRefId
    {
      get { return mRealTimeOperationDeviceListRefId; }
      set
      {
        SetPropertyValue(ref mRealTimeOperationDeviceListRefId, value, Properties.RealTimeOperationDeviceListRefId);
      }
    }
    [PropertyMetadata("FKAgentGroupPresenceDeviceList")]
    public Guid PresenceControlDeviceListRefId
    {
      get { return mPresenceControlDeviceListRefId; }
      set
      {
        SetPropertyValue(ref mPresenceControlDeviceListRefId, value, Properties.PresenceControlDeviceListRefId);
      }
    }
    /// <summary>
    /// Security list whose members are the reports this role may see. When it is set,
    /// GetReportsForGroupClassifierRole restricts reports to the IDs of those members.
    /// </summary>
    [PropertyMetadata("FKReportList")]
    public Guid ReportList
    {
      get { return mFKReportList; }
      set { SetPropertyValue(ref mFKReportList, value, Properties.ReportList); }
    }
    /// <summary>
    /// GetSecureDevicesForReporting returns null while this is Guid.Empty.
    /// </summary>
    [PropertyMetadata("FKReportDeviceList")]
    public Guid ReportDeviceList
    {
      get { return mFKReportDeviceList; }
      set { SetPropertyValue(ref mFKReportDeviceList, value, Properties.ReportDeviceList); }
    }
    [PropertyMetadata("FKRealTimeGlobalProfileList")]
    public Guid GlobalProfileList
    {
      get { return mFKRealTimeGlobalProfileList; }
      set { SetPropertyValue(ref mFKRealTimeGlobalProfileList, value, Properties.GlobalProfileList); }
    }
    [PropertyMetadata("FKRealTimeMonitorList")]
    public Guid RealTimeMonitorList
    {
      get { return mFKRealTimeMonitorList; }
      set { SetPropertyValue(ref mFKRealTimeMonitorList, value, Properties.RealTimeMonitorList); }
    }
    [PropertyMetadata("FKSiteList")]
    public Guid SiteList
    {
      get { return mFKSiteList; }
      set { SetPropertyValue(ref mFKSiteList, value, Properties.SiteList); }
    }
    [PropertyMetadata("FKRealTimeUserChatList")]
    public Guid RealTimeUserChatList
    {
      get { return mFKRealTimeUserChatList; }
      set { SetPropertyValue(ref mFKRealTimeUserChatList, value, Properties.RealTimeUserChatList); }
    }
    [PropertyMetadata("FKCardDesignList")]
    public Guid CardDesignList
    {
      get { return mFKCardDesignList; }
      set { SetPropertyValue(ref mFKCardDesignList, value, Properties.CardDesignList); }
    }
    [PropertyMetadata("FKSilentMonitorDeviceList")]
    public Guid SilentMonitorDeviceList
    {
      get { return mFKSilentMonitorDeviceList; }
      set { SetPropertyValue(ref mFKSilentMonitorDeviceList, value, Properties.SilentMonitorDeviceList); }
    }
    [PropertyMetadata("RoleType")]
    public int RoleType
    {
      get { return mRoleType; }
      set
      {
        SetPropertyValue(ref mRoleType, value, Properties.RoleType);
      }
    }
    /// <summary>
    /// Setting this does not refresh the cached Can* flags; only LoadFields decodes them from the
    /// mask. Code that changes the mask directly should expect the flags to keep their earlier
    /// values.
    /// </summary>
    [PropertyMetadata("AccessMask")]
    public long AccessMask
    {
      get { return mAccessMask; }
      set
      {
        SetPropertyValue(ref mAccessMask, value, Properties.AccessMask);
      }
    }

    [PropertyMetadata("AccessMask2")]
    public int AccessMask2
    {
      get { return mAccessMask2; }
      set
      {
        SetPropertyValue(ref mAccessMask2, value, Properties.AccessMask2);
      }
    }

    [PropertyMetadata("MaxActivity")]
    public int MaxActivity
    {
      get { return mMaxActivity; }
      set
      {
        SetPropertyValue(ref mMaxActivity, value, Properties.MaxActivity);
      }
    }
    [PropertyMetadata("IsSystem")]
    public bool IsSystem
    {
      get { return mIsSystem; }
      set
      {
        SetPropertyValue(ref mIsSystem, value, Properties.IsSystem);
      }
    }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Used by EmptySecurityRole and Properties.Local to build a role that carries only the
        /// field defaults declared above.
        /// </summary>
        private SecurityRole()
    {
    }
    /// <summary>
    /// Builds a role for a known ID; the ID is handed to the base entity unchanged.
    /// </summary>
    internal SecurityRole(Guid id)
      : base(id)
    {
    }

    /// <summary>
    /// Passes the query result and the child flag to the base entity, which owns how the row is
    /// consumed.
    /// </summary>
    public SecurityRole(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
    {
    }

    #endregion

    #region Validation

    /// <summary>
    /// Registers three checks, all at priority 1, plus one dependency. The description is required.
    /// The site configuration warning is attached to CanManageYourSiteConfiguration, and the import
    /// error to MayImportContacts, so each message appears on the flag it guards.
    /// </summary>
    protected override void AddBusinessRules()
    {
      ValidationRules.AddRule(CommonRules.StringRequired,
                              new RuleArgs(Properties.Description)
                              {
                                Description =
                                  BusinessObjects.Properties.Resources.ErrorDescriptionRequired
                              }, 1);
      // Warning severity: in CSLA's validation, a broken rule of this severity is reported but
      // does not make the object invalid, so the role can still be saved.
      ValidationRules.AddRule<SecurityRole, RuleArgs>(CanAccessYSE,
                                                      new RuleArgs(Properties.CanManageYourSiteConfiguration,
                                                                   RuleSeverity.Warning)
                                                      {
                                                        Description =
                                                          BusinessObjects.Properties.Resources.
                                                          ErrorMayAccessYseEnterpriseConfigNone
                                                      }, 1);
      ValidationRules.AddRule<SecurityRole, RuleArgs>(CanEnableImportContacts,
                                                      new RuleArgs(Properties.MayImportContacts)
                                                      {
                                                        Description =
                                                          BusinessObjects.Properties.
                                                          Resources.ErrorMayManageContactConfigurationDisabled
                                                      }, 1);
      ValidationRules.AddDependentProperty(Properties.MayEditContacts, Properties.MayImportContacts);
    }

    /// <summary>
    /// Passes when site configuration is off, or when the enterprise level is above None. For
    /// example, CanManageYourSiteConfiguration true with MayManageEnterpriseConfiguration 0 fails
    /// and raises the warning, while levels 1 or 2 pass.
    /// </summary>
    private static bool CanAccessYSE(SecurityRole role, RuleArgs aArgs)
    {
      return !role.CanManageYourSiteConfiguration || role.MayManageEnterpriseConfiguration > 0;
    }

    /// <summary>
    /// Only one case fails: MayImportContacts true with MayEditContacts false. Every other
    /// combination passes, including both flags false.
    /// </summary>
    private static bool CanEnableImportContacts(SecurityRole role, RuleArgs aArgs)
    {
      return !role.MayImportContacts || role.MayEditContacts;
    }
    #endregion

    #region DataPortal methods
    /// <summary>
    /// Returns an empty array, so this role supplies no constraint values to the base entity.
    /// </summary>
    protected override string[] ConstraintValues()
    {
      return new string[0];
    }
    /// <summary>
    /// Assigns the backing fields directly rather than through the setters, so setter logic such as
    /// the Can* mask writes does not run while loading. Every nullable May* flag receives the
    /// stored value in place of its true default.
    /// </summary>
    protected override void LoadFields(IQueryResult aQueryResult)
    {
      mOldLastModified = aQueryResult.GetField<DateTime>(Properties.OldLastModified);
      // The mask must be read before the Can* flags at the end of this method, because those flags
      // are decoded from this field.
      mAccessMask = aQueryResult.GetField<long>(Properties.AccessMask);
      mRoleType = aQueryResult.GetField<int>(Properties.RoleType);
      mDescription = aQueryResult.GetField<string>(Properties.Description);
      mAccessMask2 = aQueryResult.GetField<int>(Properties.AccessMask2);
      mMaxActivity = aQueryResult.GetField<int>(Properties.MaxActivity);
      mIsSystem = aQueryResult.GetField<bool>(Properties.IsSystem);
      mMayUseSoftPhone = aQueryResult.GetField<bool>(Properties.MayUseSoftPhone);
      mMayUseManagementConsole = aQueryResult.GetField<bool>(Properties.MayUseManagementConsole);
      mMayManageGlobalCards = aQueryResult.GetField<bool>(Properties.MayManageGlobalCards);
      mMayManageLocalCards = aQueryResult.GetField<bool>(Properties.MayManageLocalCards);
      mMayAccessLifeCycleReports = aQueryResult.GetField<bool>(Properties.MayAccessLifeCycleReports);
      // The integer levels come back exactly as stored, so a value outside the MayManageLevel
      // range stays as it is.
      mMayManageEnterpriseConfiguration = aQueryResult.GetField<int>(Properties.MayManageEnterpriseConfiguration);
      mMayManageDeviceConfiguration = aQueryResult.GetField<int>(Properties.MayManageDeviceConfiguration);
      mMayChangePresenceOfOtherAgents = aQueryResult.GetField<bool>(Properties.MayChangePresenceOfOtherAgents);
      mMayChangePresenceOfOwnAgents = aQueryResult.GetField<bool>(Properties.MayChangePresenceOfOwnAgents);
      mMayManageVWMDeviceConfiguration = aQueryResult.GetField<int>(Properties.MayManageVWMDeviceConfiguration);
      mMayManageVWMCallflowPortDeviceConfiguration = aQueryResult.GetField<int>(Properties.MayManageVWMCallflowPortDeviceConfiguration);
      mMayManageVWMPromptDeviceConfiguration = aQueryResult.GetField<int>(Properties.MayManageVWMPromptDeviceConfiguration);
      mMayAccessEmployeePortal = aQueryResult.GetField<bool>(Properties.MayAccessEmployeePortal);
      mMayViewOtherEmployeesOfSchedule = aQueryResult.GetField<bool>(Properties.MayViewOtherEmployeesOfSchedule);
      mMayTradeShifts = aQueryResult.GetField<bool>(Properties.MayTradeShifts);
      mMayRequestAvailabilityChanges = aQueryResult.GetField<bool>(Properties.MayRequestAvailabilityChanges);
      mMayRequestTimeOff = aQueryResult.GetField<bool>(Properties.MayRequestTimeOff);
      mMayPickAndReplyContacts = aQueryResult.GetField<bool>(Properties.MayPickAndReplyContacts);
      mMayTransferContacts = aQueryResult.GetField<bool>(Properties.MayTransferContacts);
      mMayJunkContacts = aQueryResult.GetField<bool>(Properties.MayJunkContacts);
      mMayAccessConversationDetailReports = aQueryResult.GetField<bool>(Properties.MayAccessConversationDetailReports);
      mMaySeeSuggestions = aQueryResult.GetField<bool>(Properties.MaySeeSuggestions);
      mMayEditContacts = aQueryResult.GetField<bool>(Properties.MayEditContacts);
      mMayDeleteContacts = aQueryResult.GetField<bool>(Properties.MayDeleteContacts);
      mMayImportContacts = aQueryResult.GetField<bool>(Properties.MayImportContacts);
      // SiteRefId goes through the property setter because its storage belongs to the base entity.
      SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
      mRealTimeVisibleDeviceListRefId = aQueryResult.GetField<Guid>(Properties.RealTimeVisibleDeviceListRefId);
      mRealTimeOperationDeviceListRefId = aQueryResult.GetField<Guid>(Properties.RealTimeOperationDeviceListRefId);
      mPresenceControlDeviceListRefId = aQueryResult.GetField<Guid>(Properties.PresenceControlDeviceListRefId);
      mFKReportList = aQueryResult.GetField<Guid>(Properties.ReportList);
      mFKReportDeviceList = aQueryResult.GetField<Guid>(Properties.ReportDeviceList);
      mFKRealTimeGlobalProfileList = aQueryResult.GetField<Guid>(Properties.GlobalProfileList);
      mFKRealTimeMonitorList = aQueryResult.GetField<Guid>(Properties.RealTimeMonitorList);
      mFKSiteList = aQueryResult.GetField<Guid>(Properties.SiteList);
      mFKRealTimeUserChatList = aQueryResult.GetField<Guid>(Properties.RealTimeUserChatList);
      mFKCardDesignList = aQueryResult.GetField<Guid>(Properties.CardDesignList);
      mFKSilentMonitorDeviceList = aQueryResult.GetField<Guid>(Properties.SilentMonitorDeviceList);
      // Decodes each Can* flag from the freshly loaded mask. For example, if a position's value
      // were 8, a mask of 12 (binary 1100) gives true and a mask of 4 (0100) gives false.
      mCanAccessZENVAFENWeb = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessWebSite);
      mCanManageEnterpriseConfiguration = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageEnterpriseConfiguration);
      mCanManageYourSiteConfiguration = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageYourSiteConfiguration);
      mCanManageSecurity = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageSecurity);
      mCanManageWallboards = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageWallBoards);
      mCanAccessACDInspector = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessACDInspector);
      mCanAccessSMDRInspector = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessSMDRInspector);
      mCanAccessAuditor = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessSuperAuditor);
      mCanAccessRTChat = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessRealTimeChat);
      mCanAccessContacts = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageContacts);
      mCanChangeMyState = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageLoggedInUserInRealTimeInteractive);
      mCanAccessForecasting = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageForecasting);
      mCanAccessLogins = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.Manage6110Logins);
      mCanAccessMonitors = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.CreateRealTimeMonitors);
      mCanAccessMyProfiles = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.CreatePersonalRealTimeProfiles);
      mCanAccessSharedProfiles = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.MarkRealTimeProfilesGlobal);
      mCanAccessCCCnIgnite = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessCCC);
      mCanAccessReporting = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.AccessReporting);
      // CanAccessWFS is decoded from Manage6120CCS only; the Access6120CCS bit is not consulted
      // when loading.
      mCanAccessWFS = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.Manage6120CCS);
      mCanChangeDeviceState = GetBooleanFromSingleBit(mAccessMask, RoleBitPositions.ManageRealTimeInteractive);
    }

    /// <summary>
    /// Writes every Can* flag back into its bit or bits, using the same pairing as the setters and
    /// LoadFields. A null flag counts as false and clears its bit.
    /// </summary>
    private void ResetAccessMask()
    {
      SetSingleBitFromBoolean(RoleBitPositions.AccessWebSite, mCanAccessZENVAFENWeb ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageEnterpriseConfiguration,
                              mCanManageEnterpriseConfiguration ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageYourSiteConfiguration, mCanManageYourSiteConfiguration ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageSecurity, mCanManageSecurity ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageWallBoards, mCanManageWallboards ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.AccessACDInspector, mCanAccessACDInspector ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.AccessSMDRInspector, mCanAccessSMDRInspector ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.AccessSuperAuditor, mCanAccessAuditor ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.AccessRealTimeChat, mCanAccessRTChat ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageContacts, mCanAccessContacts ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageLoggedInUserInRealTimeInteractive, mCanChangeMyState ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageForecasting, mCanAccessForecasting ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.Manage6110Logins, mCanAccessLogins ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.CreateRealTimeMonitors, mCanAccessMonitors ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.CreatePersonalRealTimeProfiles, mCanAccessMyProfiles ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.MarkRealTimeProfilesGlobal, mCanAccessSharedProfiles ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.AccessCCC, mCanAccessCCCnIgnite ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.AccessReporting, mCanAccessReporting ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.Manage6120CCS, mCanAccessWFS ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.Access6120CCS, mCanAccessWFS ?? false);
      SetSingleBitFromBoolean(RoleBitPositions.ManageRealTimeInteractive, mCanChangeDeviceState ?? false);
    }

    /// <summary>
    /// Fills the save parameters in a fixed order. Both timestamps are set to the current UTC time,
    /// then the mask is rebuilt from the flags, then every column value is added.
    /// </summary>
    protected override void AdditionalParams(IDictionary<string, object> aParams)
    {
            // Both timestamps are added on every call, whatever values the role currently holds.
            AddParamTo(aParams, "Created", DateTime.UtcNow);
      AddParamTo(aParams, Properties.OldLastModified, DateTime.UtcNow);
      // The mask is rebuilt from the cached flags right before it is written, so AccessMask always
      // matches the Can* properties at save time. Without this, a mask set directly through
      // AccessMask could disagree with the flags. Example: with only CanAccessZENVAFENWeb and
      // CanAccessReporting true, every other mapped bit is cleared. Bits not covered by any flag
      // keep their current value.
      ResetAccessMask();
      // Read after ResetAccessMask, so the parameter carries the rebuilt mask rather than the
      // value held before the save.
      AddParamTo(aParams, Properties.AccessMask, AccessMask);
      AddParamTo(aParams, Properties.RoleType, RoleType);
      AddParamTo(aParams, Properties.Description, Description);
      AddParamTo(aParams, Properties.AccessMask2, AccessMask2);
      AddParamTo(aParams, Properties.MaxActivity, MaxActivity);
      AddParamTo(aParams, Properties.IsSystem, IsSystem);
      AddParamTo(aParams, Properties.MayUseSoftPhone, MayUseSoftPhone);
      AddParamTo(aParams, Properties.MayUseManagementConsole, MayUseManagementConsole);
      AddParamTo(aParams, Properties.MayManageGlobalCards, MayManageGlobalCards);
      AddParamTo(aParams, Properties.MayManageLocalCards, MayManageLocalCards);
      AddParamTo(aParams, Properties.MayAccessLifeCycleReports, MayAccessLifeCycleReports);
      AddParamTo(aParams, Properties.MayManageEnterpriseConfiguration, MayManageEnterpriseConfiguration);
      AddParamTo(aParams, Properties.MayManageDeviceConfiguration, MayManageDeviceConfiguration);
      AddParamTo(aParams, Properties.MayChangePresenceOfOtherAgents, MayChangePresenceOfOtherAgents);
      AddParamTo(aParams, Properties.MayChangePresenceOfOwnAgents, MayChangePresenceOfOwnAgents);
      // The field and the property hold the same value, since the getter returns the field
      // unchanged.
      AddParamTo(aParams, Properties.MayManageVWMDeviceConfiguration, mMayManageVWMDeviceConfiguration);
      AddParamTo(aParams, Properties.MayManageVWMCallflowPortDeviceConfiguration, MayManageVWMCallflowPortDeviceConfiguration);
      AddParamTo(aParams, Properties.MayManageVWMPromptDeviceConfiguration, MayManageVWMPromptDeviceConfiguration);
      AddParamTo(aParams, Properties.MayAccessEmployeePortal, MayAccessEmployeePortal);
      AddParamTo(aParams, Properties.MayViewOtherEmployeesOfSchedule, MayViewOtherEmployeesOfSchedule);
      AddParamTo(aParams, Properties.MayTradeShifts, MayTradeShifts);
      AddParamTo(aParams, Properties.MayRequestAvailabilityChanges, MayRequestAvailabilityChanges);
      AddParamTo(aParams, Properties.MayRequestTimeOff, MayRequestTimeOff);
      AddParamTo(aParams, Properties.MayPickAndReplyContacts, MayPickAndReplyContacts);
      AddParamTo(aParams, Properties.MayTransferContacts, MayTransferContacts);
      AddParamTo(aParams, Properties.MayJunkContacts, MayJunkContacts);
      AddParamTo(aParams, Properties.MayEditContacts, MayEditContacts);
      AddParamTo(aParams, Properties.MayDeleteContacts, MayDeleteContacts);
      AddParamTo(aParams, Properties.MayImportContacts, MayImportContacts);
      AddParamTo(aParams, Properties.MayAccessConversationDetailReports, MayAccessConversationDetailReports);
      AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
      AddParamTo(aParams, Properties.MaySeeSuggestions, MaySeeSuggestions);
      // A list reference is added only when it is set. A Guid.Empty reference is left out of the
      // dictionary rather than sent as an empty Guid, and each check below follows the same rule.
      if (!RealTimeVisibleDeviceListRefId.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.RealTimeVisibleDeviceListRefId, RealTimeVisibleDeviceListRefId);
      }
      if (!RealTimeOperationDeviceListRefId.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.RealTimeOperationDeviceListRefId, RealTimeOperationDeviceListRefId);
      }
      if (!PresenceControlDeviceListRefId.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.PresenceControlDeviceListRefId, PresenceControlDeviceListRefId);
      }
      if (!ReportList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.ReportList, ReportList);
      }
      if (!ReportDeviceList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.ReportDeviceList, ReportDeviceList);
      }
      if (!GlobalProfileList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.GlobalProfileList, GlobalProfileList);
      }
      if (!RealTimeMonitorList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.RealTimeMonitorList, RealTimeMonitorList);
      }
      if (!SiteList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.SiteList, SiteList);
      }
      if (!RealTimeUserChatList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.RealTimeUserChatList, RealTimeUserChatList);
      }
      if (!CardDesignList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.CardDesignList, CardDesignList);
      }
      if (!SilentMonitorDeviceList.Equals(Guid.Empty))
      {
        AddParamTo(aParams, Properties.SilentMonitorDeviceList, SilentMonitorDeviceList);
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Treats the RoleBitPositions value as a bit mask, not a shift count. To set, it ORs the value
    /// in; to clear, it ANDs with the value's complement. For example, a mask of 5 (0101) with
    /// value 4 and bOn false gives 1 (0001), and with value 2 and bOn true gives 7 (0111).
    /// </summary>
    private void SetSingleBitFromBoolean(RoleBitPositions bitPos, bool bOn)
    {
      var lBitPos = (long)bitPos;
      if (bOn)
      {
        mAccessMask = mAccessMask | lBitPos;
      }
      else
      {
        mAccessMask = mAccessMask & ~lBitPos;
      }
    }

    /// <summary>
    /// True only when every bit of the value is present in the mask. For example, mask 6 (0110)
    /// with value 4 gives true, and mask 6 with value 1 gives false.
    /// </summary>
    private static bool GetBooleanFromSingleBit(long lMask, RoleBitPositions lBitPos)
    {
      return (lMask & (long)lBitPos) == (long)lBitPos;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Looks up each distinct role ID of the identity in LookUpManager.SecurityRoles and drops null
    /// results. Duplicate IDs therefore yield one role each, and the list can be shorter than the
    /// identity's ID list.
    /// </summary>
    public static List<SecurityRole> GetSecurityRolesForUserIdentity(UserIdentity aUserIdentity)
    {
      return aUserIdentity.SecurityRoleIDs.Distinct().Select(
        securityRoleId => LookUpManager.SecurityRoles[securityRoleId]).Where(role => role != null).ToList();
    }
    /// <summary>
    /// Runs GetSecurityRoleAuthorizationDataCommand through the data portal with this role's ID and
    /// EmployeeId, and returns the command's Result. EmployeeId is neither loaded nor saved, so the
    /// caller must set it before calling.
    /// </summary>
    public DSAuthorization GetAuthorizationData()
    {
      return
        DataPortal.Execute(new GetSecurityRoleAuthorizationDataCommand(ID, EmployeeId)).Result;
    }

    #endregion

    #region DeviceListTypes

    /// <summary>
    /// Device list type names. GetAffectedDeviceListIds places each name into both a table name and
    /// a column name, so a new entry needs a tblSecurity_DeviceList_{name}_Members table that has
    /// an FK{name} column.
    /// </summary>
    private static readonly string[] mDeviceListTypes = new[]
                                                          {
                                                            "AccountCodeGroup", "AgentGroup", "Division", "DNISGroup",
                                                            "EmployeeGroup", "ExtensionDivision",
                                                            "ExtensionGroup", "iQueueActionGroup",
                                                            "iQueueVoiceCallBackQueueGroup",
                                                            "iQueueWebCallbackQueueGroup", "QueueGroup", "Team",
                                                            "TrunkGroup"
                                                          };

    /// <summary>
    /// Per-instance value read only by GetAuthorizationData. It is not a registered property, and
    /// LoadFields and AdditionalParams do not touch it.
    /// </summary>
    public Guid EmployeeId { get; set; }

    [PropertyMetadata("")]
    public static string[] DeviceListTypes
    {
      // Returns the shared static array itself, not a copy. An element written through it changes
      // which tables GetAffectedDeviceListIds queries for every caller.
      get { return mDeviceListTypes; }
    }
    /// <summary>
    /// Creates its own DbWrapper, finds every device list that contains the device, and re-saves
    /// the roles that use those lists.
    /// </summary>
    public static void UpdateChangedSecurityRolesForGroup(Guid deviceId)
    {
      UpdateAffectedSecurityRoles(
        GetAffectedDeviceListIds(new DbWrapper(), deviceId));
    }
    /// <summary>
    /// Same flow as the overload above, but queries through the caller's wrapper.
    /// </summary>
    internal static void UpdateChangedSecurityRolesForGroup(IDbWrapper wrapper, Guid deviceId, string modifiedBy)
    {
      UpdateAffectedSecurityRoles(
        GetAffectedDeviceListIds(wrapper, deviceId));
    }

    /// <summary>
    /// Does nothing for an empty sequence. Otherwise it adds one security list filter per ID to a
    /// single collection, loads the matching roles, stamps each one and marks it dirty, and saves
    /// them together. The sequence is walked twice, once by Any and once by ForEach.
    /// </summary>
    internal static void UpdateAffectedSecurityRoles(IEnumerable<Guid> securityListIds)
    {
      if (securityListIds.Any())
      {
        SecurityRoleCollection affectedSecurityRoles = new SecurityRoleCollection();
        securityListIds.ForEach(securityListId => affectedSecurityRoles.WhereContainsSecurityList(securityListId));
        affectedSecurityRoles.Load();
        foreach (SecurityRole role in affectedSecurityRoles.Cast<SecurityRole>())
        {
          // AdditionalParams stamps the time again during the save. MarkDirty is what makes each
          // role part of the save even when nothing else changed.
          role.OldLastModified = DateTime.UtcNow;
          role.MarkDirty();
        }
        affectedSecurityRoles.Save(true);
      }
    }

    #region GetAffectedDeviceListIds

    /// <summary>
    /// Returns the IDs of every device list, across all types in mDeviceListTypes, whose member
    /// table contains deviceId. The result is fully read into a list before the connection is
    /// disposed. UNION removes duplicates, so a list found through several types appears once.
    /// </summary>
    public static IEnumerable<Guid> GetAffectedDeviceListIds(IDbWrapper wrapper, Guid deviceId)
    {
      using (IDbConnection conn = wrapper.CreateConnection())
      {
        conn.Open();
        using (IDbCommand cmd = conn.CreateCommand())
        {
          StringBuilder commandText = new StringBuilder();
          // Emits one select per type, each followed by the separator. For Team this gives: select
          // distinct FKDeviceList from tblSecurity_DeviceList_Team_Members where FKTeam =
          // '<deviceId>' union. Format argument 3 fills the selected column and argument 2 fills
          // the separator.
          mDeviceListTypes.ForEach(
            tableName =>
            commandText.AppendFormat("select distinct {3} from tblSecurity_DeviceList_{0}_Members where FK{0} = '{1}'{2}",
                                     tableName, deviceId, " union ", "FKDeviceList"));
          // Removes the separator after the last select so the statement ends with a complete
          // query. With the 13 types this leaves 13 selects joined by 12 unions.
          StringUtil.RemoveLast(commandText, " union ".Length);
          cmd.CommandText = commandText.ToString();
          var deviceLists = new List<Guid>();
          using (var queryResult = new QueryResult(cmd.ExecuteReader()))
          {
            while (queryResult.NextRecord())
            {
              // Every select names the same column, so the unioned result has just FKDeviceList to
              // read.
              deviceLists.Add(queryResult.GetField<Guid>("FKDeviceList"));
            }
          }
          return deviceLists;
        }
      }
    }
    #endregion

    #region GetReportsForEntityClassifierRole
    /// <summary>
    /// Builds a report collection filtered by classifier and node family. When ReportList is set,
    /// it also restricts report IDs to the members of that security list; when it is Guid.Empty, no
    /// member restriction applies. The collection is returned with its filters in place but is not
    /// loaded here.
    /// </summary>
    public ReportCollection GetReportsForGroupClassifierRole(ReportGroupClassifier groupClassifier,
                                                             NodeFamilies nodeFamily)
    {
      var reports = new ReportCollection();
      reports.Where(ReportType.Properties.ReportGroupClassifier, groupClassifier).Where(
        ReportType.Properties.NodeFamily, nodeFamily);
      if (!ReportList.Equals(Guid.Empty))
      {
        SecurityList lReportList = EntityMembership<SecurityList,
          SecurityListMember, SecurityListMemberCollection>.GetByID(ReportList);
        // Loads the list's members so the projection below has the report IDs to read.
        lReportList.LoadMembers();
        reports.WhereIn(ReportType.Properties.ID, lReportList.Members.Select(report => report.ID).ToList());
      }
      return reports;
    }

    #endregion

    #region GetSecureDevicesForReporting

    /// <summary>
    /// Returns null when no report device list is set. Otherwise it returns a new AgentCollection
    /// for Agent and null for every other device type. The returned collection carries no filter
    /// taken from the list.
    /// </summary>
    public IEntityCollection GetSecureDevicesForReporting(DeviceTypes deviceType)
    {
      if (ReportDeviceList.Equals(Guid.Empty))
      {
        return null;
      }
      IEntityCollection lEntityCollection = null;
      if (deviceType == DeviceTypes.Agent)
      {
        lEntityCollection = new AgentCollection();
      }
      return lEntityCollection;
    }
    #endregion
    #endregion
    #region Nested type: Properties
    /// <summary>
    /// Static registry of property metadata. Each public field holds a PropertyInfo with its
    /// display text and database column, assigned once in the static constructor below.
    /// </summary>
    public static class Properties
    {
      #region Fields

      /// <summary>
      /// Instance built on first use only to reach the field manager's list of registered
      /// properties.
      /// </summary>
      private static SecurityRole local;
      /// <summary>
      /// Name-to-info lookup built on the first GetAll call and then reused.
      /// </summary>
      private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
      /// <summary>
      /// Guards creation of the Local instance.
      /// </summary>
      private static readonly object sync = new object();
      /// <summary>
      /// Guards the one-time build of mPropInfoLookup.
      /// </summary>
      private static readonly object lLookupSync = new object();

      #region Generated Properties

      public static PropertyInfo<string> Name;
      public static PropertyInfo<string> Description;
      public static PropertyInfo<Guid> SiteRefId;
      public static PropertyInfo<Guid> RealTimeVisibleDeviceListRefId;
      public static PropertyInfo<Guid> RealTimeOperationDeviceListRefId;
      public static PropertyInfo<Guid> PresenceControlDeviceListRefId;
      public static PropertyInfo<Guid> ReportList;
      public static PropertyInfo<Guid> ReportDeviceList;
      public static PropertyInfo<Guid> GlobalProfileList;
      public static PropertyInfo<Guid> RealTimeMonitorList;
      public static PropertyInfo<Guid> SiteList;
      public static PropertyInfo<Guid> RealTimeUserChatList;
      public static PropertyInfo<Guid> CardDesignList;
      public static PropertyInfo<Guid> SilentMonitorDeviceList;
      public static PropertyInfo<int> RoleType;
      public static PropertyInfo<long> AccessMask;
      public static PropertyInfo<int> AccessMask2;
      public static PropertyInfo<int> MaxActivity;
      public static PropertyInfo<bool> IsSystem;

      #endregion

      #region Compressed

      public static PropertyInfo<bool> MayUseSoftPhone;
      public static PropertyInfo<bool> MayUseManagementConsole;
      public static PropertyInfo<bool> MayManageGlobalCards;
      public static PropertyInfo<bool> MayManageLocalCards;
      public static PropertyInfo<bool> MayAccessLifeCycleReports;
      public static PropertyInfo<int> MayManageEnterpriseConfiguration;
      public static PropertyInfo<int> MayManageDeviceConfiguration;
      public static PropertyInfo<bool> MayChangePresenceOfOtherAgents;
      public static PropertyInfo<bool> MayChangePresenceOfOwnAgents;
      public static PropertyInfo<int> MayManageVWMDeviceConfiguration;
      public static PropertyInfo<int> MayManageVWMCallflowPortDeviceConfiguration;
      public static PropertyInfo<int> MayManageVWMPromptDeviceConfiguration;
      public static PropertyInfo<bool> MayAccessEmployeePortal;
      public static PropertyInfo<bool> MayViewOtherEmployeesOfSchedule;
      public static PropertyInfo<bool> MayTradeShifts;
      public static PropertyInfo<bool> MayRequestAvailabilityChanges;
      public static PropertyInfo<bool> MayRequestTimeOff;
      public static PropertyInfo<bool> MayPickAndReplyContacts;
      public static PropertyInfo<bool> MayTransferContacts;
      public static PropertyInfo<bool> MayJunkContacts;
      public static PropertyInfo<DateTime> OldLastModified;
      public static PropertyInfo<bool> MayAccessConversationDetailReports;
      public static PropertyInfo<bool> MaySeeSuggestions;
      public static PropertyInfo<bool> MayEditContacts;
      public static PropertyInfo<bool> MayDeleteContacts;
      public static PropertyInfo<bool> MayImportContacts;

      // Bit Mask Access
      public static PropertyInfo<bool> CanAccessZENVAFENWeb;
      public static PropertyInfo<bool> CanManageEnterpriseConfiguration;
      public static PropertyInfo<bool> CanManageYourSiteConfiguration;
      public static PropertyInfo<bool> CanManageSecurity;
      public static PropertyInfo<bool> CanManageWallboards;

      public static PropertyInfo<bool> CanAccessACDInspector;
      public static PropertyInfo<bool> CanAccessSMDRInspector;
      public static PropertyInfo<bool> CanAccessAuditor;
      public static PropertyInfo<bool> CanAccessRealtimeChat;
      public static PropertyInfo<bool> CanAccessContacts;
      public static PropertyInfo<bool> CanChangeMyState;
      public static PropertyInfo<bool> CanChangeDeviceState;
      public static PropertyInfo<bool> CanAccessForecasting;
      public static PropertyInfo<bool> CanAccessLogins;
      public static PropertyInfo<bool> CanAccessMonitors;
      public static PropertyInfo<bool> CanAccessMyProfiles;
      public static PropertyInfo<bool> CanAccessSharedProfiles;
      public static PropertyInfo<bool> CanAccessCCCnIgnite;
      public static PropertyInfo<bool> CanAccessReporting;
      public static PropertyInfo<bool> CanAccessWFS;

      #endregion
      public static PropertyInfo<Guid> ID;
      public static PropertyInfo<DateTime> Created;
      public static PropertyInfo<DateTime> LastModified;
      public static PropertyInfo<string> CreatedBy;
      public static PropertyInfo<string> LastModifiedBy;
      #endregion

      #region Private Methods

      private static SecurityRole Local
      {
        get
        {
          // Creates the instance under sync while it is still null, and returns the cached
          // instance on later calls.
          if (local == null)
          {
            lock (sync)
            {
              local = new SecurityRole();
            }
          }
          return local;
        }
      }
      #endregion

      #region Init
      /// <summary>
      /// Called from SecurityRole's static constructor, after this class's static constructor has
      /// run. It copies the RoleName and Pkey column names onto the base entity's Name and ID
      /// infos, so base code reads the right columns.
      /// </summary>
      internal static void Initialize()
      {
        Entity<SecurityRole>.Properties.Name.FieldName = Name.FieldName;
        Entity<SecurityRole>.Properties.ID.FieldName = ID.FieldName;
      }
      /// <summary>
      /// Registers each property with its name, its display text (from resources or the name
      /// itself), its column name and its column type. The assignments fill the public fields above
      /// before any of them is read.
      /// </summary>
      static Properties()
      {
        // Name maps to RoleName, Description to RoleDescription and SiteRefId to FKSite, matching
        // the PropertyMetadata on the overrides above.
        Name = RegisterProperty(new PropertyInfo<string>("Name",
        BusinessObjects.Properties.Resources.Name) { FieldName = "RoleName", FieldType = typeof(string) });
        Description = RegisterProperty(new PropertyInfo<string>("Description",
        BusinessObjects.Properties.Resources.Description) { FieldName = "RoleDescription", FieldType = typeof(string) });
        SiteRefId = RegisterProperty(new PropertyInfo<Guid>("SiteRefId",
        BusinessObjects.Properties.Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });
        RealTimeVisibleDeviceListRefId = RegisterProperty(new PropertyInfo<Guid>("RealTimeVisibleDeviceListRefId",
        "RealTimeVisibleDeviceListRefId") { FieldName = "FKRealTimeDeviceList", FieldType = typeof(Guid) });
        RealTimeOperationDeviceListRefId = RegisterProperty(new PropertyInfo<Guid>("RealTimeOperationDeviceListRefId",
        "RealTimeOperationDeviceListRefId") { FieldName = "FKRealTimeInteractiveDeviceList", FieldType = typeof(Guid) });
        PresenceControlDeviceListRefId = RegisterProperty(new PropertyInfo<Guid>("PresenceControlDeviceListRefId",
        "PresenceControlDeviceListRefId") { FieldName = "FKAgentGroupPresenceDeviceList", FieldType = typeof(Guid) });
        ReportList = RegisterProperty(new PropertyInfo<Guid>("ReportList",
        "ReportList") { FieldName = "FKReportList", FieldType = typeof(Guid) });
        ReportDeviceList = RegisterProperty(new PropertyInfo<Guid>("ReportDeviceList",
        "ReportDeviceList") { FieldName = "FKReportDeviceList", FieldType = typeof(Guid) });
        GlobalProfileList = RegisterProperty(new PropertyInfo<Guid>("GlobalProfileList",
        "GlobalProfileList") { FieldName = "FKRealTimeGlobalProfileList", FieldType = typeof(Guid) });
        RealTimeMonitorList = RegisterProperty(new PropertyInfo<Guid>("RealTimeMonitorList",
        "RealTimeMonitorList") { FieldName = "FKRealTimeMonitorList", FieldType = typeof(Guid) });
        SiteList = RegisterProperty(new PropertyInfo<Guid>("SiteList", "SiteList") { FieldName = "FKSiteList", FieldType = typeof(Guid) });
        RealTimeUserChatList = RegisterProperty(new PropertyInfo<Guid>("RealTimeUserChatList",
        "RealTimeUserChatList") { FieldName = "FKRealTimeUserChatList", FieldType = typeof(Guid) });
        CardDesignList =
          RegisterProperty(new PropertyInfo<Guid>("CardDesignList", "CardDesignList") { FieldName = "FKCardDesignList", FieldType = typeof(Guid) });
        SilentMonitorDeviceList = RegisterProperty(new PropertyInfo<Guid>("SilentMonitorDeviceList",
        "SilentMonitorDeviceList") { FieldName = "FKSilentMonitorDeviceList", FieldType = typeof(Guid) });
        RoleType = RegisterProperty(new PropertyInfo<int>("RoleType", "RoleType") { FieldName = "RoleType", FieldType = typeof(int) });
        AccessMask = RegisterProperty(new PropertyInfo<long>("AccessMask", "AccessMask") { FieldName = "AccessMask", FieldType = typeof(long) });
        AccessMask2 = RegisterProperty(new PropertyInfo<int>("AccessMask2", "AccessMask2") { FieldName = "AccessMask2", FieldType = typeof(int) });
        MaxActivity = RegisterProperty(new PropertyInfo<int>("MaxActivity", "MaxActivity") { FieldName = "MaxActivity", FieldType = typeof(int) });
        IsSystem = RegisterProperty(new PropertyInfo<bool>("IsSystem", "IsSystem") { FieldName = "IsSystem", FieldType = typeof(bool) });
        MayUseSoftPhone = RegisterProperty(new PropertyInfo<bool>("MayUseSoftPhone",
        "MayUseSoftPhone") { FieldName = "MayUseSoftPhone", FieldType = typeof(bool) });
        MayUseManagementConsole = RegisterProperty(new PropertyInfo<bool>("MayUseManagementConsole",
        "MayUseManagementConsole") { FieldName = "MayUseManagementConsole", FieldType = typeof(bool) });
        // The property name differs from the column MayManageGlobalCardDesigner; the instance
        // property's PropertyMetadata names the same column.
        MayManageGlobalCards =
          RegisterProperty(new PropertyInfo<bool>("MayManageGlobalCards", "MayManageGlobalCards") { FieldName = "MayManageGlobalCardDesigner", FieldType = typeof(bool) });
        MayManageLocalCards = RegisterProperty(new PropertyInfo<bool>("MayManageLocalCards",
        "MayManageLocalCards") { FieldName = "MayManageLocalCardDesigner", FieldType = typeof(bool) });
        MayAccessLifeCycleReports = RegisterProperty(new PropertyInfo<bool>("MayAccessLifeCycleReports",
        "MayAccessLifeCycleReports") { FieldName = "MayAccessLifeCycleReports", FieldType = typeof(bool) });
        MayManageEnterpriseConfiguration = RegisterProperty(new PropertyInfo<int>("MayManageEnterpriseConfiguration",
        "MayManageEnterpriseConfiguration") { FieldName = "MayManageEnterpriseConfig", FieldType = typeof(int) });
        MayManageDeviceConfiguration = RegisterProperty(new PropertyInfo<int>("MayManageDeviceConfiguration",
        "MayManageDeviceConfiguration") { FieldName = "MayManageDeviceConfig", FieldType = typeof(int) });
        MayChangePresenceOfOtherAgents =
          RegisterProperty(new PropertyInfo<bool>("MayChangePresenceOfOtherAgents",
                                                  "MayChangePresenceOfOtherAgents") { FieldName = "MayChangePresenceOfOtherAgents", FieldType = typeof(bool) });
        MayChangePresenceOfOwnAgents = RegisterProperty(new PropertyInfo<bool>("MayChangePresenceOfOwnAgents",
        "MayChangePresenceOfOwnAgents") { FieldName = "MayChangePresenceOfOwnAgent", FieldType = typeof(bool) });
        MayManageVWMDeviceConfiguration = RegisterProperty(new PropertyInfo<int>("MayManageVWMDeviceConfiguration",
        "MayManageVWMDeviceConfiguration") { FieldName = "ManageVWMDeviceConfiguration", FieldType = typeof(int) });
        MayManageVWMCallflowPortDeviceConfiguration =
          RegisterProperty(new PropertyInfo<int>("MayManageVWMCallflowPortDeviceConfiguration",
                                                 "MayManageVWMCallflowPortDeviceConfiguration")
                           { FieldName = "ManageVWMCallflowPortDeviceConfiguration", FieldType = typeof(int) });
        MayManageVWMPromptDeviceConfiguration =
          RegisterProperty(new PropertyInfo<int>("MayManageVWMPromptDeviceConfiguration",
                                                 "MayManageVWMPromptDeviceConfiguration")
                           { FieldName = "MayManageVWMPromptDeviceConfiguration", FieldType = typeof(int) });
        MayAccessEmployeePortal = RegisterProperty(new PropertyInfo<bool>("MayAccessEmployeePortal",
        "MayAccessEmployeePortal") { FieldName = "MayAccessEmployeePortal", FieldType = typeof(bool) });
        MayViewOtherEmployeesOfSchedule =
          RegisterProperty(new PropertyInfo<bool>("MayViewOtherEmployeesOfSchedule",
                                                  "MayViewOtherEmployeesOfSchedule") { FieldName = "MayViewOtherEmployeesOfSchedule", FieldType = typeof(bool) });
        MayTradeShifts = RegisterProperty(new PropertyInfo<bool>("MayTradeShifts", "MayTradeShifts") { FieldName = "MayTradeShifts", FieldType = typeof(bool) });
        MayRequestAvailabilityChanges =
          RegisterProperty(new PropertyInfo<bool>("MayRequestAvailabilityChanges",
                                                  "MayRequestAvailabilityChanges") { FieldName = "MayRequestAvailabilityChanges", FieldType = typeof(bool) });
        MayRequestTimeOff = RegisterProperty(new PropertyInfo<bool>("MayRequestTimeOff",
        "MayRequestTimeOff") { FieldName = "MayRequestTimeOff", FieldType = typeof(bool) });
        MayPickAndReplyContacts = RegisterProperty(new PropertyInfo<bool>("MayPickAndReplyContacts",
        "MayPickAndReplyContacts") { FieldName = "MayPickAndReplyContacts", FieldType = typeof(bool) });
        MayTransferContacts = RegisterProperty(new PropertyInfo<bool>("MayTransferContacts",
        "MayTransferContacts") { FieldName = "MayTransferContacts", FieldType = typeof(bool) });
        MayJunkContacts = RegisterProperty(new PropertyInfo<bool>("MayJunkContacts", "MayJunkContacts") { FieldName = "MayJunkContacts", FieldType = typeof(bool) });
        // This is the property mapped to the LastModified column. The LastModified property
        // registered below maps to ModifiedOn instead.
        OldLastModified = RegisterProperty(new PropertyInfo<DateTime>("OldLastModified",
        BusinessObjects.Properties.Resources.LastModified) { FieldName = "LastModified", FieldType = typeof(DateTime) });
        MayAccessConversationDetailReports =
          RegisterProperty(new PropertyInfo<bool>("MayAccessConversationDetailReports",
                                                  "MayAccessConversationDetailReports")
                           { FieldName = "MayAccessCDRReports", FieldType = typeof(bool) });
        MaySeeSuggestions = RegisterProperty(new PropertyInfo<bool>("MaySeeSuggestions",
        "MaySeeSuggestions") { FieldName = "MaySeeSuggestions", FieldType = typeof(bool) });
        MayEditContacts = RegisterProperty(new PropertyInfo<bool>("MayEditContacts", "MayEditContacts") { FieldName = "MayEditContacts", FieldType = typeof(bool) });
        MayDeleteContacts = RegisterProperty(new PropertyInfo<bool>("MayDeleteContacts",
        "MayDeleteContacts") { FieldName = "MayDeleteContacts", FieldType = typeof(bool) });
        MayImportContacts = RegisterProperty(new PropertyInfo<bool>("MayImportContacts",
        "MayImportContacts") { FieldName = "MayImportContacts", FieldType = typeof(bool) });
        // Empty display text and an empty column name: the Can* flags have no column and are
        // persisted only through the AccessMask bits.
        CanAccessZENVAFENWeb = RegisterProperty(new PropertyInfo<bool>("CanAccessZENVAFENWeb", "") { FieldName = "", FieldType = typeof(bool) });
        CanManageEnterpriseConfiguration = RegisterProperty(new PropertyInfo<bool>("CanManageEnterpriseConfiguration",
        "") { FieldName = "", FieldType = typeof(bool) });
        CanManageYourSiteConfiguration = RegisterProperty(new PropertyInfo<bool>("CanManageYourSiteConfiguration",
        "") { FieldName = "", FieldType = typeof(bool) });
        CanManageSecurity = RegisterProperty(new PropertyInfo<bool>("CanManageSecurity", "") { FieldName = "", FieldType = typeof(bool) });
        CanManageWallboards = RegisterProperty(new PropertyInfo<bool>("CanManageWallboards", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessACDInspector = RegisterProperty(new PropertyInfo<bool>("CanAccessACDInspector", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessSMDRInspector = RegisterProperty(new PropertyInfo<bool>("CanAccessSMDRInspector", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessAuditor = RegisterProperty(new PropertyInfo<bool>("CanAccessAuditor", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessRealtimeChat = RegisterProperty(new PropertyInfo<bool>("CanAccessRealtimeChat", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessContacts = RegisterProperty(new PropertyInfo<bool>("CanAccessContacts", "") { FieldName = "", FieldType = typeof(bool) });
        CanChangeMyState = RegisterProperty(new PropertyInfo<bool>("CanChangeMyState", "") { FieldName = "", FieldType = typeof(bool) });
        CanChangeDeviceState = RegisterProperty(new PropertyInfo<bool>("CanChangeDeviceState", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessForecasting = RegisterProperty(new PropertyInfo<bool>("CanAccessForecasting", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessLogins = RegisterProperty(new PropertyInfo<bool>("CanAccessLogins", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessMonitors = RegisterProperty(new PropertyInfo<bool>("CanAccessMonitors", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessMyProfiles = RegisterProperty(new PropertyInfo<bool>("CanAccessMyProfiles", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessSharedProfiles = RegisterProperty(new PropertyInfo<bool>("CanAccessSharedProfiles", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessCCCnIgnite = RegisterProperty(new PropertyInfo<bool>("CanAccessCCCnIgnite", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessReporting = RegisterProperty(new PropertyInfo<bool>("CanAccessReporting", "") { FieldName = "", FieldType = typeof(bool) });
        CanAccessWFS = RegisterProperty(new PropertyInfo<bool>("CanAccessWFS", "") { FieldName = "", FieldType = typeof(bool) });
        // Base entity columns: the primary key is Pkey, and Created and LastModified map to
        // CreatedOn and ModifiedOn. Initialize copies this ID column onto the base entity.
        ID = RegisterProperty(new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
        Created = RegisterProperty(new PropertyInfo<DateTime>("Created", 
          BusinessObjects.Properties.Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
        LastModified = RegisterProperty(new PropertyInfo<DateTime>("LastModified", 
          BusinessObjects.Properties.Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
        CreatedBy =
          RegisterProperty(new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy) { FieldName = "CreatedBy", FieldType = typeof(string) });
        LastModifiedBy = RegisterProperty(new PropertyInfo<string>("LastModifiedBy",
        BusinessObjects.Properties.Resources.LastModifiedBy) { FieldName = "ModifiedBy", FieldType = typeof(string) });
      }
      #endregion

      #region Public methods

      /// <summary>
      /// Gets a propertyInfo based on the given propertyName
      /// </summary>
      /// <param name="propertyName">the name of the property we want the propertyInfo for </param>
      /// <returns>A IPropertyInfo</returns>
      public static IPropertyInfo GetBy(string propertyName)
      {
        // Reads through the dictionary indexer, so an unregistered name throws
        // KeyNotFoundException. Keys are property names such as MayManageEnterpriseConfiguration,
        // not column names.
        return GetAll()[propertyName];
      }

      /// <summary>
      /// Gets a dictionary where the key is the property name and the value is the IPropertyInfo
      /// of all registered models properties
      /// </summary>
      /// <returns></returns>
      public static IDictionary<string, IPropertyInfo> GetAll()
      {
        // Builds the lookup once under lLookupSync, and later calls return the same dictionary.
        // Keys come from each registered info's Name, and a repeated name keeps the last entry.
        lock (lLookupSync)
        {
          if (mPropInfoLookup == null)
          {
            mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
            Local.FieldManager.GetRegisteredProperties().ForEach(
              aInfo =>
              mPropInfoLookup[aInfo.Name] = aInfo
              );
          }
        }
        // Returns the shared cache itself, so a caller that changes the dictionary changes every
        // later GetAll and GetBy result.
        return mPropInfoLookup;
      }

      #endregion
    }

    #endregion
  }
}
