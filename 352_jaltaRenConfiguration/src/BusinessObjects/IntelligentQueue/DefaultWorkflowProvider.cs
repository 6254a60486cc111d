/*
 * Builds new callflows from default XAML template files and adapts them to queues. Two static
 * tables map either a platform/workflow-type pair or a DefaultWorkflow value to a template base
 * name. GetXamlPath turns that name into a culture-specific file under BaseFileName, and
 * GetWorkflowData loads the file and writes the callflow name into it. The GetDefaultWorkFlow
 * overloads wrap the result in a fresh Callflow with a timestamped name. The
 * AssignDefaultInqueueWorkflowToQueue overloads link such a callflow to a queue, then edit its XML
 * to set the SMTP server on e-mail activities and to give each agent group its own
 * OfferToAgentGroup activity. All state is static: the two read-only tables and the optional
 * BaseFileName override, which is re-probed from disk on every read while unset.
 */
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using EmailActivity = Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.EmailActivity;
using OfferToAgentGroupActivity = Elderix.Routing.Workflow.Activities.Inqueue.OfferToAgentGroupActivity;
using ScheduleActivity = Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ScheduleActivity;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	public static class DefaultWorkflowProvider
	{
		/// <summary>
		/// Identifies the named default templates. The members up to
		/// SubroutineChatResponseEmailTranscript take implicit values 0 to 37, so the explicit
		/// numbering from 38 continues without a clash. Adding an unnumbered member anywhere in
		/// that implicit run would push its last member onto 38, giving two names the same value.
		/// </summary>
		public enum DefaultWorkflow
		{
			ChatInbound,
			EmailInbound,
			OpenMediaInbound,
			SmsInbound,
			ChatInqueue,
			EmailInqueue,
			OpenMediaInqueue,
			SmsInqueue,
			ChatResponse,
			SubroutineManagement,
			UPiQInQueue,
			SIPInQueue,
			SubroutineUpiq,
			SubroutineAbandonedCallbackOutbound,
			SubroutineVoiceCallbackInbound,
			SubroutineVoiceCallbackOutbound,
			SubroutineWebCallbackOutbound,
			Callbackoutbound,
			SampleANIDNIS,
			SampleOutboundwExcel,
			SampleScheduleDNISSharedMenus,
			SamplSchedulewModeOfOperation,
			MigratedEmailInbound,
			SamplePCIComplianceWorkflow,
			AgentGreetingConfigurationWorkflow,
			AgentGreetingWorkflow,
			SubroutineSIPManagement,
			EmailResponse,
			SubroutineUpiqMedia,
			VoiceQueueMediaWorkflow,
			SIPMediaServerOutbound,
			OpenMediaResponse,
			SubroutineDOQCallBackRequest,
			HPiQCallback,
			SubroutineHPiQCallbackSave,
			SubroutineHPiQCallbackAgentAnswer,
            SubroutineDefaultInboundSMSVoiceCallback,
            SubroutineChatResponseEmailTranscript,
            Multimedia_DefaultWorkflow = 38,
            CallingPlan = 39,
            AgentGreetingRecordingQueueControl = 40,
            VoicemailRootLanguageMenu = 41,
            VoiceInboundCallback = 42,
            UpiqSubscribe = 43,
            MediaQueueControl = 44,
            InQueue = 45,
            DefaultManagementPlanSubroutine = 46,
            DefaultCallbackOutgoing = 47,
            AgentRecordingWorkflow = 48,
            AgentRecordingQueueControl = 49,
            Agent = 50,
            MCCAgentGreetingWorkFlowVoice = 51,
            MCCChatAgentInIdle = 52,
            MCCChatInboundVoice = 53,
            MCCEmailInboundVoice = 54,
            MCCEmailResponse = 55,
            MCCOutboundVoice = 56,
            MCCSMSInboundVoice = 57,
            OmInboundWorkflow = 58,
            OmResponseWorkflow = 59,
            // the default voice workflows of the configuration Web API (282 MediaServerController, QueueController)
            VoiceInputWorkflow = 60,
            DefaultVoiceRouting = 61,
		}
		
		/// <summary>
		/// Templates for callflows requested by platform and workflow type. Tuple keys compare by
		/// value, so the new Tuple instances built for each lookup find these entries. A pair
		/// absent here, such as any UC6000 pair or Elderix with Inqueue, has no template.
		/// IsSupported and SupportedWorkflows read only this table.
		/// </summary>
		private static readonly Dictionary<Tuple<PlatformType, WorkflowType>, string> mWorkflowNameFileMap = new Dictionary<Tuple<PlatformType, WorkflowType>, string>()
		{
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Chat, WorkflowType.ChatInbound), "DefaultInboundChat" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Email, WorkflowType.EmailInbound), "DefaultInboundEmail" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.OpenMedia, WorkflowType.OpenMediaInbound), "DefaultInboundOpenMedia" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.SMS, WorkflowType.SMSInbound), "DefaultInboundSMS" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Chat, WorkflowType.ChatInqueue), "DefaultInqueueChat" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Email, WorkflowType.EmailInqueue), "DefaultInqueueEmail" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.OpenMedia, WorkflowType.OpenMediaInqueue), "DefaultInqueueOpenMedia" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.SMS, WorkflowType.SMSInqueue), "DefaultInqueueSMS" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.SIP, WorkflowType.Inqueue), "DefaultInqueueSIP" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Chat, WorkflowType.ChatResponse), "DefaultResponseChat" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Email, WorkflowType.EmailResponse), "DefaultResponseEmail" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.OpenMedia, WorkflowType.OpenMediaResponse), "DefaultResponseOpenMedia" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Elderix, WorkflowType.Agent), "Default Agent Greeting Workflow" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.SIP, WorkflowType.Agent), "Default Agent Greeting Workflow" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Elderix, WorkflowType.Media), "Default Queue Media Workflow" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.SIP, WorkflowType.Media), "Default Queue Media Workflow" },
			{ new Tuple<PlatformType, WorkflowType>(PlatformType.Elderix, WorkflowType.HPiQ), "Default HPiQ Callback Workflow" },

		};

		/// <summary>
		/// Templates addressed by DefaultWorkflow. Static initializers run in textual order, so
		/// this table can index mWorkflowNameFileMap only because that field is declared above it.
		/// A pair missing there would throw KeyNotFoundException during type initialization, which
		/// surfaces as TypeInitializationException on first use of the class. Members absent here,
		/// such as VoiceInputWorkflow, make GetXamlPath(DefaultWorkflow) throw, and
		/// GetDefaultWorkFlow(DefaultWorkflow) loads no template for them.
		/// </summary>
		private static readonly Dictionary<DefaultWorkflow, string> mDefaultWorkflowNameFileMap = new Dictionary<DefaultWorkflow, string>()
		{
			{ DefaultWorkflow.ChatInbound, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.Chat, WorkflowType.ChatInbound)] },
			{ DefaultWorkflow.EmailInbound, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.Email, WorkflowType.EmailInbound)] },
			{ DefaultWorkflow.OpenMediaInbound, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.OpenMedia, WorkflowType.OpenMediaInbound)] },
			{ DefaultWorkflow.OpenMediaResponse, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.OpenMedia, WorkflowType.OpenMediaResponse)] },
			{ DefaultWorkflow.SmsInbound, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.SMS, WorkflowType.SMSInbound)] },
			{ DefaultWorkflow.ChatInqueue, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.Chat, WorkflowType.ChatInqueue)] },
			{ DefaultWorkflow.EmailInqueue, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.Email, WorkflowType.EmailInqueue)] },
			{ DefaultWorkflow.OpenMediaInqueue, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.OpenMedia, WorkflowType.OpenMediaInqueue)] },
			{ DefaultWorkflow.SmsInqueue, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.SMS, WorkflowType.SMSInqueue)] },
			{ DefaultWorkflow.ChatResponse, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.Chat, WorkflowType.ChatResponse)] },
			{ DefaultWorkflow.EmailResponse, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.Email, WorkflowType.EmailResponse)] },
			{ DefaultWorkflow.SampleANIDNIS, "Sample ANI and DNIS Condition with unique Menus and a Callback option" },
			{ DefaultWorkflow.SampleOutboundwExcel, "Sample Outbound with Excel" },
			{ DefaultWorkflow.SampleScheduleDNISSharedMenus, "Sample Schedule Condition followed by DNIS and Language with Shared Menus" },
			{ DefaultWorkflow.SamplSchedulewModeOfOperation, "Sample Schedule with Mode of Operation and Menu" },
			{ DefaultWorkflow.SubroutineManagement, "Default Management Subroutine" },
			{ DefaultWorkflow.SubroutineSIPManagement, "Default SIP Management Subroutine" },
			{ DefaultWorkflow.UPiQInQueue, "Default UPiQ InQueue Workflow" },
			{ DefaultWorkflow.SubroutineUpiq, "Default UPiQ Subroutine" },
			{ DefaultWorkflow.SubroutineUpiqMedia, "Default UPiQ Media Subroutine" },
			{ DefaultWorkflow.SubroutineAbandonedCallbackOutbound, "Default Outbound Abandon Callback Subroutine" },
			{ DefaultWorkflow.SubroutineVoiceCallbackInbound, "Default Inbound Voice Callback Subroutine" },
			{ DefaultWorkflow.SubroutineVoiceCallbackOutbound, "Default Outbound Voice Callback Subroutine" },
			{ DefaultWorkflow.SubroutineWebCallbackOutbound, "Default Outbound Web Callback Subroutine" },
			{ DefaultWorkflow.Callbackoutbound, "Default Outgoing Callback" },
			{ DefaultWorkflow.MigratedEmailInbound, "DefaultMigratingInboundEmail" },
			{ DefaultWorkflow.SamplePCIComplianceWorkflow, "Sample Workflow for PCI Compliant Systems" },
			{ DefaultWorkflow.SIPInQueue, mWorkflowNameFileMap[new Tuple<PlatformType, WorkflowType>(PlatformType.SIP, WorkflowType.Inqueue)] },
			{ DefaultWorkflow.AgentGreetingConfigurationWorkflow, "Default Agent Greeting Configuration Workflow"},
			{ DefaultWorkflow.AgentGreetingWorkflow, "Default Agent Greeting Workflow" },
			{ DefaultWorkflow.VoiceQueueMediaWorkflow, "Default Queue Media Workflow" },
			{ DefaultWorkflow.SIPMediaServerOutbound, "Default Outbound SIP" },
			{ DefaultWorkflow.SubroutineDOQCallBackRequest, "Default Dial Out Of Queue Callback Request Subroutine" },
			{ DefaultWorkflow.HPiQCallback, "Default HPiQ Workflow" },
			{ DefaultWorkflow.SubroutineHPiQCallbackSave, "Default HPiQ Callback Save Subroutine" },
			{ DefaultWorkflow.SubroutineHPiQCallbackAgentAnswer, "Default HPiQ Callback Agent Answer Subroutine" },
            { DefaultWorkflow.SubroutineDefaultInboundSMSVoiceCallback, "Default Inbound SMS Voice Callback Subroutine" },
            { DefaultWorkflow.SubroutineChatResponseEmailTranscript, "Default Email Chat Transcript Subroutine" }
        };

        /// <summary>
        /// Gives one fixed Guid to each of seven listed templates and is exposed to callers. Other
        /// members have no entry, so reading them through the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<DefaultWorkflow, Guid> DefaultWorkflowLicenseExceptions = new Dictionary<DefaultWorkflow, Guid>()
        {
            { DefaultWorkflow.SamplSchedulewModeOfOperation, new Guid("ed2da998-43bd-4a4c-8a68-6797479607e2") },
            { DefaultWorkflow.SampleANIDNIS, new Guid("21a3bfd7-0f81-4d5c-8f3a-327e47345d49") },
            { DefaultWorkflow.SampleOutboundwExcel, new Guid("c972662e-90e7-41ee-9d81-015fa53686dc") },
            { DefaultWorkflow.SamplePCIComplianceWorkflow,  new Guid("76d396f3-8184-4390-bdd8-9c79f25c5204") },
            { DefaultWorkflow.SampleScheduleDNISSharedMenus, new Guid("71274b0c-2475-4ccf-95c2-7c7801a9dca0") },
            { DefaultWorkflow.SubroutineManagement, new Guid("c8cf82fd-5827-4b2b-8e2c-88bf36162f70") },
            { DefaultWorkflow.SubroutineSIPManagement, new Guid("d9828cd5-eefa-482e-9622-5720870a62c8") }
        };

		public static Guid DefaultAgentGreetingWorkflowID = new Guid("fe51bd82-3519-4645-972b-1dde0101ae26");
		/// <summary>
		/// Base folder set explicitly through BaseFileName; null until a non-empty value is
		/// assigned.
		/// </summary>
		private static string mBaseFileName = null;

		private const string mXamlResourceLocation = @"Resources\DefaultWorkflows\";

		/// <summary>
		/// Root folder that holds the culture subfolders. The getter does not cache the probe:
		/// while no value has been set, every read calls TryFindXamlBaseDir again and may throw
		/// FileNotFoundException. The setter ignores null or empty values, so a folder, once set,
		/// cannot be cleared back to probing.
		/// </summary>
		public static string BaseFileName
		{
			get
			{
				return DefaultWorkflowProvider.mBaseFileName ?? TryFindXamlBaseDir();
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					DefaultWorkflowProvider.mBaseFileName = value;
				}
			}
		}

		/// <summary>
		/// Probes the working directory first, then the application base directory, and returns the
		/// first candidate that exists. Both candidates end with a backslash, which BuildXamlPath
		/// depends on because it appends the culture name directly. The second format puts no
		/// separator between its parts, relying on BaseDirectory ending in one. The result is never
		/// returned empty, because the last branch throws.
		/// </summary>
		public static string TryFindXamlBaseDir()
		{
			string		result						= "";
			string		ExtraOnCemsWorkspaceFolder	= string.Format( "{0}\\{1}", Environment.CurrentDirectory, mXamlResourceLocation);
			string		SubFolderOfBaseDirectory	= string.Format( "{0}{1}", AppDomain.CurrentDomain.BaseDirectory, mXamlResourceLocation);

			if( Directory.Exists(ExtraOnCemsWorkspaceFolder) )
				result = ExtraOnCemsWorkspaceFolder;
			else if( Directory.Exists(SubFolderOfBaseDirectory) )
				result = SubFolderOfBaseDirectory;
			else
				throw new FileNotFoundException("could not find the directory of the default workflow");

			return result;
		}
		
		
		private static string DefaultWorkflowLocation
		{
			get { return BaseFileName; }
		}

		/// <summary>
		/// Drops the region part of the culture name: "fr-CA" gives "fr", and a name without a
		/// hyphen comes back whole.
		/// </summary>
		private static string GetSimplifiedCurrentCultureCode()
		{
			return Thread.CurrentThread.CurrentCulture.Name.Split('-')[0];
		}

		/// <summary>
		/// Full culture name, such as "fr-CA". It is used as the most specific template folder and
		/// in the log line.
		/// </summary>
		private static string ThreadCulturePath
		{
			get
			{
				return Thread.CurrentThread.CurrentCulture.Name;
			}
		}

		/// <summary>
		/// Returns the template base name, or string.Empty when the member has no entry, where
		/// GetXamlPath(DefaultWorkflow) would throw KeyNotFoundException instead.
		/// </summary>
		public static string GetWorkflowName(DefaultWorkflow defaultWorkflow)
		{
			if (!mDefaultWorkflowNameFileMap.ContainsKey(defaultWorkflow))
				return string.Empty;

			return mDefaultWorkflowNameFileMap[defaultWorkflow];
		}

		/// <summary>
		/// Reads the enterprise UseSiteBasedSecurity flag. Any exception from that lookup calls
		/// LookUpManager.Reset, is logged, and yields false without a retry, so a failed read looks
		/// the same as a disabled flag.
		/// </summary>
		public static bool IsTennantMode()
		{
			bool isTennantMode = false;
			try
			{
				isTennantMode = LookUpManager.Enterprise.UseSiteBasedSecurity;
			}
			catch (Exception ee)
			{
				LookUpManager.Reset();
				Logger.Log(ee);
			}
			return isTennantMode;
		}

		/// <summary>
		/// The string argument becomes the name prefix. A call with a string in first place binds
		/// here rather than to the object overload, because string is the more specific parameter
		/// type. The call then passes a null definition on through the PlatformType-first overload.
		/// </summary>
		public static Callflow GetDefaultWorkFlow(string lWorkflowNameBase, PlatformType platformType, WorkflowType workflowType)
		{
			return GetDefaultWorkFlow(platformType, workflowType, lWorkflowNameBase);
		}

		/// <summary>
		/// Creates a callflow with a new Guid and a timestamped name, then loads its template when
		/// the pair is in mWorkflowNameFileMap. The timestamp uses a 12-hour clock with an AM/PM
		/// marker and hyphens in place of colons. With the prefix "Sales", the name reads "Sales -
		/// &lt;localized type&gt; (&lt;timestamp&gt;)"; without a prefix it is "&lt;localized
		/// type&gt; (&lt;timestamp&gt;)".
		/// </summary>
		public static Callflow GetDefaultWorkFlow(object definition, PlatformType platformType, WorkflowType workflowType, string namePrefix = "")
		{
			Callflow newWorkFlow = Callflow.New(Guid.NewGuid());
			newWorkFlow.Type = workflowType;
			if (!string.IsNullOrEmpty(namePrefix))
			{
				newWorkFlow.Name = string.Format("{0} {1} {2} ({3})", namePrefix, "-", GetLocalizedType(newWorkFlow.Type), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));
			}
			else
			{
				newWorkFlow.Name = string.Format("{0} ({1})", GetLocalizedType(newWorkFlow.Type), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));
			}

            // Only IOException is handled here. A missing template file, including
            // FileNotFoundException, is logged and WorkflowData is not assigned, while an
            // XmlException from a malformed file propagates to the caller.
            if (mWorkflowNameFileMap.ContainsKey(new Tuple<PlatformType, WorkflowType>(platformType, workflowType)))
            {
                // This call sits outside the try, so a FileNotFoundException from the base-folder
                // probe reaches the caller instead of being logged.
                string localizedpath = GetXamlPath(platformType, workflowType);
                Logger.Log(Level.Info, "Attempting to use workflow at path {0} ", localizedpath);
                try
                {
                    newWorkFlow.WorkflowData = GetWorkflowData(localizedpath, newWorkFlow.Name);
                }
                catch (IOException e)
                {
                    Logger.Log(e);
                }
            }
            else if (definition != null)
            {
                newWorkFlow.EnableValidationRule = true;
            }
            else
            {
                newWorkFlow.EnableValidationRule = true;
            }

			return newWorkFlow;
		}

		/// <summary>
		/// Equivalent to passing a null definition to the object overload.
		/// </summary>
		public static Callflow GetDefaultWorkFlow(PlatformType platformType, WorkflowType workflowType, string namePrefix = "")
		{
			return GetDefaultWorkFlow(null, platformType, workflowType, namePrefix);
		}

		
		/// <summary>
		/// Builds a callflow for a named template. GetWorkflowType runs first and throws
		/// ArgumentOutOfRangeException for members it has no case for, before any naming or file
		/// work. Unlike the platform-based overload, the name has no dash and no parentheses around
		/// the timestamp. AgentGreetingConfigurationWorkflow uses the AgentGreetingConfiguration
		/// resource text in place of the localized type.
		/// </summary>
		public static Callflow GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow defaultWorkflowType, string namePrefix = "")
		{
			Callflow newWorkFlow = Callflow.New(Guid.NewGuid());
			newWorkFlow.Type = GetWorkflowType(defaultWorkflowType);
			if (defaultWorkflowType == DefaultWorkflowProvider.DefaultWorkflow.AgentGreetingConfigurationWorkflow)
			{
				if (!string.IsNullOrEmpty(namePrefix))
				{
					newWorkFlow.Name = string.Format("{0} {1} {2}", namePrefix, jaltaRen.Configuration.BusinessObjects.Properties.Resources.AgentGreetingConfiguration, DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));
				}
				else
				{
					newWorkFlow.Name = string.Format("{0} {1}", jaltaRen.Configuration.BusinessObjects.Properties.Resources.AgentGreetingConfiguration, DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));
				}
			}
			else if (!string.IsNullOrEmpty(namePrefix))
				newWorkFlow.Name = string.Format("{0} {1} {2}", namePrefix, GetLocalizedType(newWorkFlow.Type), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));
			else
				newWorkFlow.Name = string.Format("{0} {1}", GetLocalizedType(newWorkFlow.Type), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));

			// A member without a template, such as DefaultVoiceRouting, still gets a Type and a
			// Name but no WorkflowData from this method.
			if (mDefaultWorkflowNameFileMap.ContainsKey(defaultWorkflowType))
			{
				string localizedpath = GetXamlPath(defaultWorkflowType);
				Logger.Log(Level.Info, "Attempting to use workflow at path {0} ", localizedpath);
				try
				{
					newWorkFlow.WorkflowData = GetWorkflowData(localizedpath, newWorkFlow.Name);
				}
				catch (IOException e)
				{
					Logger.Log(e);
                    // After an IOException the raw "en" file is loaded without renaming. If that
                    // load fails too, the error is logged and no WorkflowData is set.
                    try
                    {
                        // When GetLocalizedPath had already fallen back to "en", this reads the
                        // same file a second time. An XmlException from either load is not caught.
                        newWorkFlow.WorkflowData = XElement.Load(BuildXamlPath(DefaultWorkflowLocation, "en", mDefaultWorkflowNameFileMap[defaultWorkflowType])).ToString();
                    }
                    catch (IOException fallbackError)
                    {
                        Logger.Log(fallbackError);
                    }

                }
			}

			return newWorkFlow;
		}

		/// <summary>
		/// Loads a template and writes the callflow name into it. The file is read as UTF-8 text,
		/// written into a MemoryStream and parsed from there. Flush moves the buffered characters
		/// into the stream and the Position reset rewinds it; without either, the load would find
		/// no data. Elements are matched by local name, ignoring namespaces. The return value is
		/// the serialized root element, without any XML declaration the file had.
		/// </summary>
		private static string GetWorkflowData(string xamlFile, string callFlowName)
		{
			XElement root;
			using (var memoryStream = new MemoryStream())
			{
				StreamWriter writer = new StreamWriter(memoryStream);
				writer.Write(File.ReadAllText(xamlFile, Encoding.UTF8));
				writer.Flush();
				memoryStream.Position = 0;
				root = XElement.Load(memoryStream);
			}
			// Only the first element named Activity is renamed, and the search includes the root
			// itself.
			XElement activity = root.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "Activity");
			if (activity != null)
			{
				XAttribute activityClassAttribute = activity.Attributes().FirstOrDefault(attrib => attrib.Name.LocalName == "Class");
				if (activityClassAttribute != null)
				{
					activityClassAttribute.Value = callFlowName;
				}
			}

			// Searches only the Activity element's direct children, taking the first whose local
			// name contains "Canvas" anywhere.
			XElement canvas = activity.Elements().FirstOrDefault(e => e.Name.LocalName.Contains("Canvas"));
			if (canvas != null)
			{
				XAttribute canvasDisplayAttribute = canvas.Attributes().FirstOrDefault(attrib => attrib.Name.LocalName == "DisplayName");
				if (canvasDisplayAttribute != null)
				{
					canvasDisplayAttribute.Value = callFlowName;
				}
			}

			return root.ToString();
		}

		/// <summary>
		/// Derives the platform from the queue's class and passes no prefix, so the name is only
		/// the localized type and timestamp.
		/// </summary>
		public static Callflow GetDefaultWorkFlow(WorkflowType workflowType, QueueBase queue)
		{
			return GetDefaultWorkFlow(GetPlatformType(queue), workflowType);
		}


		/// <summary>
		/// Fills in subject and body on the auto-reply e-mail activities of an EmailInqueue
		/// workflow. Only the first ScheduleActivity is used, and only EmailActivity elements
		/// nested below its children are considered. The same workflow object is changed in place
		/// and returned. Without a ScheduleActivity, WorkflowData is left as it was.
		/// </summary>
		public static IWorkflowEntity AssignScheduleActivityAutoResponseToEmailInqueueWorkflow(IWorkflowEntity workflow, EmailActivitiesWorkflowOptions emailResponse, EmailActivitiesWorkflowOptions outOfBusinessResponse = null)
		{
			if (workflow.Type != WorkflowType.EmailInqueue)
				throw new ArgumentException(string.Format("Workflow must be of type EmailInqueue, but recieved {0}", workflow.Type));
			
			// With DTD processing prohibited, stored data containing a DOCTYPE makes the reader
			// throw an XmlException.
			XElement root = XElement.Load(new XmlTextReader(new StringReader(workflow.WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit });

			// The root's children and grandchildren are skipped; matching starts at the
			// grandchildren's descendants, so only elements at least three levels below the root
			// count. Matching is by local name only, so an element with that name in any namespace
			// qualifies.
			IEnumerable<XElement> scheduleActivities = root.Elements().Elements().Descendants().Where(lElement => lElement.Name.LocalName == typeof(ScheduleActivity).Name);
			if (scheduleActivities.Any())
			{
				IEnumerable<XElement> emailActivities = scheduleActivities.First().Elements().Descendants().Where(lElement => lElement.Name.LocalName == typeof(EmailActivity).Name);
				foreach (XElement emailActivity in emailActivities)
				{
					// When outOfBusinessResponse is null, an EmailActivity2 element also fails the
					// next test and keeps its template text.
					if (emailActivity.Attribute("SystemName").Value == "EmailActivity2" && outOfBusinessResponse != null)
					{
						TryAssignAutoacknowledgeToEmailActivity(emailActivity, outOfBusinessResponse.Subject, outOfBusinessResponse.Body);
					}
					else if (emailActivity.Attribute("SystemName").Value == "EmailActivity1")
					{
						TryAssignAutoacknowledgeToEmailActivity(emailActivity, emailResponse.Subject, emailResponse.Body);
					}
				} 
				workflow.WorkflowData = root.ToString();
			}

			return workflow;

		}


		/// <summary>
		/// Creates a default in-queue callflow and links it to a queue that has none yet; an empty
		/// FKInQueueRoutingWorkflow marks "none". The workflow type comes from the caller and the
		/// platform from the queue. The queue name is the prefix for the first name, which the
		/// final overload then replaces.
		/// </summary>
		public static IWorkflowEntity AssignDefaultInqueueWorkflowToQueue(QueueBase queue, WorkflowType workFlowType, DefaultInQueueWorkflowOptions options)
		{
			if( queue == null ) throw new ArgumentNullException(typeof(QueueBase).Name);
			if (queue.FKInQueueRoutingWorkflow != Guid.Empty) throw new ArgumentException("queue already has a workflow assigned");

			PlatformType platformType = GetPlatformType(queue);

			return AssignDefaultInqueueWorkflowToQueue(queue, GetDefaultWorkFlow(queue.Name, platformType, workFlowType), options);
		}

		/// <summary>
		/// Like the overload above, but the workflow type is also derived from the queue's class,
		/// so unsupported queue classes throw NotSupportedException here.
		/// </summary>
		public static IWorkflowEntity AssignDefaultInqueueWorkflowToQueue(QueueBase queue, DefaultInQueueWorkflowOptions options)
		{
			if (queue == null) throw new ArgumentNullException(typeof(QueueBase).Name);
			if (queue.FKInQueueRoutingWorkflow != Guid.Empty) throw new ArgumentException("queue already has a workflow assigned");
			WorkflowType workFlowType = GetWorkflowType(queue);
			PlatformType platformType = GetPlatformType(queue);

			return AssignDefaultInqueueWorkflowToQueue(queue, GetDefaultWorkFlow(queue.Name, platformType, workFlowType), options);
		}

		/// <summary>
		/// Requires non-null queue and options. The queue's FKInQueueRoutingWorkflow is set first,
		/// so it stays set even if a later XML step throws. Only workflow.Name is replaced here;
		/// the Class and DisplayName values inside WorkflowData keep the name written when the
		/// template was loaded.
		/// </summary>
		public static IWorkflowEntity AssignDefaultInqueueWorkflowToQueue(QueueBase queue, IWorkflowEntity workflow, DefaultInQueueWorkflowOptions options)
		{
			queue.FKInQueueRoutingWorkflow = workflow.ID;
            workflow.Name = string.IsNullOrEmpty(queue.Name)
                ? string.Format("{0} ({1})", GetLocalizedType(workflow.Type), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"))
                : string.Format("{0} {1} ({2})", queue.Name, GetLocalizedType(workflow.Type), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));
				
			// With AutoDetectSmtpServer, the detected server is stored on the caller's options
			// object and written to the XML as is, even when it is Guid.Empty.
			// AssignSmtpToScheduleActivity throws ArgumentNullException when no template data was
			// loaded.
			if (workflow.Type == WorkflowType.EmailInqueue)
			{
				if (options.AutoDetectSmtpServer)
				{
					options.SmtpServer = DefaultWorkflowProvider.GetDefaultSmtpServer();
				}
				workflow = AssignSmtpToScheduleActivity(workflow, options.SmtpServer);

			}

			// Runs for every workflow type, after the SMTP step for e-mail.
			return AssignAgentGroupsToOfferToAgentGroupElements(workflow, options);
		}

		/// <summary>
		/// Only pairs in mWorkflowNameFileMap count; entries of the DefaultWorkflow table are not
		/// consulted.
		/// </summary>
		public static bool IsSupported(PlatformType platformType, WorkflowType workflowType)
		{
			return mWorkflowNameFileMap.ContainsKey(new Tuple<PlatformType, WorkflowType>(platformType, workflowType));
		}

		/// <summary>
		/// Returns string.Empty for unsupported pairs rather than a path.
		/// </summary>
		public static string GetXamlPath(PlatformType platformType, WorkflowType workflowType)
		{
            var tuple = new Tuple<PlatformType, WorkflowType>(platformType, workflowType);
			if (!IsSupported(platformType, workflowType))
                return string.Empty;
            return GetLocalizedPath(mWorkflowNameFileMap[tuple]);
		}

        /// <summary>
        /// Throws KeyNotFoundException for members without a template; GetWorkflowName is the
        /// lookup that does not throw.
        /// </summary>
        public static string GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow workflowType)
        {
            return GetLocalizedPath(mDefaultWorkflowNameFileMap[workflowType]);
        }

        /// <summary>
        /// Picks the most specific template that exists: full culture folder, then language-only
        /// folder, then "en". With culture "fr-CA" and DefaultInboundChat, it tries
        /// &lt;base&gt;fr-CA\DefaultInboundChat.fr-CA.xaml, then
        /// &lt;base&gt;fr\DefaultInboundChat.fr.xaml, then
        /// &lt;base&gt;en\DefaultInboundChat.en.xaml. The "en" path is returned without an
        /// existence check, so a missing file shows up later as an IOException when read. Each read
        /// of DefaultWorkflowLocation goes through BaseFileName.
        /// </summary>
        private static string GetLocalizedPath(string workflowFileName)
        {
            string customLanguageCodePath = BuildXamlPath(DefaultWorkflowLocation, ThreadCulturePath, workflowFileName);
            string simplifiedLanguageCode = GetSimplifiedCurrentCultureCode();
            string simpleLanguageCodePath = BuildXamlPath(DefaultWorkflowLocation, simplifiedLanguageCode, workflowFileName);

            string localizedPath;
            if (File.Exists(customLanguageCodePath))
            {
                localizedPath = customLanguageCodePath;
            }
            else if (File.Exists(simpleLanguageCodePath))
            {
                localizedPath = simpleLanguageCodePath;
            }
            else
            {
                localizedPath = BuildXamlPath(DefaultWorkflowLocation, "en", workflowFileName);
            }

            Logger.Log(Level.Info, "ThreadCulture: [{0}] - DefaultWorkflowLocation: {1} - LocalizedPath: {2}", ThreadCulturePath, DefaultWorkflowLocation, localizedPath);
            return localizedPath;
        }

        /// <summary>
        /// The culture name appears twice, as the subfolder and inside the file name. baseFolder
        /// must already end with a backslash, because nothing is inserted before the culture.
        /// </summary>
        private static string BuildXamlPath(string baseFolder, string cultureName, string fileName)
        {
            return string.Format("{0}{1}\\{2}.{3}.xaml", baseFolder, cultureName, fileName, cultureName);
        }		

        /// <summary>
        /// Maps the queue's runtime class to its in-queue workflow type; SIP and voice queues share
        /// Inqueue. The tests run in the order shown, so if one of these classes derives from
        /// another, the earlier test wins. A null queue matches no test and throws
        /// NotSupportedException.
        /// </summary>
        private static WorkflowType GetWorkflowType(QueueBase queue)
        {
            WorkflowType workFlowType;
            if (queue is EmailQueue)
                workFlowType = WorkflowType.EmailInqueue;
            else if (queue is SMSQueue)
                workFlowType = WorkflowType.SMSInqueue;
            else if (queue is ChatQueue)
                workFlowType = WorkflowType.ChatInqueue;
            else if (queue is OpenMediaQueue)
                workFlowType = WorkflowType.OpenMediaInqueue;
            else if (queue is SIPQueue)
                workFlowType = WorkflowType.Inqueue;
            else if (queue is VoiceQueue)
                workFlowType = WorkflowType.Inqueue;
            else
                throw new NotSupportedException("Queue type is not supported");
            return workFlowType;
        }

        /// <summary>
        /// Uses the same class tests as GetWorkflowType, but anything unmatched, null included,
        /// falls back to UC6000 instead of throwing. mWorkflowNameFileMap has no UC6000 entry, so
        /// such queues get no template.
        /// </summary>
        private static PlatformType GetPlatformType(QueueBase queue)
        {
            PlatformType platformType;
            if (queue is EmailQueue)
                platformType = PlatformType.Email;
            else if (queue is SMSQueue)
                platformType = PlatformType.SMS;
            else if (queue is ChatQueue)
                platformType = PlatformType.Chat;
            else if (queue is OpenMediaQueue)
                platformType = PlatformType.OpenMedia;
            else if (queue is SIPQueue)
                platformType = PlatformType.SIP;
            else if (queue is VoiceQueue)
            {
                // A voice queue's platform depends on the media server registered under
                // MediaServerRefId. Neither resulting platform is paired with Inqueue in
                // mWorkflowNameFileMap, so a voice queue's default in-queue callflow loads no
                // template.
                if (LookUpManager.MediaServersAll[queue.MediaServerRefId] is ICP3300MediaServer)
                    platformType = PlatformType.Elderix;
                else
                    platformType = PlatformType.UC6000;
            }
            else
                platformType = PlatformType.UC6000;
            return platformType;
        }

        /// <summary>
        /// XElement.SetAttributeValue removes an attribute when given null, so a null subject or
        /// body drops that attribute rather than blanking it. The local-name test repeats the
        /// callers' filter, so elements passed from this class always pass it.
        /// </summary>
        private static void TryAssignAutoacknowledgeToEmailActivity(XElement lEmailActivity, string subject, string acknowledgementBody)
		{
			if (lEmailActivity.Name.LocalName == "EmailActivity")
			{
				lEmailActivity.SetAttributeValue("BodyText", acknowledgementBody);
				lEmailActivity.SetAttributeValue("Subject", subject);
			}
		}

		/// <summary>
		/// Makes the number of OfferToAgentGroupActivity elements equal to options.AgentIds.Count,
		/// then assigns the groups in document order. The query stays lazy, so each First, Last,
		/// Count and ElementAt call re-reads the current tree and sees earlier clones and removals.
		/// Example: three ids and one element give delta 2, and two copies of the first element are
		/// added; one id and three elements give delta -2, and two elements are removed. With no
		/// such elements, nothing is added or assigned.
		/// </summary>
		private static IWorkflowEntity AssignAgentGroupsToOfferToAgentGroupElements(IWorkflowEntity workflow, DefaultInQueueWorkflowOptions options)
		{
			// Normalize OfferToAgentGroup elements
			
			if (workflow.WorkflowData != null)
			{
				XElement root = XElement.Load(new XmlTextReader(new StringReader(workflow.WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit });

				IEnumerable<XElement> offerToAgentGroupElements = root.Elements().Elements().Descendants().Where(lElement => lElement.Name.LocalName == typeof(OfferToAgentGroupActivity).Name);
				// delta is computed once, before any change: positive means copies are needed,
				// negative means surplus elements.
				int delta = options.AgentIds.Count - offerToAgentGroupElements.Count();

				if (offerToAgentGroupElements.Any())
				{
					if (delta > 0)
					{
						for (int i = 0; i < delta; i++)
						{
							// Each deep copy is inserted directly after the first element and
							// carries the same attributes, SystemName included, which is why the
							// renaming below follows.
							offerToAgentGroupElements.First().AddAfterSelf(new XElement(offerToAgentGroupElements.First()));
						}
					}
					else if (delta < 0)
					{
						delta = System.Math.Abs(delta);
						for (int i = 0; i < delta; i++)
						{
							// Last() is re-evaluated on every pass, so each iteration removes the
							// element that is last at that moment.
							offerToAgentGroupElements.Last().Remove();
						}
					}
				}

				// Have to update SystemName to not be the same as another if there is more than one OfferToAgentActivity in the DefaultData XML.
				// Update it ahead of time and use GUIDs so there won't be a duplicate SystemName.
				foreach (var item in offerToAgentGroupElements.Descendants().SelectMany(e => e.Attributes()).Where(a => a.Name.LocalName == "SystemName").ToList())
				{
					string newSystemName = string.Format("{0}{1}", item.Parent.Name.LocalName, Guid.NewGuid());
					item.Parent.SetAttributeValue("SystemName", newSystemName);
				}
                

				// OverflowTime is written only when both lists have the same length; otherwise no
				// element gets one. AgentIds[i] needs at least as many ids as elements, which the
				// normalization above ensures.
				bool counts = options.AgentIds.Count == options.OverflowTimes.Count;

				for (int i = 0; i < offerToAgentGroupElements.Count(); i++)
				{
					offerToAgentGroupElements.ElementAt(i).SetAttributeValue("AnsweringAgentGroup", options.AgentIds[i].ToString());
                    if(counts)
					    offerToAgentGroupElements.ElementAt(i).SetAttributeValue("OverflowTime", options.OverflowTimes.ElementAt(i));
					if (i == offerToAgentGroupElements.Count() - 1)
					{
						// Only the final element gets DoNotAllowOverflow, stored as the text
						// "true".
						offerToAgentGroupElements.ElementAt(i).SetAttributeValue("DoNotAllowOverflow",true);
					}
					
					var systemNameAttribute = offerToAgentGroupElements.ElementAt(i).Attribute("SystemName");
					if (systemNameAttribute != null)
					{
						// Renames the element's own SystemName in the same element-name-plus-Guid
						// form, so clones no longer share it.
						offerToAgentGroupElements.ElementAt(i).SetAttributeValue("SystemName", string.Format("{0}{1}", systemNameAttribute.Parent.Name.LocalName, Guid.NewGuid()));
					}
				}

				workflow.WorkflowData = root.ToString(); 
			}
			else
			{
				// Missing data is only logged, and the workflow is returned unchanged without an
				// error.
				Logger.Log(Level.Warn, "There is no workflow data, could not perform AgentGroup Assignment in AssignAgentGroupsToOfferToAgentGroupElements");
			}
			return workflow;
		}

		/// <summary>
		/// Writes smtpServerId into SMTPServerRefId on every EmailActivity under the first
		/// ScheduleActivity, matching at the same depth and by local name as the auto-response
		/// method. Unlike the agent-group step, missing WorkflowData throws ArgumentNullException
		/// here. Without a ScheduleActivity, the data is not re-serialized.
		/// </summary>
		private static IWorkflowEntity AssignSmtpToScheduleActivity (IWorkflowEntity workflow, Guid smtpServerId)
		{
			if (workflow == null) throw new ArgumentNullException("workflow", typeof(IWorkflowEntity).Name);
			if (workflow.WorkflowData == null) throw new ArgumentNullException("workflow");

			XElement root = XElement.Load(new XmlTextReader(new StringReader(workflow.WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit });
			
			IEnumerable<XElement> scheduleActivities = root.Elements().Elements().Descendants().Where(lElement => lElement.Name.LocalName == typeof(ScheduleActivity).Name);
			if (scheduleActivities.Any())
			{
				IEnumerable<XElement> emailActivities = scheduleActivities.First().Elements().Descendants().Where(lElement => lElement.Name.LocalName == typeof(EmailActivity).Name);
				foreach (XElement emailActivity in emailActivities)
				{
					emailActivity.SetAttributeValue("SMTPServerRefId", smtpServerId);
				}
				workflow.WorkflowData = root.ToString();
			}

			return workflow;
		}

		/// <summary>
		/// Returns Guid.Empty when no matching lookup entry exists, when the loaded object is not
		/// an EmailMediaServer, or when its ActiveMailServers is null or empty. Otherwise the first
		/// active mail server entry is converted to a Guid.
		/// </summary>
		private static Guid GetDefaultSmtpServer()
		{
			//Get the first non-historical mediaserver
			MediaServerBaseLookupValue mediaServer = LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsEmailOnly()).FirstOrDefault(ms => ms.IsHistorical == false);
			if (mediaServer != null)
			{
				EmailMediaServer emailMediaServer = MediaServerBase.GetByID(mediaServer.ID) as EmailMediaServer;
				if (emailMediaServer != null && emailMediaServer.ActiveMailServers != null && emailMediaServer.ActiveMailServers.Count > 0)
				{
					return new Guid(emailMediaServer.ActiveMailServers.ElementAt(0));
				}
			}

			return Guid.Empty;
		}

		/// <summary>
		/// Distinct workflow types from the platform table, built as a new list on each read. Agent
		/// and Media each appear once, although two platforms map to each.
		/// </summary>
		public static List<WorkflowType> SupportedWorkflows
		{
			get { return mWorkflowNameFileMap.Select(lEntry => lEntry.Key.Item2).Distinct().ToList(); }
		}

		/// <summary>
		/// Resolves display text with the UI culture, while template files are chosen by
		/// CurrentCulture, so the two can differ. Falls back to the enum name when the converter
		/// returns null.
		/// </summary>
		private static string GetLocalizedType(WorkflowType workflowType)
		{
			return new LocalizableEnumConverter<WorkflowType>(Resources.ResourceManager).Convert(workflowType, null, Thread.CurrentThread.CurrentUICulture) ?? workflowType.ToString();
		}

		/// <summary>
		/// Maps a named template to the workflow type stored on the callflow; several templates
		/// share one type, such as the four schedule and ANI/DNIS samples, which all map to
		/// Generic. Members with no case reach the default and throw ArgumentOutOfRangeException.
		/// These include SamplePCIComplianceWorkflow and the explicitly numbered members before
		/// VoiceInputWorkflow.
		/// </summary>
		private static WorkflowType GetWorkflowType(DefaultWorkflow defaultWorkflowType)
		{
			WorkflowType workFlowType;
			switch (defaultWorkflowType)
			{
				case DefaultWorkflow.ChatInbound:
					workFlowType = WorkflowType.ChatInbound;
					break;
				case DefaultWorkflow.EmailInbound:
					workFlowType = WorkflowType.EmailInbound;
					break;
				case DefaultWorkflow.OpenMediaInbound:
					workFlowType = WorkflowType.OpenMediaInbound;
					break;
				case DefaultWorkflow.OpenMediaResponse:
					workFlowType = WorkflowType.OpenMediaResponse;
					break;
				case DefaultWorkflow.SmsInbound:
					workFlowType = WorkflowType.SMSInbound;
					break;
				case DefaultWorkflow.ChatInqueue:
					workFlowType = WorkflowType.ChatInqueue;
					break;
				case DefaultWorkflow.EmailInqueue:
					workFlowType = WorkflowType.EmailInqueue;
					break;
				case DefaultWorkflow.OpenMediaInqueue:
					workFlowType = WorkflowType.OpenMediaInqueue;
					break;
				case DefaultWorkflow.SmsInqueue:
					workFlowType = WorkflowType.SMSInqueue;
					break;
				case DefaultWorkflow.ChatResponse:
					workFlowType = WorkflowType.ChatResponse;
					break;
				case DefaultWorkflow.EmailResponse:
					workFlowType = WorkflowType.EmailResponse;
					break;
				case DefaultWorkflow.SubroutineManagement:
					workFlowType = WorkflowType.SubroutineCustom;
					break;
				case DefaultWorkflow.SubroutineSIPManagement:
					workFlowType = WorkflowType.SubroutineCustom;
					break;
				case DefaultWorkflow.SIPInQueue:
					workFlowType = WorkflowType.Inqueue;
					break;
				case DefaultWorkflow.UPiQInQueue:
					workFlowType = WorkflowType.Inqueue;
					break;
				case DefaultWorkflow.SubroutineUpiq:
					workFlowType = WorkflowType.SubroutineUpiq;
					break;
				case DefaultWorkflow.SubroutineUpiqMedia:
					workFlowType = WorkflowType.Media;
					break;
				case DefaultWorkflow.SubroutineAbandonedCallbackOutbound:
					workFlowType = WorkflowType.OutboundCallback;
					break;
				case DefaultWorkflow.SubroutineVoiceCallbackInbound:
					workFlowType = WorkflowType.SubroutineVoiceCallbackInbound;
					break;
				case DefaultWorkflow.SubroutineVoiceCallbackOutbound:
					workFlowType = WorkflowType.OutboundCallback;
					break;
				case DefaultWorkflow.SubroutineWebCallbackOutbound:
					workFlowType = WorkflowType.OutboundCallback;
					break;
				case DefaultWorkflow.Callbackoutbound:
					workFlowType = WorkflowType.OutboundCallback;
					break;
				case DefaultWorkflow.SampleANIDNIS:
					workFlowType = WorkflowType.Generic;
					break;
				case DefaultWorkflow.SampleOutboundwExcel:
					workFlowType = WorkflowType.Generic;
					break;
				case DefaultWorkflow.SampleScheduleDNISSharedMenus:
					workFlowType = WorkflowType.Generic;
					break;
				case DefaultWorkflow.SamplSchedulewModeOfOperation:
					workFlowType = WorkflowType.Generic;
					break;
				case DefaultWorkflow.MigratedEmailInbound:
					workFlowType = WorkflowType.EmailInbound;
					break;
				case DefaultWorkflow.AgentGreetingConfigurationWorkflow:
					workFlowType = WorkflowType.AgentConfiguration;
					break;		
				case DefaultWorkflow.AgentGreetingWorkflow:
					workFlowType = WorkflowType.Agent;
					break;
				case DefaultWorkflow.VoiceQueueMediaWorkflow:
					workFlowType = WorkflowType.Media;
					break;	
				case DefaultWorkflow.SIPMediaServerOutbound:
					workFlowType = WorkflowType.OutboundCallback;
					break;
				case DefaultWorkflow.SubroutineDOQCallBackRequest:
					workFlowType = WorkflowType.Generic;
					break;
				case DefaultWorkflow.HPiQCallback:
					workFlowType = WorkflowType.HPiQ;
					break;
				case DefaultWorkflow.SubroutineHPiQCallbackSave:
					workFlowType = WorkflowType.HPiQ;
					break;
				case DefaultWorkflow.SubroutineHPiQCallbackAgentAnswer:
					workFlowType = WorkflowType.HPiQ;
					break;
				case DefaultWorkflow.SubroutineDefaultInboundSMSVoiceCallback:
					workFlowType = WorkflowType.SMSInbound;
					break;
				case DefaultWorkflow.SubroutineChatResponseEmailTranscript:
					workFlowType = WorkflowType.ChatResponse;
					break;
				case DefaultWorkflow.VoiceInputWorkflow:
				case DefaultWorkflow.DefaultVoiceRouting:
					workFlowType = WorkflowType.Voice;
					break;
				default:
					throw new ArgumentOutOfRangeException("defaultWorkflowType");
			}
			return workFlowType;
		}
	}
}
