/*
 * Builds the report-type selection page. On the first request it hides every report tab and its
 * panel, fills labels from the ZENVAFENWebstrings resources, then re-shows tabs to suit the
 * session's active schedule type and the license flags. Each Visible* helper pairs a tab anchor
 * with its pv_ panel. It shows both only when its enabled argument is true and its license,
 * session-role and enterprise checks pass. Page_Load fixes the order: hide everything, check the
 * schedule, set labels, apply the schedule type, then let the license-edition restrictions
 * override individual links and tabs last. None of this runs on postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.Configuration;
using Resources;

namespace DalvoRia
{
    /// <summary>
    /// Page code-behind whose visibility rules all read license flags from LicenseManager, the
    /// session security role from LoginHelper and enterprise settings from LookUpManager.
    /// </summary>
    public class reporttypelist : BaseSecurityAccessReporting
    {
        #region WebControls

		/// <summary>
		/// Links for the AutoMailer report lists; SetUpFormLanguage gives them their text and
		/// tooltips from shared resource keys, so the agent links of every medium show the same
		/// words.
		/// </summary>
		protected System.Web.UI.WebControls.HyperLink lnkVoiceAutoMailerAgentReports;
		protected System.Web.UI.WebControls.HyperLink lnkVoiceAutoMailerEmployeeReports;
		protected System.Web.UI.WebControls.HyperLink lnkEmailAutoMailerAgentReports;
		protected System.Web.UI.WebControls.HyperLink lnkChatAutoMailerAgentReports; 
		protected System.Web.UI.WebControls.HyperLink lnkMultimediaAutoMailerAgentReports; 
		protected System.Web.UI.WebControls.HyperLink lnkMultimediaAutoMailerEmployeeReports; 
		protected System.Web.UI.WebControls.HyperLink lnkSmsAutoMailerAgentReports;
        protected System.Web.UI.WebControls.HyperLink lnkOpenMediaAutoMailerAgentReports;

        /// <summary>
        /// Heading span filled through InnerHtml, so its resource text is written as markup rather
        /// than encoded.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnReportType;

        // tab control anchors
        protected System.Web.UI.HtmlControls.HtmlAnchor tabVoice;
        /// <summary>
        /// Each tab anchor is shown or hidden together with the pv_ panel of the same medium by the
        /// matching Visible* method, and those methods always set the pair to the same value.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor tabEmail;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabChat;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabSms;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabOpenMedia;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabIvr;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabWfs;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabCallAccounting;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabTraffic;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabMultimedia;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabWorkflow;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabCdr;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabLifecycle;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabAdmin;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabFlex;
        protected System.Web.UI.HtmlControls.HtmlAnchor tabCustom;

        // spn messages
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnVoiceSpecialScheduleMessage;
        /// <summary>
        /// Per-medium schedule messages; SetUpFormLanguage gives every one of them the same
        /// resource text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnEmailSpecialScheduleMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnChatSpecialScheduleMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnSmsSpecialScheduleMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnOpenMediaSpcialScheduleMessage;

        // voice reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulVoiceAgentAutoMailer;
        /// <summary>
        /// Each medium has two lists: the AgentAutoMailer list and the All...Reports list.
        /// DisplayUIForScheduleType shows the first and hides the second only for the AutoMailer
        /// schedule type; the other cases do not touch either.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulAllVoiceReports;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_voice;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceAgent;
        /// <summary>
        /// voiceExtension is driven by VisibleExtensionReport, not by the voice tab rule, so a
        /// SIPCC license drops this one link while the voice tab can stay.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceExtension;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceQueue;
        /// <summary>
        /// voiceTrunk and voiceForecasting are hidden in SetUpFormLanguage unless the ElderixCC
        /// license is present without SIPCC; the edition restrictions can hide voiceForecasting
        /// again afterwards.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceTrunk;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceEmployee;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceDnis;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceTeam;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceForecasting;
        protected System.Web.UI.HtmlControls.HtmlAnchor voiceAccountCodes;

        // email reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulEmailAgentAutoMailer;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulAllEmailReports;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_email;
        protected System.Web.UI.HtmlControls.HtmlAnchor emailAgent;
        protected System.Web.UI.HtmlControls.HtmlAnchor emailQueue;

        // chat reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulChatAgentAutoMailer;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulAllChatReports;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_chat;
        protected System.Web.UI.HtmlControls.HtmlAnchor chatAgent;
        protected System.Web.UI.HtmlControls.HtmlAnchor chatQueue;

        // sms reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulSmsAgentAutoMailer;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulAllSmsReports;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_sms;
        protected System.Web.UI.HtmlControls.HtmlAnchor smsAgent;
        protected System.Web.UI.HtmlControls.HtmlAnchor smsQueue;

        // open media reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulOpenMediaAgentAutoMailer;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulAllOpenMediaReports;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_openmedia;
        protected System.Web.UI.HtmlControls.HtmlAnchor openMediaAgent;
        protected System.Web.UI.HtmlControls.HtmlAnchor openMediaQueue;

        // VWM reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_ivr;
        /// <summary>
        /// ivrCallbacks is the only IVR link with its own rule: SetUpFormLanguage shows it only
        /// with both a premium IVR license and a voice license.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor ivrCallbacks;
        /// <summary>
        /// ivrPorts takes one of two labels depending on whether the license is SIPCC.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor ivrPorts;
        protected System.Web.UI.HtmlControls.HtmlAnchor ivrDnis;
        /// <summary>
        /// Filled and made visible only for the A6120 schedule type.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl spn6120AutoReportsMessage;

        // WFS reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_wfs;
        /// <summary>
        /// The three WFS links are hidden one by one in SetUpFormLanguage by their own license
        /// flags, while the tab and panel as a whole follow VisibleWFSReport.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor wfsSchedules;
        protected System.Web.UI.HtmlControls.HtmlAnchor wfsEmployeePortal;
        protected System.Web.UI.HtmlControls.HtmlAnchor wfsAdherence;

        // call accounting
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_callaccounting;
        protected System.Web.UI.HtmlControls.HtmlGenericControl headingCarrier;
        protected System.Web.UI.HtmlControls.HtmlAnchor caAccountCodes;
        protected System.Web.UI.HtmlControls.HtmlTableCell cellCA_Queue1;
        protected System.Web.UI.HtmlControls.HtmlTableCell cellCA_Queue2;
        protected System.Web.UI.HtmlControls.HtmlAnchor caAni;
        protected System.Web.UI.HtmlControls.HtmlAnchor caExtension;
        protected System.Web.UI.HtmlControls.HtmlAnchor caTrunk;
        protected System.Web.UI.HtmlControls.HtmlAnchor caEmployee;
        protected System.Web.UI.HtmlControls.HtmlTableCell cellCA_Agent1;
        protected System.Web.UI.HtmlControls.HtmlTableCell cellCA_Agent2;
        protected System.Web.UI.HtmlControls.HtmlAnchor caEmployeeDivision;
        protected System.Web.UI.HtmlControls.HtmlAnchor caDnis;
        protected System.Web.UI.HtmlControls.HtmlAnchor caPhoneNumber;
        protected System.Web.UI.HtmlControls.HtmlAnchor caCarrierSubscriber;
        protected System.Web.UI.HtmlControls.HtmlAnchor caEnterprise;
        protected System.Web.UI.HtmlControls.HtmlAnchor caExtensionDivision;
        protected System.Web.UI.HtmlControls.HtmlGenericControl headingSubscriber;
        protected System.Web.UI.HtmlControls.HtmlAnchor subscriberEmployee;
        protected System.Web.UI.HtmlControls.HtmlAnchor subscriberDivision;
        protected System.Web.UI.HtmlControls.HtmlAnchor subscriberSubscriber;

        // traffic reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_traffic;
        protected System.Web.UI.HtmlControls.HtmlAnchor trafficAttendant;
        protected System.Web.UI.HtmlControls.HtmlAnchor trafficDTMF;
        protected System.Web.UI.HtmlControls.HtmlAnchor trafficRoute;
        protected System.Web.UI.HtmlControls.HtmlAnchor trafficTrunk;
        
        // multimedia reports
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnMultimediaSpecialScheduleMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulMultimediaAgentAutoMailer;
        /// <summary>
        /// Multimedia has AutoMailer lists declared, but DisplayUIForScheduleType re-shows the
        /// multimedia tab only in the Never case.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor mccAgent;
        protected System.Web.UI.HtmlControls.HtmlAnchor mccQueue;
        protected System.Web.UI.HtmlControls.HtmlAnchor mccEmployee;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlulAllMultimediaReports;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_multimedia;

        // workflow
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_workflow;
        protected System.Web.UI.HtmlControls.HtmlAnchor workflowCondition;

        // lifecycle
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_lifecycle;
        protected System.Web.UI.HtmlControls.HtmlAnchor menuLifecycle;

        // cdr
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_cdr;
        protected System.Web.UI.HtmlControls.HtmlAnchor menuCDR;

        // admin
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_admin;
        protected System.Web.UI.HtmlControls.HtmlAnchor adminEmployee;

        // flex
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_flex;
        /// <summary>
        /// menuFlex and tabFlex share one resource key, as do menuLifecycle and tabLifecycle.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor menuFlex;

        // custom
        protected System.Web.UI.HtmlControls.HtmlGenericControl pv_custom;
        protected System.Web.UI.HtmlControls.HtmlAnchor menuCustom;

        // scheduled footer user control
        protected usercontrols_ScheduledFooterUC ucFooter;

        protected System.Web.UI.HtmlControls.HtmlGenericControl MainContent;

        #endregion

        public reporttypelist()
        {
            // Both handlers are attached explicitly, so they run whatever their names; renaming
            // either method means changing this constructor too.
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }

        /// <summary>
        /// Empty; Page_Init still calls it, so removing it means removing that call as well.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole visible state on the first request only; a postback runs none of the
        /// steps below.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
            {
                // The license object is read once and handed to each helper; SetUpFormLanguage,
                // DisplayUIForScheduleType and AreCDRAvailable read LicenseManager again on their
                // own.
                LicenseInformation licMgr = LicenseManager;

                //set defaults - must be declared here first
                VisibleVoiceReport(ref licMgr,false);
                // With enabled false the first test in every Visible* method is already true, so
                // each call hides its tab and panel without reading the license, the session role
                // or the enterprise settings; VisibleExtensionReport likewise hides the
                // voiceExtension link.
                VisibleEmailReport(ref licMgr,false);
                VisibleChatReport(ref licMgr, false);
                VisibleSMSReport(ref licMgr, false);
                VisibleOpenMediaReport(ref licMgr, false);
                VisibleIVRReport(ref licMgr, false);
                VisibleWFSReport(ref licMgr, false);
                VisibleCallAccountingReport(ref licMgr, false);
                VisibleTrafficReport(ref licMgr, false);
                VisibleMultimediaReport(ref licMgr, false);
                VisibleWorkflowReport(ref licMgr, false);
                VisibleCDRReport(ref licMgr, false);
                VisibleLifeCycleReport(ref licMgr, false);
                VisibleAdminReport(ref licMgr, false);
                VisibleFlexReport(ref licMgr, false);
                VisibleCustomReport(ref licMgr, false);
                VisibleExtensionReport(ref licMgr, false);
                
                // check scheduled reports today/yesterday
                ScheduledReportsHelper.CheckValidSchedule();

                // Labels are set before the schedule-type step. The link-level hiding at the end
                // of SetUpFormLanguage survives it, but its tabWfs change can be reversed when
                // DisplayUIForScheduleType calls VisibleWFSReport with true.
                SetUpFormLanguage();
                        
                // Re-enables the subset of tabs that fits the active schedule type, each still
                // subject to its own license test; it must follow the hide-all defaults above,
                // which it overrides.
                DisplayUIForScheduleType();

                // The three edition checks run last and are independent ifs, so their assignments
                // override everything above. A license carrying more than one of these flags runs
                // each method in turn, and for a control two of them set, the later assignment
                // stands.
                if(licMgr.IsBusinessReporter)
                {
                    RestrictOptionsForBusinessReporterLicense(ref licMgr);
                }
                if(licMgr.IsCallAccountingOnly)
                {
                    RestrictOptionsForCallAccountingLicense(ref licMgr); 
                }
                if(licMgr.IsWorkgroupEdition)
                {
                    RestrictOptionsForWorkGroupEditionLicense(ref licMgr);
                }
            }
        }

        #region VisibleTabs

        private void VisibleVoiceReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Shown with either a voice or a business-reporter license. Example: enabled true,
            // IsLicensedForVoice false, IsLicensedForBusinessReporter true gives !(false || true)
            // = false, so both tab and panel become visible.
            if( !enabled || !(licMgr.IsLicensedForVoice || licMgr.IsLicensedForBusinessReporter) )
            {
                tabVoice.Visible = false;
                pv_voice.Visible = false;
            }
            else
            {
                tabVoice.Visible = true;
                pv_voice.Visible = true;
            }
        }

        private void VisibleEmailReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Email, chat, SMS, open media and IVR share one shape: visible only when enabled is
            // true and their single license flag is set.
            if( !enabled || !licMgr.IsLicensedForEmail)
            {
                tabEmail.Visible = false;
                pv_email.Visible = false;
            }
            else
            {
                tabEmail.Visible = true;
                pv_email.Visible = true;
            }
        }

        private void VisibleChatReport(ref LicenseInformation licMgr, bool enabled)
        {
            if( !enabled || !licMgr.IsLicensedForChat)
            {
                tabChat.Visible = false;
                pv_chat.Visible = false;
            }
            else
            {
                tabChat.Visible = true;
                pv_chat.Visible = true;
            }
        }

        private void VisibleSMSReport(ref LicenseInformation licMgr, bool enabled)
        {
            if (!enabled || !licMgr.IsLicensedForSMS)
            {
                tabSms.Visible = false;
                pv_sms.Visible = false;
            }
            else
            {
                tabSms.Visible = true;
                pv_sms.Visible = true;
            }
        }

        private void VisibleOpenMediaReport(ref LicenseInformation licMgr, bool enabled)
        {
            if (!enabled || !licMgr.IsLicensedForOpenMedia)
            {
                tabOpenMedia.Visible = false;
                pv_openmedia.Visible = false;
            }
            else
            {
                tabOpenMedia.Visible = true;
                pv_openmedia.Visible = true;
            }
        }

        private void VisibleIVRReport(ref LicenseInformation licMgr, bool enabled)
        {
            if( !enabled || !licMgr.IsLicensedForIVR )
            {
                tabIvr.Visible = false;
                pv_ivr.Visible = false;
            }
            else
            {
                tabIvr.Visible = true;
                pv_ivr.Visible = true;
            }
        }

        /// <summary>
        /// Needs any one of three scheduling-related licenses and no SIPCC license. Example: only
        /// IsLicensedForEmployeePortal true and SIPCC false gives false for both tests, so the tab
        /// shows; the same flags with SIPCC true hide it.
        /// </summary>
        private void VisibleWFSReport(ref LicenseInformation licMgr, bool enabled)
        {
            //no schedules if user is on a sipcc license
            if( !enabled ||
                !( licMgr.IsLicensedForContactCentreScheduling ||
                licMgr.IsLicensedForEmployeePortal ||
                licMgr.IsLicensedForRealTimeScheduleAherence)|| licMgr.IsLicensedForSIPCC)
            {
                tabWfs.Visible = false;
                pv_wfs.Visible = false;
            }
            else
            {
                tabWfs.Visible = true;
                pv_wfs.Visible = true;
            }
        }

        private void VisibleCallAccountingReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Even with a call accounting license the tab is hidden for SIPCC or when the
            // enterprise uses site-based security; LookUpManager.Enterprise is read only when the
            // earlier tests have not already decided the result.
            if( !enabled || !licMgr.IsLicensedForCallAccounting ||
                licMgr.IsLicensedForSIPCC || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabCallAccounting.Visible = false;
                pv_callaccounting.Visible = false;
            }
            else
            {
                tabCallAccounting.Visible = true;
                pv_callaccounting.Visible = true;
            }
        }

        private void VisibleTrafficReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Same gate shape as call accounting, with the traffic-reporting license in place of
            // the call accounting one.
            if(!enabled || !licMgr.IsLicensedForTrafficReporting ||
                licMgr.IsLicensedForSIPCC || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabTraffic.Visible = false;
                pv_traffic.Visible = false;
            }
            else
            {
                tabTraffic.Visible = true;
                pv_traffic.Visible = true;
            }
        }

        private void VisibleMultimediaReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Tested against IsMultimediaEnterprise rather than an IsLicensedFor flag.
            if(!enabled || !licMgr.IsMultimediaEnterprise)
            {
                tabMultimedia.Visible = false;
                pv_multimedia.Visible = false;
            }
            else
            {
                tabMultimedia.Visible = true;
                pv_multimedia.Visible = true;
            }
        }

        private void VisibleWorkflowReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Unlike most tabs, a SIPCC license here enables the tab: any one of IVR, MCC or SIPCC
            // is enough.
            if(!enabled ||
                !( licMgr.IsLicensedForIVR || licMgr.IsLicensedForMCC || licMgr.IsLicensedForSIPCC))
            {
                tabWorkflow.Visible = false;
                pv_workflow.Visible = false;
            }
            else
            {
                tabWorkflow.Visible = true;
                pv_workflow.Visible = true;
            }
        }

        private void VisibleCDRReport(ref LicenseInformation licMgr, bool enabled)
        {
            // License and role checks are delegated to AreCDRAvailable, which is only called when
            // enabled is true; site-based security still hides the tab even when CDR reports are
            // available.
            if(!enabled || !AreCDRAvailable() || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabCdr.Visible = false;
                pv_cdr.Visible = false;
            }
            else
            {
                tabCdr.Visible = true;
                pv_cdr.Visible = true;
            }
        }

        /// <summary>
        /// Three kinds of rule apply together. The license must include ElderixCC, must not be
        /// call-accounting-only and must not be SIPCC. The session role must allow lifecycle
        /// reports, and the enterprise must not use site-based security.
        /// </summary>
        private void VisibleLifeCycleReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Because of short-circuit order, the session role is fetched only for enabled calls
            // on licenses that are not call-accounting-only.
            if(!enabled || licMgr.IsCallAccountingOnly ||
                !LoginHelper.GetSessionSecurityRolePropertiesFromSession().MayAccessLifeCycleReports ||
                !licMgr.IsLicensedForElderixCC || licMgr.IsLicensedForSIPCC || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabLifecycle.Visible = false;
                pv_lifecycle.Visible = false;
            }
            else
            {
                tabLifecycle.Visible = true;
                pv_lifecycle.Visible = true;
            }
        }

        private void VisibleAdminReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Needs no positive license: the tab is hidden only for IVR-only or SIPCC licenses or
            // under site-based security, and every edition restriction in Page_Load hides it again
            // afterwards.
            if( !enabled || licMgr.IsIvrOnly || licMgr.IsLicensedForSIPCC || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabAdmin.Visible = false;
                pv_admin.Visible = false;
            }
            else
            {
                tabAdmin.Visible = true;
                pv_admin.Visible = true;
            }
        }

        private void VisibleFlexReport(ref LicenseInformation licMgr, bool enabled)
        { 
            // Requires both the flexible-reporting and the voice license; either one missing hides
            // the tab, as does site-based security.
            if( !enabled || !licMgr.IsLicensedForFlexibleReporting  ||
                !licMgr.IsLicensedForVoice || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabFlex.Visible = false;
                pv_flex.Visible = false;
            }
            else
            {
                tabFlex.Visible = true;
                pv_flex.Visible = true;
            }
        }

        private void VisibleCustomReport(ref LicenseInformation licMgr, bool enabled)
        {
            // Needs the custom-reports license with no SIPCC license and no site-based security.
            if(!enabled || !licMgr.IsLicensedForCustomReports ||
                licMgr.IsLicensedForSIPCC || LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tabCustom.Visible = false;
                pv_custom.Visible = false;
            }
            else
            {
                tabCustom.Visible = true;
                pv_custom.Visible = true;
            }
        }

        /// <summary>
        /// Works on one link inside the voice panel rather than on a tab, so there is no pv_ panel
        /// to pair; when enabled, only SIPCC hides it.
        /// </summary>
        private void VisibleExtensionReport(ref LicenseInformation licMgr, bool enabled)
        {
            if(!enabled || licMgr.IsLicensedForSIPCC)
            {
                voiceExtension.Visible = false;
            }
            else
            {
                voiceExtension.Visible = true;
            }
        }

        #endregion VisibleTabs

        #region TabHelper Methods

        /// <summary>
        /// True only when the session role allows CDR reports and the license has MCC or SIPCC.
        /// Example: role allows, MCC false, SIPCC true gives true, while a role without
        /// MayAccessCDRReports gives false without reading the license. It reads LicenseManager
        /// itself, so it takes no arguments.
        /// </summary>
        public bool AreCDRAvailable()
        {
            bool avail = false;

            if(LoginHelper.GetSessionSecurityRolePropertiesFromSession().MayAccessCDRReports)
            {
                LicenseInformation licMgr = LicenseManager;
                if(licMgr.IsLicensedForMCC || licMgr.IsLicensedForSIPCC)
                {
                    avail = true;
                }
            }

            return avail;
        }

        /// <summary>
        /// Hides team, forecasting and the admin tab, and the call accounting tab unless that
        /// license is present. It sets voiceAccountCodes visible, and because it runs after the
        /// other two edition methods in Page_Load, that setting stands over theirs.
        /// </summary>
        private void RestrictOptionsForWorkGroupEditionLicense(ref LicenseInformation licMgr)
        { 
            // not supported for this license type: from ajs.wgedition.xml.js
            voiceAccountCodes.Visible = true;
            voiceTeam.Visible = false;
            voiceForecasting.Visible = false;
            tabAdmin.Visible = false;
            pv_admin.Visible = false;
            if(!licMgr.IsLicensedForCallAccounting)
            {
                tabCallAccounting.Visible = false;
                pv_callaccounting.Visible = false;
            }
        }

        public void RestrictOptionsForBusinessReporterLicense(ref LicenseInformation licMgr)
        {
            // Loads the media servers whose IsHistorical property is true on every call; only the
            // count is used below.
            MediaServerCollection mediaServersColl = new MediaServerCollection().Where(MediaServerBase.Properties.IsHistorical, true).Load();
            // When Page_Load calls this, IsBusinessReporter has already been checked true, so the
            // result there depends only on whether at least one historical media server exists.
            bool mediaServersExist = (licMgr.IsBusinessReporter || licMgr.IsCallAccountingOnly) && mediaServersColl.Count > 0;

            // not supported for this license type: from ajs.bizrep.xml.js
            if(!mediaServersExist)
            {
                // The agent link stays only when such a server exists; the other voice links and
                // the admin tab below are hidden in every case.
                voiceAgent.Visible = false;
            }
            voiceEmployee.Visible = false;
            voiceAccountCodes.Visible = false;
            voiceDnis.Visible = false;
            voiceTeam.Visible = false;
            voiceForecasting.Visible = false;
            tabAdmin.Visible = false;
            pv_admin.Visible = false;
            if(!licMgr.IsLicensedForCallAccounting)
            {
                tabCallAccounting.Visible = false;
                pv_callaccounting.Visible = false;
            }
        }

        /// <summary>
        /// Hides every voice link except extension and trunk, plus the admin tab; the call
        /// accounting tab is left as VisibleCallAccountingReport set it.
        /// </summary>
        public void RestrictOptionsForCallAccountingLicense(ref LicenseInformation licMgr)
        {
            // not supported for this license type: from ajs.licrep.xml.js
            voiceAgent.Visible = false;
            voiceQueue.Visible = false;
            voiceEmployee.Visible = false;
            voiceAccountCodes.Visible = false;
            voiceDnis.Visible = false;
            voiceTeam.Visible = false;
            voiceForecasting.Visible = false;
            tabAdmin.Visible = false;
            pv_admin.Visible = false;
        }
        #endregion TabHelper Methods

        //helper methods
        public void SetUpFormLanguage()
        {
            // Text comes from the ZENVAFENWebstrings resources, so labels follow the request culture.
            // The visibility rules at the end of this method assume the page is being built for
            // the first time.
            this.Page.Title = ZENVAFENWebstrings._388;
            // InnerHtml writes the resource text as markup, while the anchors below use InnerText,
            // which HTML-encodes it.
            spnReportType.InnerHtml = ZENVAFENWebstrings._1806;
            tabCdr.InnerText = ZENVAFENWebstrings.CDRReports;

            // voice reports
            voiceAgent.InnerText = ZENVAFENWebstrings._24;
			// All AutoMailer agent links share _24 and _25, and the employee links share _32 and
			// _33, so changing one of these keys relabels every medium at once.
			lnkVoiceAutoMailerAgentReports.Text = ZENVAFENWebstrings._24;
			lnkVoiceAutoMailerAgentReports.ToolTip = ZENVAFENWebstrings._25;
			lnkVoiceAutoMailerEmployeeReports.Text = ZENVAFENWebstrings._32;
			lnkVoiceAutoMailerEmployeeReports.ToolTip = ZENVAFENWebstrings._33;
			lnkEmailAutoMailerAgentReports.Text = ZENVAFENWebstrings._24;
			lnkEmailAutoMailerAgentReports.ToolTip = ZENVAFENWebstrings._25;
			lnkChatAutoMailerAgentReports.Text = ZENVAFENWebstrings._24;
            lnkChatAutoMailerAgentReports.ToolTip = ZENVAFENWebstrings._25;
            lnkSmsAutoMailerAgentReports.Text = ZENVAFENWebstrings._24;
            lnkSmsAutoMailerAgentReports.ToolTip = ZENVAFENWebstrings._25;
            lnkOpenMediaAutoMailerAgentReports.Text = ZENVAFENWebstrings._24;
            lnkOpenMediaAutoMailerAgentReports.ToolTip = ZENVAFENWebstrings._25;
            lnkMultimediaAutoMailerAgentReports.Text = ZENVAFENWebstrings._24;
			lnkMultimediaAutoMailerAgentReports.ToolTip = ZENVAFENWebstrings._25;
			lnkMultimediaAutoMailerEmployeeReports.Text = ZENVAFENWebstrings._32;
			lnkMultimediaAutoMailerEmployeeReports.ToolTip = ZENVAFENWebstrings._33;

            // One key, _2203, fills the schedule message of all six media.
            spnMultimediaSpecialScheduleMessage.InnerHtml = ZENVAFENWebstrings._2203;
            spnVoiceSpecialScheduleMessage.InnerHtml = ZENVAFENWebstrings._2203;
			spnEmailSpecialScheduleMessage.InnerHtml = ZENVAFENWebstrings._2203;
			spnChatSpecialScheduleMessage.InnerHtml = ZENVAFENWebstrings._2203;
			spnSmsSpecialScheduleMessage.InnerHtml = ZENVAFENWebstrings._2203;
            spnOpenMediaSpcialScheduleMessage.InnerHtml = ZENVAFENWebstrings._2203;

            // Tab labels come from per-medium keys, while link labels reuse shared keys such as
            // _391 for agent, _398 for queue and _396 for employee across all media.
            tabVoice.InnerText = ZENVAFENWebstrings._1237; 
            voiceAgent.InnerText = ZENVAFENWebstrings._391;
            voiceExtension.InnerText = ZENVAFENWebstrings._397;
            voiceQueue.InnerText = ZENVAFENWebstrings._398;
            voiceTrunk.InnerText = ZENVAFENWebstrings._400;
            voiceEmployee.InnerText = ZENVAFENWebstrings._396;
            voiceDnis.InnerText = ZENVAFENWebstrings._395;
            voiceTeam.InnerText = ZENVAFENWebstrings._399;
            voiceForecasting.InnerText = ZENVAFENWebstrings._394;
            voiceAccountCodes.InnerText = ZENVAFENWebstrings._1891;

            // email reports
            tabEmail.InnerText = ZENVAFENWebstrings._1238; 
            emailAgent.InnerText = ZENVAFENWebstrings._391;
            emailQueue.InnerText = ZENVAFENWebstrings._398;

            // chat reports
            tabChat.InnerText = ZENVAFENWebstrings._909;
            chatAgent.InnerText = ZENVAFENWebstrings._391;
            chatQueue.InnerText = ZENVAFENWebstrings._398;

            //sms
            tabSms.InnerText = ZENVAFENWebstrings.SMSLabel;
            smsAgent.InnerText = ZENVAFENWebstrings._391;
            smsQueue.InnerText = ZENVAFENWebstrings._398;


            //openmedia
            tabOpenMedia.InnerText = ZENVAFENWebstrings.OpenMediaLabel;
            openMediaAgent.InnerText = ZENVAFENWebstrings._391;
            openMediaQueue.InnerText = ZENVAFENWebstrings._398;

            //vwm
            tabIvr.InnerText = ZENVAFENWebstrings.VWM_Title;
            ivrCallbacks.InnerText = ZENVAFENWebstrings.VWM_CallbackReport_Title;
            // Reads LicenseManager directly rather than the local licMgr declared further down.
            if (LicenseManager.IsLicensedForSIPCC)
            {
                ivrPorts.InnerText = ZENVAFENWebstrings._371;
            }
            else
            {
                ivrPorts.InnerText = ZENVAFENWebstrings.Reporter_VWM_Port;
            }
            ivrDnis.InnerText = ZENVAFENWebstrings.Reporter_VWM_DNIS;

            // call accounting
            tabCallAccounting.InnerText = ZENVAFENWebstrings.CallAccounting;
            headingCarrier.InnerText = ZENVAFENWebstrings._2182;
            caAccountCodes.InnerText = ZENVAFENWebstrings._1891;
            caAni.InnerText = ZENVAFENWebstrings._1892;
            caExtension.InnerText = ZENVAFENWebstrings._397;
            caTrunk.InnerText = ZENVAFENWebstrings._400;
            caEmployee.InnerText = ZENVAFENWebstrings._396;
            caEmployeeDivision.InnerText= ZENVAFENWebstrings.EmployeeDivisionReports;
            caDnis.InnerText = ZENVAFENWebstrings.VWM_DNISReports;
            caPhoneNumber.InnerText = ZENVAFENWebstrings.menuPhoneNumberReports;
            caCarrierSubscriber.InnerText = ZENVAFENWebstrings._2332;
            caEnterprise.InnerText = ZENVAFENWebstrings._1893;
            caExtensionDivision.InnerText = ZENVAFENWebstrings.ExtnDivisionReports;
            headingSubscriber.InnerText = ZENVAFENWebstrings._2183;
            subscriberEmployee.InnerText = ZENVAFENWebstrings._396;
            subscriberDivision.InnerText = ZENVAFENWebstrings.EmployeeDivisionReports;
            subscriberSubscriber.InnerText = ZENVAFENWebstrings._2332;

            //traffic
            tabTraffic.InnerText = ZENVAFENWebstrings._2228;
            trafficAttendant.InnerText = ZENVAFENWebstrings._2283;
            trafficDTMF.InnerText = ZENVAFENWebstrings._2284;
            trafficRoute.InnerText = ZENVAFENWebstrings._2285;
            trafficTrunk.InnerText = ZENVAFENWebstrings._2286;

            //wfs
            tabWfs.InnerText = ZENVAFENWebstrings._1885;;

            //lifecycle
            tabLifecycle.InnerText = ZENVAFENWebstrings.LifeCycle;

            //multimedia
            tabMultimedia.InnerText = ZENVAFENWebstrings._1241; 
            mccQueue.InnerText = ZENVAFENWebstrings._398;
            mccEmployee.InnerText = ZENVAFENWebstrings._396;
            mccAgent.InnerText = ZENVAFENWebstrings._391;

            //workflow
            workflowCondition.InnerText = ZENVAFENWebstrings.Reporter_VWM_Menu;

            //lifecycle
            menuLifecycle.InnerText = ZENVAFENWebstrings.LifeCycle;

            //cdr
            menuCDR.InnerText = ZENVAFENWebstrings.CDRReports;

            //admin
            tabAdmin.InnerText = ZENVAFENWebstrings._2039;
            adminEmployee.InnerText = ZENVAFENWebstrings._396;
 
            //Flexible Reporting
            menuFlex.InnerText = ZENVAFENWebstrings.FlexibleReporting;
            tabFlex.InnerText = ZENVAFENWebstrings.FlexibleReporting;

            //Custom Reports
            menuCustom.InnerText = ZENVAFENWebstrings._402;
            tabCustom.InnerText = ZENVAFENWebstrings._40; // tab is labeled Other

            // Most are now set to visible = false
            LicenseInformation licMgr = LicenseManager;
            // The trunk and forecasting links need the ElderixCC license and no SIPCC. The same
            // test is repeated for forecasting after its label is changed.
            if(!licMgr.IsLicensedForElderixCC || licMgr.IsLicensedForSIPCC)
            {
                // Trunks Not licensed
                voiceTrunk.Visible = false;                
            }

            voiceForecasting.InnerText = ZENVAFENWebstrings._36;
            if(!licMgr.IsLicensedForElderixCC || licMgr.IsLicensedForSIPCC)
            {
                // Forecasting Not licensed
                voiceForecasting.Visible = false;                
            }

            // Hiding tabWfs here is not final: DisplayUIForScheduleType runs afterwards, and
            // VisibleWFSReport can show the tab again when one of the other scheduling licenses is
            // present. wfsSchedules is not touched later, so it stays hidden.
            if( !licMgr.IsLicensedForContactCentreScheduling)
            {
                // Schedules Not licensed
                tabWfs.Visible =false;
                wfsSchedules.Visible =false;
            }
            // A missing adherence license also hides the employee portal link, so that link needs
            // both the adherence and the employee-portal licenses.
            if( !licMgr.IsLicensedForRealTimeScheduleAherence)
            {
                // Schedule Adherence Not licensed
                wfsAdherence.Visible = false;
                wfsEmployeePortal.Visible = false;
            }
            if( !licMgr.IsLicensedForEmployeePortal)
            {
                // Employee Portal Not licensed
                wfsEmployeePortal.Visible = false;
            }
            // The link is set in both branches, so its state does not depend on earlier steps; it
            // is still seen only when VisibleIVRReport shows the IVR panel.
            if( licMgr.HasPremiumIvrLicense && licMgr.IsLicensedForVoice)
            {
                ivrCallbacks.Visible = true;
            }
            else
            {
                ivrCallbacks.Visible = false;
            }
            
        }

        /// <summary>
        /// Reads the session's active schedule type and re-enables tabs for it. Every tab starts
        /// hidden from Page_Load, so a type with no case here leaves them all hidden.
        /// </summary>
        private void DisplayUIForScheduleType()
        {
            LicenseInformation licMgr = LicenseManager;
            switch(ScheduledReportsHelper.getSessionActiveScheduleType())
            {
            // AutoMailer offers only the five contact media, each still license-gated, and
            // switches each to its AutoMailer agent list in place of the full report list.
            case ReportScheduleTypes.AutoMailer:
                {
                    VisibleVoiceReport(ref licMgr,true);
                    htmlulVoiceAgentAutoMailer.Visible = true;
                    htmlulAllVoiceReports.Visible = false;
                    
                    
                    VisibleEmailReport(ref licMgr,true);
                    htmlulEmailAgentAutoMailer.Visible = true;
                    htmlulAllEmailReports.Visible = false;

                    VisibleChatReport(ref licMgr, true);
                    htmlulChatAgentAutoMailer.Visible = true;
                    htmlulAllChatReports.Visible = false;

                    VisibleSMSReport(ref licMgr, true);
                    htmlulSmsAgentAutoMailer.Visible = true;
                    htmlulAllSmsReports.Visible = false;

                    VisibleOpenMediaReport(ref licMgr, true);
                    htmlulOpenMediaAgentAutoMailer.Visible = true;
                    htmlulAllOpenMediaReports.Visible = false;
                }
                break;

            // A6120 shows only the WFS tab, subject to its license, together with the 6120 message
            // span.
            case ReportScheduleTypes.A6120:
                {
                    spn6120AutoReportsMessage.InnerHtml = ZENVAFENWebstrings._2204;
                    spn6120AutoReportsMessage.Visible = true;
                    VisibleWFSReport(ref licMgr, true);
                }
                break;

            // Never restores the full set of tabs, each still passing its own license, role and
            // enterprise checks. It is the only case that re-shows voiceExtension.
            case ReportScheduleTypes.Never:
                {
                    VisibleVoiceReport(ref licMgr,true);
                    VisibleEmailReport(ref licMgr,true);
                    VisibleChatReport(ref licMgr, true);
                    VisibleSMSReport(ref licMgr, true);
                    VisibleOpenMediaReport(ref licMgr, true);
                    VisibleIVRReport(ref licMgr, true);
                    VisibleWFSReport(ref licMgr, true);
                    VisibleCallAccountingReport(ref licMgr, true);
                    VisibleTrafficReport(ref licMgr, true);
                    VisibleMultimediaReport(ref licMgr, true);
                    VisibleWorkflowReport(ref licMgr, true);
                    VisibleCDRReport(ref licMgr, true);
                    VisibleLifeCycleReport(ref licMgr, true);
                    VisibleAdminReport(ref licMgr, true);
                    VisibleFlexReport(ref licMgr, true);
                    VisibleCustomReport(ref licMgr, true);
                    VisibleExtensionReport(ref licMgr, true);
                }
                break;
            } 
        }
    }
}
