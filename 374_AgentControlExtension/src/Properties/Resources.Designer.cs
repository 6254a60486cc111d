namespace AgentControlExtension.Properties {
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
public class Resources
{
	private static ResourceManager resourceMan;
	private static global::System.Globalization.CultureInfo resourceCulture;
	
	internal Resources() { }
	
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public static System.Resources.ResourceManager ResourceManager
	{
		get
		{
			if ((AgentControlExtension.Properties.Resources.resourceMan == null))
			{
				AgentControlExtension.Properties.Resources.resourceMan = new System.Resources.ResourceManager("AgentControlExtension.Properties.Resources", typeof(AgentControlExtension.Properties.Resources).Assembly);
			}
			return AgentControlExtension.Properties.Resources.resourceMan;
		}
	}
	
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public static global::System.Globalization.CultureInfo Culture
	{
		get
		{
			return AgentControlExtension.Properties.Resources.resourceCulture;
		}
		set
		{
			AgentControlExtension.Properties.Resources.resourceCulture = value;
		}
	}
	
	public static string ACD
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ACD", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ACDCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ACDCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ACDTime
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ACDTime", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ACDTotals
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ACDTotals", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ActiveConversations
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ActiveConversations", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AddNewRecording
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AddNewRecording", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AdvancedOptions
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AdvancedOptions", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AgentDND
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AgentDND", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string AgentGreetingCallIncoming
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AgentGreetingCallIncoming", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AgentGreetingTimeout
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AgentGreetingTimeout", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AgentGreetingWorkflowNotValidated
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AgentGreetingWorkflowNotValidated", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AgentGroupPresence
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AgentGroupPresence", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string AgentMakeBusy
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AgentMakeBusy", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Agents
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Agents", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string AlwaysShowSideBar
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AlwaysShowSideBar", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Apply
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Apply", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ApplyRecording
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ApplyRecording", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string AreYouSureYouWantToDeleteRecording
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AreYouSureYouWantToDeleteRecording", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string AverageHandlingTime
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AverageHandlingTime", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string AvgHandle
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("AvgHandle", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string BadRequest
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("BadRequest", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Busy
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Busy", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Call
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Call", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Cancel
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Cancel", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Classify
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Classify", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ClassifyInfo
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ClassifyInfo", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Clear
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Clear", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ClearAll
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ClearAll", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ClearDefault
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ClearDefault", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Close
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Close", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string CollapseIgniteOnStartUp
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("CollapseIgniteOnStartUp", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string CollapseIgniteWhenInboxEmptied
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("CollapseIgniteWhenInboxEmptied", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ConfigureAGPOnSignIn
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ConfigureAGPOnSignIn", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ContactsPerHour
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ContactsPerHour", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string CosPrivilegeViolation
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("CosPrivilegeViolation", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Declined
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Declined", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string DefaultRecording
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DefaultRecording", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	public static string Defaults
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Defaults", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Delete
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Delete", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
		
	public static string DeviceNotFound
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DeviceNotFound", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string DialExtension
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DialExtension", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string DND
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DND", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string DNDCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DNDCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string DNDDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DNDDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string DNDInfo
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DNDInfo", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string DoNotDisturb
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("DoNotDisturb", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ErrorOccurred
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ErrorOccurred", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Establishing
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Establishing", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ExceedMaxQueue
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ExceedMaxQueue", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ExitApplication
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ExitApplication", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ExpandIgniteOnMultimediaItemAccepted
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ExpandIgniteOnMultimediaItemAccepted", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ExpandIgniteOnVoiceCallAccepted
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ExpandIgniteOnVoiceCallAccepted", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ForgetMe
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ForgetMe", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string GeneralTabHeader
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("GeneralTabHeader", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string HoldACD
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("HoldACD", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string HoldACDCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("HoldACDCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string HoldACDTime
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("HoldACDTime", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string HoldNonACDCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("HoldNonACDCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string HoldOutCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("HoldOutCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string HoldOutDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("HoldOutDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string IndividualQueues
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("IndividualQueues", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string InvalidDestination
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("InvalidDestination", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string InValidDN
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("InValidDN", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string InvalidRecordingFilename
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("InvalidRecordingFilename", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string IsSecondary
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("IsSecondary", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string JoinAll
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("JoinAll", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string JoinDefaults
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("JoinDefaults", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string LoadingEmployeeConfigurationEllipsis
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("LoadingEmployeeConfigurationEllipsis", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string LoggedInNotPresentDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("LoggedInNotPresentDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string LyncShutdown
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("LyncShutdown", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string LyncStart
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("LyncStart", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string MakeBusy
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MakeBusy", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string MakeBusyDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MakeBusyDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string MakeBusyInfo
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MakeBusyInfo", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string MakeDefault
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MakeDefault", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string MiCollabShutdown
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MiCollabShutdown", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string MiCollabStart
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MiCollabStart", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string MKB
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MKB", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string MKBCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("MKBCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string No
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("No", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string NonACD
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("NonACD", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string NonACDCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("NonACDCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string NonACDHold
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("NonACDHold", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string NonACDHoldTime
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("NonACDHoldTime", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string NonACDTime
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("NonACDTime", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string NonACDTotals
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("NonACDTotals", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string OK
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("OK", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Out
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Out", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string OutCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("OutCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string OutDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("OutDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string OutHold
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("OutHold", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Play
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Play", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Queues
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Queues", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string QueueSelectHeader
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("QueueSelectHeader", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Record
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Record", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string RecordingFilenameMustBeUnique
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RecordingFilenameMustBeUnique", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string RecordingName
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RecordingName", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Recordings
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Recordings", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string RememberMe
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RememberMe", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Remove
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Remove", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string RemoveDND
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RemoveDND", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string RemoveMakeBusy
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RemoveMakeBusy", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string RemoveWorktimer
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RemoveWorktimer", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Rename
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Rename", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ReportingQueues
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ReportingQueues", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string RequestHelp
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RequestHelp", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string RequestHelpInfo
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("RequestHelpInfo", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SearchAgent
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SearchAgent", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SearchEmployee
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SearchEmployee", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string SelectAll
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SelectAll", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SelectedQueueCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SelectedQueueCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ServerAddress
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ServerAddress", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string SetAccountCode
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SetAccountCode", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string SetAccountCodeInfo
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SetAccountCodeInfo", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Settings
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Settings", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Shift
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Shift", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ShiftDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ShiftDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ShortACD
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ShortACD", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ShortACDCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ShortACDCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string ShowMore
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ShowMore", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string ShutDown
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("ShutDown", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SignedInTimeFormat
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SignedInTimeFormat", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SignIn
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SignIn", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SignInDurationFormat
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SignInDurationFormat", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SigningInEllipsis
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SigningInEllipsis", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SignInNoValidCredentials
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SignInNoValidCredentials", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SignInTimeFormat
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SignInTimeFormat", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string SignOut
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("SignOut", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Statistics
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Statistics", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string StatsTabHeader
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("StatsTabHeader", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInACD
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInACD", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInACDHold
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInACDHold", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInDND
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInDND", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeInIdle
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInIdle", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeInMKB
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInMKB", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInNonACD
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInNonACD", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeInNonACDHold
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInNonACDHold", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInOffHook
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInOffHook", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeInOutbound
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInOutbound", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeInOutboundHold
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInOutboundHold", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInRinging
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInRinging", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeInRingingNonAcd
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInRingingNonAcd", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeInWorkTimer
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeInWorkTimer", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeNotPresent
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeNotPresent", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string TimeOut
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeOut", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TimeUnavailable
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TimeUnavailable", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TotalOccupancy
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TotalOccupancy", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string TotalQueueCount
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("TotalQueueCount", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string UnAuthorized
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("UnAuthorized", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string UnavailablePercentage
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("UnavailablePercentage", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string UnifiedQueues
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("UnifiedQueues", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Unknown
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Unknown", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string UnselectAll
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("UnselectAll", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string UseDefault
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("UseDefault", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Username
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Username", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string UseSSL
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("UseSSL", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string Worktimer
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Worktimer", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string WorkTimerDuration
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("WorkTimerDuration", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
	
	public static string WrapUp
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("WrapUp", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}

	public static string Yes
	{
		get
		{
			return AgentControlExtension.Properties.Resources.ResourceManager.GetString("Yes", AgentControlExtension.Properties.Resources.resourceCulture);
		}
	}
}
}
