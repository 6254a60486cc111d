/*
 * Writes extension records to an ICP3300 media server and deletes them. HasFullWriteBackSupport
 * sorts extension types into two sets. Supported types are written with InsertUpdate and removed
 * on Delete; other types only get Update and are never deleted here. Each call opens a facade
 * through Connect inside a using block. GetClassOfNumber maps the class of service to a number,
 * and ToPbxType maps the extension type to a PBX type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    internal class ExtensionAdapter : MediaSyncBase<Extension>
    {
        public ExtensionAdapter()
            : base(mWriteBackProperties)
        { }

        public override void Delete(Extension entity)
        {
            // For types without full support Delete does nothing, and no facade is opened.
            if (HasFullWriteBackSupport(entity.ExtType))
            {
                using (var extensionFacade = Connect(entity.MediaServerRefId))
                {
                    extensionFacade.Delete(entity.Dialable, MediaSyncUtil.ShouldUpdateNameFor(entity));
                }
            }
        }

        protected override void WriteBack(Extension entity)
        {
            using (var extensionFacade = Connect(entity.MediaServerRefId))
            {
                // Supported types go through InsertUpdate; all other types go through Update
                // instead.
                if (HasFullWriteBackSupport(entity.ExtType))
                {
                    // The hot-desk flag passed here is true only when the type is HotDeskUser.
                    extensionFacade.InsertUpdate(entity.Dialable,
                                                 entity.MediaEntityName,
                                                 MediaSyncUtil.ShouldUpdateNameFor(entity),
                                                 GetClassOfNumber(entity.CosRefId),
                                                 -1,
                                                 entity.IsExternalHotDeskUserEnabled,
                                                 entity.HotDeskUserExternalNumber,
                                                 entity.HotDeskUserExternalDialingPrefix,
                                                 ToPbxType(entity.ExtType),
                                                 entity.ExtType == ExtensionType.HotDeskUser,
                                                 entity.AcdEnabled,
                                                 Extension.IsVWMExtensionType(entity.ExtType),
                                                 string.Empty);
                }
                else
                {
                    // This call takes the VWM flag before AcdEnabled, the reverse of the
                    // InsertUpdate call, so the argument order must follow each facade method's
                    // own signature.
                    extensionFacade.Update(entity.Dialable,
                                           entity.MediaEntityName,
                                           MediaSyncUtil.ShouldUpdateNameFor(entity),
                                           GetClassOfNumber(entity.CosRefId),
                                           -1,
                                           entity.IsExternalHotDeskUserEnabled,
                                           entity.HotDeskUserExternalNumber,
                                           entity.HotDeskUserExternalDialingPrefix,
                                           ToPbxType(entity.ExtType),
                                           Extension.IsVWMExtensionType(entity.ExtType),
                                           entity.AcdEnabled,
                                           string.Empty);
                }
            }
        }

        /// <summary>
        /// The explicit cast throws if the record is not an ICP3300 server; callers dispose the
        /// returned facade.
        /// </summary>
        private static ExtensionFacade Connect(System.Guid mediaServerRefId)
        {
            ICP3300MediaServer mediaServer = (ICP3300MediaServer)MediaServerBase.GetByID(mediaServerRefId);
            return new ExtensionFacade(mediaServer.IPAddress, mediaServer.Username, mediaServer.Password, mediaServer.IsInGdmMode);
        }

        /// <summary>
        /// The class-of-service name is parsed as the number, so a COS named "12" gives 12. A
        /// missing COS gives 1, and a non-numeric name makes int.Parse throw FormatException.
        /// </summary>
        private static int GetClassOfNumber(System.Guid cosId)
        {
            COS classOfService = Entity<COS>.GetByID(cosId);
            return classOfService == null ? 1 : int.Parse(classOfService.Name);
        }

        /// <summary>
        /// AppServerPort is excluded first, so it gets false even if Extension.IsPort counts it as
        /// a port. Otherwise ports, softphones and hot-desk users return true.
        /// </summary>
        private static bool HasFullWriteBackSupport(ExtensionType extensionType)
        {
            return extensionType != ExtensionType.AppServerPort && (Extension.IsPort(extensionType) ||
                                                                    extensionType == ExtensionType.Softphone || 
                                                                    extensionType == ExtensionType.HotDeskUser);
        }

        /// <summary>
        /// Several local types map onto one PBX type. For example, Softphone and the VWM types all
        /// become Ip5020, and HotDeskUser becomes NoDevice.
        /// </summary>
        private static PbxExtensionType ToPbxType(ExtensionType extensionType)
        {
            switch (extensionType)
            {
                case ExtensionType.Voice:
                case ExtensionType.VoiceMail:
                case ExtensionType.OldIq:
                case ExtensionType.AutoAttendant:
                case ExtensionType.AttendantConsole:
                    return PbxExtensionType.Unknown;

                case ExtensionType.AppServerPort:
                    return PbxExtensionType.AppServerPort;

                case ExtensionType.VwmRad:
                case ExtensionType.VwmUpiq:
                case ExtensionType.Softphone:
                case ExtensionType.VwmMessaging:
                case ExtensionType.VwmOutbound:
                case ExtensionType.PreAnnounce:
                case ExtensionType.VwmHPiQ:
                    return PbxExtensionType.Ip5020;

                case ExtensionType.HotDeskUser:
                    return PbxExtensionType.NoDevice;

                case ExtensionType.SipLine:
                    return PbxExtensionType.GenericSipPhone;

                // Any ExtensionType value not listed above throws here, so a value must be added
                // to this switch before its extensions can be written back.
                default:
                    throw new ArgumentOutOfRangeException("extensionType");
            }
        }

        /// <summary>
        /// Static and shared by all instances, and initialised before any instance constructor
        /// passes it to the base.
        /// </summary>
        private static readonly IList<string> mWriteBackProperties = new List<string>
            {
                Extension.Properties.IsRealTime.Name,
                Extension.Properties.Name.Name,
                Extension.Properties.Reporting.Name,
                Extension.Properties.CosRefId.Name,
                Extension.Properties.IsExternalHotDeskUserEnabled.Name,
                Extension.Properties.HotDeskUserExternalNumber.Name,
                Extension.Properties.HotDeskUserExternalDialingPrefix.Name,
                Extension.Properties.ExtType.Name,
                Extension.Properties.ServiceLevel.Name,
                Extension.Properties.AcdEnabled.Name
            };
    }
}
