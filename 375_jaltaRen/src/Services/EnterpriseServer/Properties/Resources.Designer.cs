namespace jaltaRen.Services.EnterpriseServer.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.Services.EnterpriseServer.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string AbandonCallbackNoANIClassifiee
		{
			get { return ResourceManager.GetString("AbandonCallbackNoANIClassifiee", resourceCulture); }
		}

		internal static string AcdDataTimeoutClassifier
		{
			get { return ResourceManager.GetString("AcdDataTimeoutClassifier", resourceCulture); }
		}

		internal static string AcdLinkDownClassifier
		{
			get { return ResourceManager.GetString("AcdLinkDownClassifier", resourceCulture); }
		}

		internal static string AcdRecordErrorClassifier
		{
			get { return ResourceManager.GetString("AcdRecordErrorClassifier", resourceCulture); }
		}

		internal static string AcdSequenceNumberErrorClassifier
		{
			get { return ResourceManager.GetString("AcdSequenceNumberErrorClassifier", resourceCulture); }
		}

		internal static string ZenvafenInstallDriveUsageClassifier
		{
			get { return ResourceManager.GetString("ZenvafenInstallDriveUsageClassifier", resourceCulture); }
		}

		internal static string ConcurrentMultimediaLicenseClassifier
		{
			get { return ResourceManager.GetString("ConcurrentMultimediaLicenseClassifier", resourceCulture); }
		}

		internal static string ConcurrentVoiceLicenseClassifier
		{
			get { return ResourceManager.GetString("ConcurrentVoiceLicenseClassifier", resourceCulture); }
		}

		internal static string ExchangeLinkDownClassifier
		{
			get { return ResourceManager.GetString("ExchangeLinkDownClassifier", resourceCulture); }
		}

		internal static string InvalidConfigurationClassifier
		{
			get { return ResourceManager.GetString("InvalidConfigurationClassifier", resourceCulture); }
		}

		internal static string MitaiLinkDownClassifier
		{
			get { return ResourceManager.GetString("MitaiLinkDownClassifier", resourceCulture); }
		}

		internal static string MitaiSequenceNumberErrorClassifier
		{
			get { return ResourceManager.GetString("MitaiSequenceNumberErrorClassifier", resourceCulture); }
		}

		internal static string NodeOfflineClassifier
		{
			get { return ResourceManager.GetString("NodeOfflineClassifier", resourceCulture); }
		}

		internal static string NoRemainingAcdLicensesClassifier
		{
			get { return ResourceManager.GetString("NoRemainingAcdLicensesClassifier", resourceCulture); }
		}

		internal static string OsInstallDriveUsageClassifier
		{
			get { return ResourceManager.GetString("OsInstallDriveUsageClassifier", resourceCulture); }
		}

		internal static string PortsExceededClassifier
		{
			get { return ResourceManager.GetString("PortsExceededClassifier", resourceCulture); }
		}

		internal static string SmdrDataTimeoutClassifier
		{
			get { return ResourceManager.GetString("SmdrDataTimeoutClassifier", resourceCulture); }
		}

		internal static string SmdrLinkDownClassifier
		{
			get { return ResourceManager.GetString("SmdrLinkDownClassifier", resourceCulture); }
		}

		internal static string SmdrNotExtendedClassifier
		{
			get { return ResourceManager.GetString("SmdrNotExtendedClassifier", resourceCulture); }
		}

		internal static string SmdrRecordErrorClassifier
		{
			get { return ResourceManager.GetString("SmdrRecordErrorClassifier", resourceCulture); }
		}

		internal static string SqlDatabaseSizeClassifier
		{
			get { return ResourceManager.GetString("SqlDatabaseSizeClassifier", resourceCulture); }
		}

		internal static string SqlErrorClassifier
		{
			get { return ResourceManager.GetString("SqlErrorClassifier", resourceCulture); }
		}

		internal static string SqlInstallDriveUsageClassifier
		{
			get { return ResourceManager.GetString("SqlInstallDriveUsageClassifier", resourceCulture); }
		}

		internal static string TooManyAgentsLoggedInClassifier
		{
			get { return ResourceManager.GetString("TooManyAgentsLoggedInClassifier", resourceCulture); }
		}

		internal static string TooManyNodesClassifier
		{
			get { return ResourceManager.GetString("TooManyNodesClassifier", resourceCulture); }
		}

		internal static string WebChatServerLinkDownClassifier
		{
			get { return ResourceManager.GetString("WebChatServerLinkDownClassifier", resourceCulture); }
		}
	}
}
