/*
 * Declares the server control references and shared state of a tabbed device-selection user
 * control built on System.Web.UI.UserControl. Thirty-one anchor and element pairs form the tab
 * strip. For each of those categories a block holds an iframe, an inner div, a GridView and an
 * outer element, though the first block has no GridView. Alongside these sit a tab-container
 * element, an error-section element, two sort-direction suffixes, a readonly list of strings, an
 * index, two delegate-typed fields and a public string constant. No methods appear here, so these
 * fields are the state that the class's methods share during a request.
 */
namespace DalvoRia
{
    public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
    {
        /// <summary>
        /// Tab strip: each HtmlAnchor is followed by the HtmlGenericControl it goes with, so the
        /// fields from here down to _tabteam come in 31 anchor-then-element pairs. The anchor
        /// prefix is an underscore plus a and the element prefix is _tab, except in this first
        /// pair, whose element is _naTab. A new category needs both members of its pair to keep
        /// that alternation.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlAnchor _ana;
        private System.Web.UI.HtmlControls.HtmlGenericControl _naTab;
        private System.Web.UI.HtmlControls.HtmlAnchor _aagent;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabagent;
        private System.Web.UI.HtmlControls.HtmlAnchor _aextension;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabextension;
        private System.Web.UI.HtmlControls.HtmlAnchor _aemployee;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabemployee;
        private System.Web.UI.HtmlControls.HtmlAnchor _aqueue;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabqueue;
        private System.Web.UI.HtmlControls.HtmlAnchor _atrunk;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabtrunk;
        private System.Web.UI.HtmlControls.HtmlAnchor _adnis;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabdnis;
        private System.Web.UI.HtmlControls.HtmlAnchor _aagentGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabagentGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _aextensionGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabextensionGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _aemployeeGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabemployeeGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _aqueueGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabqueueGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _atrunkGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabtrunkGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _adnisGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabdnisGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _amakeBusy;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabmakeBusy;
        private System.Web.UI.HtmlControls.HtmlAnchor _aaccountCodes;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabaccountCodes;
        private System.Web.UI.HtmlControls.HtmlAnchor _aani;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabani;
        private System.Web.UI.HtmlControls.HtmlAnchor _aphoneNumber;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabphoneNumber;
        private System.Web.UI.HtmlControls.HtmlAnchor _aphoneNumberGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabphoneNumberGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _adivision;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabdivision;
        private System.Web.UI.HtmlControls.HtmlAnchor _anode;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabnode;
        private System.Web.UI.HtmlControls.HtmlAnchor _asite;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabsite;
        private System.Web.UI.HtmlControls.HtmlAnchor _asubscriber;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabsubscriber;
        private System.Web.UI.HtmlControls.HtmlAnchor _asubscriberGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabsubscriberGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _asupervisor;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabsupervisor;
        /// <summary>
        /// The element paired with _aemployeeBusObj is spelled _tabemployee_BusObject, not
        /// _tabemployeeBusObj, so a search on one stem will not find both halves of this pair.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlAnchor _aemployeeBusObj;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabemployee_BusObject;
        private System.Web.UI.HtmlControls.HtmlAnchor _aextnDivision;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabextnDivision;
        private System.Web.UI.HtmlControls.HtmlAnchor _aschedules;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabschedules;
        private System.Web.UI.HtmlControls.HtmlAnchor _aport;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabport;
        private System.Web.UI.HtmlControls.HtmlAnchor _ahuntGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabhuntGroup;
        private System.Web.UI.HtmlControls.HtmlAnchor _acallflow;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabcallflow;
        private System.Web.UI.HtmlControls.HtmlAnchor _ateam;
        private System.Web.UI.HtmlControls.HtmlGenericControl _tabteam;
        /// <summary>
        /// Content blocks start here. This first block, for the na category, has only three members
        /// (iframe, div and outer element) and no GridView, unlike every later block.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlIframe _iframena;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divna;
        private System.Web.UI.HtmlControls.HtmlGenericControl _na;
        /// <summary>
        /// From here on each block is four fields in the order iframe, inner div, GridView, outer
        /// element, giving 30 blocks through _team. The block order does not follow the tab order
        /// exactly: subscriber comes before division here, and huntGroup before port. Match blocks
        /// to tabs by name, not by position.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlIframe _iframeAgent;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divAgent;
        private System.Web.UI.WebControls.GridView _gridAgent;
        private System.Web.UI.HtmlControls.HtmlGenericControl _agent;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeExtension;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divExtension;
        private System.Web.UI.WebControls.GridView _gridExtension;
        private System.Web.UI.HtmlControls.HtmlGenericControl _extension;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeEmployee;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divEmployee;
        private System.Web.UI.WebControls.GridView _gridEmployee;
        private System.Web.UI.HtmlControls.HtmlGenericControl _employee;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeQueue;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divQueue;
        private System.Web.UI.WebControls.GridView _gridQueue;
        private System.Web.UI.HtmlControls.HtmlGenericControl _queue;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeTrunk;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divTrunk;
        private System.Web.UI.WebControls.GridView _gridTrunk;
        private System.Web.UI.HtmlControls.HtmlGenericControl _trunk;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeDNIS;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divDNIS;
        private System.Web.UI.WebControls.GridView _gridDNIS;
        private System.Web.UI.HtmlControls.HtmlGenericControl _dnis;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeAgentGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divAgentGroup;
        private System.Web.UI.WebControls.GridView _gridAgentGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _agentGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeExtensionGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divExtensionGroup;
        private System.Web.UI.WebControls.GridView _gridExtensionGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _extensionGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeEmployeeGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divEmployeeGroup;
        private System.Web.UI.WebControls.GridView _gridEmployeeGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _employeeGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeQueueGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divQueueGroup;
        private System.Web.UI.WebControls.GridView _gridQueueGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _queueGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeTrunkGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divTrunkGroup;
        private System.Web.UI.WebControls.GridView _gridTrunkGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _trunkGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeDNISGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divDNISGroup;
        private System.Web.UI.WebControls.GridView _gridDNISGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _dnisGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeMakeBusy;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divMakeBusy;
        private System.Web.UI.WebControls.GridView _gridMakeBusy;
        private System.Web.UI.HtmlControls.HtmlGenericControl _makeBusy;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeAccountCodes;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divAccountCodes;
        private System.Web.UI.WebControls.GridView _gridAccountCodes;
        private System.Web.UI.HtmlControls.HtmlGenericControl _accountCodes;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeANI;
        /// <summary>
        /// _divani is lower-case in its stem while its neighbours _iframeANI and _gridANI are
        /// upper-case. C# names are case-sensitive, so the exact spelling matters.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlGenericControl _divani;
        private System.Web.UI.WebControls.GridView _gridANI;
        private System.Web.UI.HtmlControls.HtmlGenericControl _ani;
        /// <summary>
        /// _iframephonenumber is all lower-case after the prefix, unlike _divPhoneNumber and
        /// _gridPhoneNumber in the same block.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlIframe _iframephonenumber;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divPhoneNumber;
        private System.Web.UI.WebControls.GridView _gridPhoneNumber;
        private System.Web.UI.HtmlControls.HtmlGenericControl _phoneNumber;
        private System.Web.UI.HtmlControls.HtmlIframe _iframePhoneNumberGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divPhoneNumberGroup;
        private System.Web.UI.WebControls.GridView _gridPhoneNumberGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _phoneNumberGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeSubscriber;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divSubscriber;
        private System.Web.UI.WebControls.GridView _gridSubscriber;
        private System.Web.UI.HtmlControls.HtmlGenericControl _subscriber;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeSubscriberGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divSubscriberGroup;
        private System.Web.UI.WebControls.GridView _gridSubscriberGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _subscriberGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeDivision;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divDivision;
        private System.Web.UI.WebControls.GridView _gridDivision;
        private System.Web.UI.HtmlControls.HtmlGenericControl _division;
        /// <summary>
        /// The extension-division block uses the stem ExtnDiv for its iframe, div and grid. Its
        /// outer element is _extnDivision, and its tab pair is _aextnDivision and _tabextnDivision.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlIframe _iframeExtnDiv;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divExtnDiv;
        private System.Web.UI.WebControls.GridView _gridExtnDiv;
        private System.Web.UI.HtmlControls.HtmlGenericControl _extnDivision;
        /// <summary>
        /// The node and site iframes carry an extra word grid in their names (_iframegridNode,
        /// _iframegridSite), but they are still the HtmlIframe members of their blocks, not
        /// GridView fields.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlIframe _iframegridNode;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divNode;
        private System.Web.UI.WebControls.GridView _gridNode;
        private System.Web.UI.HtmlControls.HtmlGenericControl _node;
        private System.Web.UI.HtmlControls.HtmlIframe _iframegridSite;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divSite;
        private System.Web.UI.WebControls.GridView _gridSite;
        private System.Web.UI.HtmlControls.HtmlGenericControl _site;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeSupervisor;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divSupervisor;
        private System.Web.UI.WebControls.GridView _gridSupervisor;
        private System.Web.UI.HtmlControls.HtmlGenericControl _supervisor;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeEmployeeBusObject;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divEmployeeBusObject;
        private System.Web.UI.WebControls.GridView _gridEmployeeBusObject;
        private System.Web.UI.HtmlControls.HtmlGenericControl _employeeBusObj;
        /// <summary>
        /// _iframe1 is the iframe of the schedules block. Its grid is _gridSchedule in the
        /// singular, while the div, outer element and tab pair use Schedules.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlIframe _iframe1;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divSchedules;
        private System.Web.UI.WebControls.GridView _gridSchedule;
        private System.Web.UI.HtmlControls.HtmlGenericControl _schedules;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeHuntGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divHuntGroup;
        private System.Web.UI.WebControls.GridView _gridHuntGroup;
        private System.Web.UI.HtmlControls.HtmlGenericControl _huntGroup;
        private System.Web.UI.HtmlControls.HtmlIframe _iframePort;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divPort;
        private System.Web.UI.WebControls.GridView _gridPort;
        private System.Web.UI.HtmlControls.HtmlGenericControl _port;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeCallflow;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divCallflow;
        private System.Web.UI.WebControls.GridView _gridCallflow;
        private System.Web.UI.HtmlControls.HtmlGenericControl _callflow;
        private System.Web.UI.HtmlControls.HtmlIframe _iframeTeam;
        private System.Web.UI.HtmlControls.HtmlGenericControl _divTeam;
        private System.Web.UI.WebControls.GridView _gridTeam;
        private System.Web.UI.HtmlControls.HtmlGenericControl _team;
        /// <summary>
        /// _gridDeviceTabs is an HtmlGenericControl, not a GridView, despite its prefix.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlGenericControl _gridDeviceTabs;
        /// <summary>
        /// _divErrorSection is a generic HTML element like the div fields in the blocks above, but
        /// it belongs to no category block.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlGenericControl _divErrorSection;
        /// <summary>
        /// The leading space lets the suffix be concatenated straight onto a column name: "Name" +
        /// ASCENDING gives "Name ASC", the column-then-direction form that DataView.Sort accepts.
        /// Being private const, the value is fixed at compile time and reachable only inside this
        /// class.
        /// </summary>
        private const string ASCENDING = " ASC";
        /// <summary>
        /// Same form as ASCENDING: "Name" + DESCENDING gives "Name DESC". Without the leading space
        /// the result would be "NameDESC", which no longer reads as a column followed by a
        /// direction.
        /// </summary>
        private const string DESCENDING = " DESC";
        /// <summary>
        /// readonly fixes only the reference. It can be set only in a field initializer or a
        /// constructor of this class, while the list's contents can still be added to or cleared at
        /// any time. Until it is assigned it is null.
        /// </summary>
        private readonly System.Collections.Generic.List<string> mGridDeviceTypeLinks;
        /// <summary>
        /// Unlike the other instance fields this one is protected, so a class derived from this
        /// control can read and write it. As an int it starts at 0 until set.
        /// </summary>
        protected int m_index;
        /// <summary>
        /// Private field of the delegate type ReBindCCSEmployeeEventHandler. It stays null until a
        /// handler is assigned or combined into it, and invoking a null delegate throws
        /// NullReferenceException.
        /// </summary>
        private ReBindCCSEmployeeEventHandler ReBindCCSEmployeeEvent;
        /// <summary>
        /// Same pattern for EventSetCheckedItemsEventHandler: the field is null while no handler is
        /// attached. If several handlers are combined into it, they run in the order they were
        /// added.
        /// </summary>
        private EventSetCheckedItemsEventHandler EventSetCheckedItemsEvent;
        /// <summary>
        /// A public const string is copied into each referencing assembly when that assembly is
        /// compiled, so changing its value requires recompiling those callers. Inside this class it
        /// can be used as CHECKED_ITEMS without qualification.
        /// </summary>
        public const string CHECKED_ITEMS = "CHECKED_ITEMS";
    }
}
