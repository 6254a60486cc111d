// Namespaces that files of the installer import but whose classes are not in the tree; nothing the
// files call comes from them, so each stands here empty to let those using directives resolve.
namespace DraleLio.Installer.Core.Conditions { }
namespace DraleLio.Installer.Core.Wrappers { }
namespace DraleLio.Installer.Core.Services.Configuration { }
namespace DraleLio.Installer.Core.Services.Management { }
namespace DraleLio.Installer.Core.Extensions { }
namespace DraleLio.Installer.Core.Migrations.Common { }
namespace DraleLio.Installer.Core.Log { }
namespace DraleLio.Utilities.Core.Reflection { }
namespace jaltaRen.Framework.Common.CMWMI { }
namespace jaltaRen.Framework.Common.Extensions.Collections { }
namespace jaltaRen.MCC.Server.Common.Service.Management { }
namespace DraleLio.Installer.Core.Utilities.Common.Extensions { }
namespace DraleLio.Installer.Core.Actions.AppConfigTasks { }
namespace jaltaRen.Configuration.Core { }
namespace jaltaRen.Configuration.Formatting { }
namespace jaltaRen.Configuration.DataManagement { }
namespace jaltaRen.Framework.Common.Serialization { }
namespace jaltaRen.Framework.VersionManagement { }
namespace jaltaRen.MCC.Server.Common.Settings.Connections { }
namespace DraleLio.Installer.Core.Data.SystemRequirements { }
namespace jaltaRen.Framework.Common.EncryptionDecryption.Encryptors { }
namespace jaltaRen.Framework.Common.FileReaderWriter.SerializationStrategies { }
