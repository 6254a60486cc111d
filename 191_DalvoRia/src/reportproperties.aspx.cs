/*
 * Displays a report's properties as labelled rows, with each label translated into the user's
 * language. On the first request that carries a "reportinfo" query value, Page_Load sets the
 * heading text, builds m_ResourceMap, reads the session language and loads the Report with that
 * GUID. The reportPropertiesDisplay setter attaches reportPropertiesDisplay_ItemDataBound to the
 * repeater. For each bound row, that handler takes the row's first column as a key, looks it up in
 * m_ResourceMap and writes the matching global resource, ending in a colon, into the row's label.
 * m_ResourceMap is filled only in Page_Load, so it must be built before any row is bound.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;


namespace DalvoRia
{
    /// <summary>
    /// Page that shows the stored properties of one report and inherits its access checks from
    /// BaseSecurityAccessReporting.
    /// </summary>
    public class reportproperties : BaseSecurityAccessReporting
    {
        private System.Web.UI.HtmlControls.HtmlGenericControl _titlePage;
        private System.Web.UI.HtmlControls.HtmlGenericControl _lblReportPropsHeading;
        private System.Web.UI.WebControls.Repeater _reportPropertiesDisplay;
        private System.Web.UI.HtmlControls.HtmlForm _Form1;
        /// <summary>
        /// Maps a property name, as stored in the first column of each bound row, to a resource
        /// key. It stays null until BuildHashTable runs.
        /// </summary>
        private System.Collections.SortedList m_ResourceMap;

        /// <summary>
        /// Casts the request's profile to DefaultProfile, so any other profile type makes the cast
        /// throw.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        /// <summary>
        /// Returns the running application object cast to the generated global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }


        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl titlePage
        {
            get
            {
                return _titlePage;
            }
            // Synchronized makes the setter lock on the page instance, so two threads cannot
            // assign the field at the same time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _titlePage = value;
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblReportPropsHeading
        {
            get
            {
                return _lblReportPropsHeading;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblReportPropsHeading = value;
            }
        }

        protected virtual System.Web.UI.WebControls.Repeater reportPropertiesDisplay
        {
            get
            {
                return _reportPropertiesDisplay;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate is created on each call, but delegate removal compares target and
                // method, so -= still detaches the handler added by an earlier assignment.
                RepeaterItemEventHandler handler1 = this.reportPropertiesDisplay_ItemDataBound;
                // Unhooks the old repeater before replacing it, so a replaced repeater no longer
                // raises events into this page, and assigning null leaves nothing attached.
                if ((this._reportPropertiesDisplay != null))
                {
                    this._reportPropertiesDisplay.ItemDataBound -= handler1;
                }
                this._reportPropertiesDisplay = value;
                if ((this._reportPropertiesDisplay != null))
                {
                    this._reportPropertiesDisplay.ItemDataBound += handler1;
                }
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlForm Form1
        {
            get
            {
                return _Form1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Form1 = value;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        /// <summary>
        /// Wired to Init in the constructor and runs before Page_Load.
        /// </summary>
        private void Page_Init(object sender, System.EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();

        }

        
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first request, not on postbacks.
            if (!this.IsPostBack)
            {
                // Without a "reportinfo" value, no headings are set, no map is built and no report
                // is loaded.
                if (this.Page.Request.QueryString["reportinfo"] != null)
                {
                    SetUpLang();
                    BuildHashTable();
                    jaltaRen.Lookup.Languages myType = Utility.getSessionLangCodeAsEnum();
                    // new Guid throws FormatException when the query value is not a well-formed
                    // GUID, and the request then fails.
                    Report myReport=Entity<Report>.GetByID(new System.Guid(this.Page.Request.QueryString["reportinfo"]));
                    try
                    {
                    }
                    catch (System.Exception)
                    {
                        throw;
                    }
                }
            }
        }
        
        /// <summary>
        /// Puts the same resource string into both the page title element and the heading element.
        /// </summary>
        private void SetUpLang()
        {
            this.titlePage.InnerHtml = Resources.ZENVAFENWebstrings._435;
            this.lblReportPropsHeading.InnerHtml = Resources.ZENVAFENWebstrings._435;
        }

        /// <summary>
        /// Builds a new SortedList on every call, so calling it again does not hit the
        /// duplicate-key exception that Add throws. Most values are integers, and their ToString
        /// form becomes the resource key, for example "DeviceName" gives 119 and then "119".
        /// Several keys share a value, such as LowTimeIntervalString and StartHourIntervalString,
        /// which both map to 284.
        /// </summary>
        private void BuildHashTable()
        {
            m_ResourceMap = new System.Collections.SortedList();
            m_ResourceMap.Add("DeviceName",119);
	        m_ResourceMap.Add("LowTimeIntervalString",284);
	        m_ResourceMap.Add("HighTimeIntervalString",285);
	        m_ResourceMap.Add("StartDateString",280);
	        m_ResourceMap.Add("EndDateString",281);
	        m_ResourceMap.Add("ReportPeriodIntervalString",286);
	        m_ResourceMap.Add("DeviceTypeString",941);
	        m_ResourceMap.Add("OverMidnightString",516);
	        m_ResourceMap.Add("IncludeDataForDays",288);
	        m_ResourceMap.Add("Reporting",117);
	        m_ResourceMap.Add("MediaServerName",126);
	        m_ResourceMap.Add("LastName",277);
	        m_ResourceMap.Add("FirstName",276);
	        m_ResourceMap.Add("RequestDateString",467);
	        m_ResourceMap.Add("ReportStateString",455);
	        m_ResourceMap.Add("OutputLanguageString",287);
	        m_ResourceMap.Add("ExcelDistIncludeChartString",472);
	        m_ResourceMap.Add("ExcelDistPrintOutString",294);
	        m_ResourceMap.Add("ExcelPrintStateString",471);
	        m_ResourceMap.Add("ExcelMailStateString",470);
	        m_ResourceMap.Add("ReportName",279);
	        m_ResourceMap.Add("ScheduleName",469);
	        m_ResourceMap.Add("ExcelMailGroupName",293);
	        m_ResourceMap.Add("ExcelDistFKMailContactName",2017);
	        m_ResourceMap.Add("BenefitReporting",1837);
	        m_ResourceMap.Add("ProviderReporting",1838);
	        m_ResourceMap.Add("StartHourIntervalString",284);
	        m_ResourceMap.Add("EndHourIntervalString",285);
	        m_ResourceMap.Add("ProviderDeviceName",341);
	        m_ResourceMap.Add("BenefitDeviceName",340);
	        m_ResourceMap.Add("QueueGroupName",97);
	        m_ResourceMap.Add("DNISGroupName",107);
	        m_ResourceMap.Add("QueueGroupReporting",1839);
	        m_ResourceMap.Add("TeamReporting",1840);
	        m_ResourceMap.Add("TeamName",104);
	        m_ResourceMap.Add("StartBusinessDayIntervalString",336);
	        m_ResourceMap.Add("EndBusinessDayIntervalString",337);
	        m_ResourceMap.Add("ExtendedHoursEndString",333);
	        m_ResourceMap.Add("DisableExtendedHoursString",334);
	        m_ResourceMap.Add("AgentGroupReporting",1842);
	        m_ResourceMap.Add("QueueReporting",1841);
	        m_ResourceMap.Add("QueueName",98);
	        m_ResourceMap.Add("AgentGroupName",94);
	        m_ResourceMap.Add("ExcelDistEmailSpecifiedAddress",2018);
	        m_ResourceMap.Add("QueueGroup1Name",1869);
	        m_ResourceMap.Add("QueueGroup2Name",1871);
	        m_ResourceMap.Add("QueueGroup3Name",1873);
	        m_ResourceMap.Add("QueueGroup4Name",1875);
	        m_ResourceMap.Add("QueueGroup5Name",1877);
	        m_ResourceMap.Add("QueueGroup1Reporting",1870);
	        m_ResourceMap.Add("QueueGroup2Reporting",1872);
	        m_ResourceMap.Add("QueueGroup3Reporting",1874);
	        m_ResourceMap.Add("QueueGroup4Reporting",1876);
	        m_ResourceMap.Add("QueueGroup5Reporting",1878);
            m_ResourceMap.Add("SecondDeviceTypeString",1881);
            m_ResourceMap.Add("SecondDeviceName",1882);
            m_ResourceMap.Add("SecondDeviceReporting",1883);
            // This value is a string rather than an integer, so it is passed to the resource
            // lookup unchanged as "RenderType_Text".
            m_ResourceMap.Add("RenderType", "RenderType_Text");
        }


        /// <summary>
        /// Runs once per repeater item, because the reportPropertiesDisplay setter attached it.
        /// Normal and alternating rows use differently named label controls, so the item type
        /// decides which controls are looked up.
        /// </summary>
        private void reportPropertiesDisplay_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // Starts as null so that item types other than Item and AlternatingItem skip the
            // translation step below.
            Label lblDisplayLabel=null;
            Label lblDisplayValue;

            // our workflow is to find the controls that we want to modify based on the repeater type first -
            //  then after we've found those we check for the name of the control which we stuffed into the
            //  database record.  If the name exists within our resource collection, then we get the associated
            //  ws_table value and translate that into the language version that the user has 
            //   chosen and displau that as the lable for the datarecord.
            if (e.Item.ItemType == ListItemType.Item )
            {
                // The direct cast requires FindControl to return a Label or null. Any other
                // control type throws InvalidCastException.
                lblDisplayLabel = ((Label)e.Item.FindControl("displayLabel"));
                lblDisplayValue = ((Label)e.Item.FindControl("displayValue"));

            }
            else if (e.Item.ItemType == ListItemType.AlternatingItem)
            {
                lblDisplayLabel = ((Label)e.Item.FindControl("alternateDisplayLabel"));
                // The alternating value control's ID uses a lowercase "d"
                // ("alternatedisplayValue"), unlike "alternateDisplayLabel", and must match the
                // template exactly.
                lblDisplayValue = ((Label)e.Item.FindControl("alternatedisplayValue"));
            }


            // Grab the control name which we have stuffed into the ac_appliation_prop_ws_tables value.
            //  This is our match key so that we can derive the abstracted resource identification from
            //  the ws_table (using the above built hashtable)...
            string searchKey=Microsoft.VisualBasic.CompilerServices.Conversions.ToString(((DataRowView)e.Item.DataItem)[0]);

            // Rows whose key is not in the map keep the label text from the template.
            if(((lblDisplayLabel!=null) && (m_ResourceMap.Contains(searchKey))))
            {
                // Only translate it if it's really found within the resource list
                string myTranslation=ResourceHelper.GetGlobalResource(m_ResourceMap[searchKey].ToString());

                // Check if the translation has a trailing : for those users that entered their globalization
                //  resources that way.  I didn't want to assume that the : will be present in each resource,
                //  as best practice for l10n is to leave it out of the labeling.  Some languages don't use 
                //  :'s to denote label assignments.
                myTranslation=(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Interaction.IIf(myTranslation.EndsWith(":"), myTranslation, myTranslation + ":")));
                // For example, a resource "Device" becomes "Device:", while "Device:" is left as
                // it is.
                lblDisplayLabel.Text=myTranslation;
            }
        }

 
        /// <summary>
        /// Wires Page_Init and Page_Load to the page's Init and Load events.
        /// </summary>
        public reportproperties()
        {
            Init += new System.EventHandler(Page_Init);
            Load += new System.EventHandler(Page_Load);
        }
    }
}
