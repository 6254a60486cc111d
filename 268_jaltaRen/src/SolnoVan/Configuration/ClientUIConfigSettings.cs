/*
 * Exposes sections of ClientUI.xml as XmlNode and XmlNodeList results: toolbars, command bars,
 * control bars, the main and context menus, tasks, and security demands. Each query is built from
 * the name constants below and goes through the shared ClientUIConfigFileHandler, so every call
 * reads the same cached root element. A child is picked by name with an XPath predicate on its
 * name attribute, as in toolbar[@name='Main']. Security checks gather the scope, operation and
 * application values of a named demand set and pass them to the current principal's CheckAccess.
 * Display strings come from an embedded DynamicUI resource.
 */
using System.Collections;
using System.Collections.Specialized ;
using System.Xml;
using System.Resources;
using System.Reflection;


namespace SolnoVan.Configuration
{
    /// <summary>
    /// Provides access to the settings that are stored in the ClientUI.xml file
    /// </summary>
    public class ClientUIConfigSettings
    {
        #region --------------- Attributes ----------------

        /// <summary>
        /// Created by the first GetInstance call. The constructor is public, so other instances can
        /// also exist, but all of them share the handler's single cached document.
        /// </summary>
        private static ClientUIConfigSettings s_instance;
        /// <summary>
        /// Shared handler instance. It loads ClientUI.xml on first use and returns the same root
        /// element afterwards.
        /// </summary>
        private readonly ClientUIConfigFileHandler m_configHandler;

        /// <summary>
        /// Looks up the DynamicUI resource base name in the assembly of the runtime type, which is
        /// the assembly of a subclass if this class is derived from.
        /// </summary>
        private readonly ResourceManager m_rm;
 

        #region XML Node and Attribtue constants
        /// <summary>
        /// These element names must match the tag names in ClientUI.xml exactly, because every
        /// XPath query in this class is assembled from them.
        /// </summary>
        internal const string c_ElementMainMenu = "mainmenu";
        internal const string c_ElementContextMenu = "contextmenu";
        internal const string c_ElementToolBars = "toolbars";
        internal const string c_ElementToolBar = "toolbar";
        internal const string c_ElementControlBars = "controlbars";
        internal const string c_ElementControlBar = "controlbar";
        internal const string c_ElementCommandBars = "commandbars";
        internal const string c_ElementCommandBar = "commandbar";        
        internal const string c_ElementSecurity = "security";
        internal const string c_ElementBarItem = "baritem";
        internal const string c_ElementSubItem = "subitem";
        internal const string c_ElementOperation = "operation";
        internal const string c_ElementDemand = "demand";
        internal const string c_ElementSecurityDemand = "securityDemand";
        internal const string c_ElementTasks = "tasks";
        internal const string c_ElementTask = "task" ;
        internal const string c_ElementParameter = "parameter";  
        
        /// <summary>
        /// The values of c_AttributeApplication, c_AttributeScope and c_AttributeOperation are also
        /// used as keys in the principal's AuthorizationParameters inside CheckSecurityDemand.
        /// </summary>
        internal const string c_AttributeName = "name";
        internal const string c_AttributeRowIndex = "rowIndex";
        internal const string c_AttributeImageName = "imageName";        
        internal const string c_AttributeTaskName = "taskName";
        internal const string c_AttributeSecurityDemand = "securityDemand";
        internal const string c_AttributeScope = "scope";        
        internal const string c_AttributeOperation = "operation";        
        internal const string c_AttributeApplication = "application";        
        internal const string c_AttributeEdit = "edit";        
        internal const string c_AttributeCreate = "create";        
        internal const string c_AttributeDelete = "delete";        
        internal const string c_AttributeTask = "task";        
        internal const string c_AttributeKey = "key";        
        internal const string c_AttributeValue = "value";
        internal const string c_AttributeType = "type";
        internal const string c_AttributeHideDropDownButton = "HideDropDownButton";
        internal const string c_AttributeOccupyFullRow = "OccupyFullRow";
        internal const string c_AttributeMaxLenght = "MaxLength";
        internal const string c_AttributeAllowedDockBorders = "AllowedDockBorders";
        internal const string c_AttributeText = "text";
        internal const string c_AttributeIsRealTimeDependant = "isRealTimeDependant";
        internal const string c_AttributeRunAtStartup = "RunAtStartup";
        internal const string cMinHeight = "MinHeight";

        #endregion

        #endregion

        #region -------------- Constructors --------------

        public ClientUIConfigSettings()
        {
            m_configHandler = ClientUIConfigFileHandler.GetInstance();

            m_rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.Configuration.DynamicUI",GetType().Assembly);
        }

        public static ClientUIConfigSettings GetInstance()
        {
            // The ?? operator creates and stores the instance on the first call, and returns the
            // stored instance on every later call.
            return s_instance ?? (s_instance = new ClientUIConfigSettings());
        }

        #endregion

        #region ---------------- Methods -----------------

        #region Tool Bars Handling related Methods
        /// <summary>
        /// Finds the named toolbar, then the baritem inside it whose name attribute equals
        /// toolBarItem, and returns that item's subitem children. Both the toolbar and the item are
        /// expected to exist.
        /// </summary>
        public XmlNodeList LoadToolBarItemSubItems(string toolBarName , string toolBarItem)
        {
            XmlNode toolBar = LoadToolBar(toolBarName);

            // The name is inserted into the predicate as written. For example, "File" produces
            // baritem[@name='File'].
            XmlNode barItem = toolBar.SelectSingleNode(c_ElementBarItem + "[@"+ c_AttributeName + "='" + toolBarItem + "']");

            return barItem.SelectNodes(c_ElementSubItem);
        }

        public XmlNodeList LoadToolBarItems(string toolBarName)
        {
            XmlNode toolBar = LoadToolBar(toolBarName);

            return toolBar.SelectNodes(c_ElementBarItem);
        }

        /// <summary>
        /// Queries /clientUI/toolbars and returns the toolbar child whose name attribute matches,
        /// or null when no toolbar has that name. SelectNode throws InvalidOperationException if
        /// the file could not be loaded.
        /// </summary>
        public XmlNode LoadToolBar(string toolBarName)
        {
            XmlNode x = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementToolBars);
            XmlNode y = x.SelectSingleNode(c_ElementToolBar + "[@" + c_AttributeName + "='" + toolBarName + "']");
            return y;
        }

        /// <summary>
        /// Returns every toolbar element under /clientUI/toolbars in document order.
        /// </summary>
        public XmlNodeList LoadToolBars()
        {
            XmlNode rootNode = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementToolBars);
            return rootNode.SelectNodes(c_ElementToolBar);
        }

        /// <summary>
        /// Same lookup as LoadToolBar, but under /clientUI/commandbars. Returns null when no
        /// commandbar has the given name.
        /// </summary>
        public XmlNode LoadCommandBar(string commandBarName)
        {
            XmlNode x = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementCommandBars);
            XmlNode y = x.SelectSingleNode(c_ElementCommandBar + "[@" + c_AttributeName + "='" + commandBarName + "']");
            return y;
        }

        public XmlNodeList LoadCommandBars()
        {
            XmlNode rootNode = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementCommandBars);
            return rootNode.SelectNodes(c_ElementCommandBar);
        }

        /// <summary>
        /// Same lookup as LoadToolBar, but under /clientUI/controlbars. Returns null when no
        /// controlbar has the given name.
        /// </summary>
        public XmlNode LoadControlBar(string controlBarName)
        {
            XmlNode x = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementControlBars);
            XmlNode y = x.SelectSingleNode(c_ElementControlBar + "[@" + c_AttributeName + "='" + controlBarName + "']");
            return y;
        }

        public XmlNodeList LoadControlBars()
        {
            XmlNode rootNode = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementControlBars);
            return rootNode.SelectNodes(c_ElementControlBar);
        }
        #endregion

        #region Context Menu Handling related Methods

        /// <summary>
        /// Returns the contextmenu element directly under the root, or null if the file has none.
        /// </summary>
        public XmlNode LoadContextMenu()
        {
            XmlNode selectedNode = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementContextMenu);

            return selectedNode;
        }

        public XmlNodeList LoadContextMenuItems()
        {
            XmlNode mainMenu = LoadContextMenu();

            return mainMenu.SelectNodes(c_ElementBarItem);
        }

        /// <summary>
        /// Same two-step lookup as LoadToolBarItemSubItems, but starting from the context menu. The
        /// named baritem is expected to exist.
        /// </summary>
        public XmlNodeList LoadContextMenuItemSubItems(string contextMenuItem)
        {
            XmlNode contextMenu = LoadContextMenu();

            XmlNode barItem = contextMenu.SelectSingleNode(c_ElementBarItem + "[@"+ c_AttributeName + "='" + contextMenuItem + "']");

            return barItem.SelectNodes(c_ElementSubItem);
        }
        #endregion

        #region Main Manu related Methods
        /// <summary>
        /// Returns the mainmenu element directly under the root, or null if the file has none.
        /// </summary>
        public XmlNode LoadMainMenu()
        {
            XmlNode selectedNode = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementMainMenu);

            return selectedNode;
        }

        public XmlNodeList LoadMainMenuItems()
        {
            XmlNode mainMenu = LoadMainMenu();

            return mainMenu.SelectNodes(c_ElementBarItem);
        }

        /// <summary>
        /// Finds the baritem named mainMenuItem in the main menu and returns its subitem children.
        /// </summary>
        public XmlNodeList LoadMainMenuItemSubItems(string mainMenuItem)
        {
            XmlNode mainMenu = LoadMainMenu();

            XmlNode barItem = mainMenu.SelectSingleNode(c_ElementBarItem + "[@"+ c_AttributeName + "='" + mainMenuItem + "']");

            return barItem.SelectNodes(c_ElementSubItem);
        }
        #endregion

        #region Task Handling related Methods

        /// <summary>
        /// Finds the securityDemand element with the given name under /clientUI/security and
        /// returns its demand children. CheckSecurityDemand turns these into authorization
        /// parameters.
        /// </summary>
        public XmlNodeList LoadSecurityDemand(string securityDemandName)
        {
            XmlNode security = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementSecurity);

            XmlNode securityDemand = security.SelectSingleNode(c_ElementSecurityDemand + "[@"+ c_AttributeName + "='" + securityDemandName + "']");

            return securityDemand.SelectNodes(c_ElementDemand);
        }

        /// <summary>
        /// Returns the task element with the given name under /clientUI/tasks, or null when the
        /// name is unknown.
        /// </summary>
        public XmlNode LoadTask(string taskName)
        {
            XmlNode task = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementTasks);
        
            XmlNode node = task.SelectSingleNode(c_ElementTask + "[@"+ c_AttributeName + "='" + taskName + "']");
            
            return node;
        }

        /// <summary>
        /// Returns null, not an empty list, when the task does not exist. Callers test for null, as
        /// LoadTaskParametersCollection does.
        /// </summary>
        public XmlNodeList LoadTaskParameters(string taskName)
        {
            XmlNode task = LoadTask(taskName);
            XmlNodeList parameters = null;

            if(task!=null)
            {
                parameters = task.SelectNodes(c_ElementParameter);
            }

            return parameters;
        }

        /// <summary>
        /// Builds a key-to-value map from the key and value attributes of the task's parameter
        /// elements, and returns an empty map for an unknown task. StringDictionary keys are
        /// case-insensitive, so parameters with keys "Url" and "url" collide and the second Add
        /// throws ArgumentException.
        /// </summary>
        public StringDictionary LoadTaskParametersCollection( string taskName )
        {
            StringDictionary settings = new StringDictionary();
            XmlNodeList nodeList = LoadTaskParameters( taskName );

            if ( nodeList != null )
            {
                foreach ( XmlNode node in  nodeList)
                {
                    // Every parameter element must carry both a key attribute and a value
                    // attribute.
                    string key = node.Attributes[c_AttributeKey].Value; 
                    string val = node.Attributes[c_AttributeValue].Value; 

                    settings.Add( key , val);
                }
            }

            return settings;
        }

        /// <summary>
        /// Grants access when the item has no securityDemand attribute or that attribute is empty.
        /// Otherwise it collects the demand values and asks the principal. For example, demands
        /// (scope A, operation Read) and (scope B, operation Write) produce scope [A, B] and
        /// operation [Read, Write]. Each list is built separately, so which scope went with which
        /// operation is not kept.
        /// </summary>
        public bool CheckSecurityDemand(XmlNode item)
        {
            bool hasAccess = true;

            XmlAttribute securityDemand = item.Attributes[c_AttributeSecurityDemand];

            if(securityDemand != null && !string.IsNullOrEmpty(securityDemand.Value))
            {	
                // Loop on all the Task Security Checks.
                XmlNodeList demandList = LoadSecurityDemand(securityDemand.Value);

                ArrayList scope = new ArrayList();
                ArrayList operation = new ArrayList();
                ArrayList applications = new ArrayList();

					
                // Each demand element must have scope and operation attributes, but application is
                // optional. Empty values are skipped, so the lists can be shorter than the number
                // of demands.
                foreach (XmlNode node in demandList)
                {	
                    // Get the Scope value.
                    string s = node.Attributes[c_AttributeScope].Value;
                    if(!string.IsNullOrEmpty(s))
                    {
                        scope.Add(s);
                    }

                    // Get the Operation value.
                    string o = node.Attributes[c_AttributeOperation].Value;
                    if(!string.IsNullOrEmpty(o))
                    {
                        operation.Add(o);
                    }

                    // Get the Operating Applications value.
                    XmlAttribute apps = node.Attributes[c_AttributeApplication];					
                    if(apps != null && !string.IsNullOrEmpty(apps.Value))
                    {
                        applications.Add(apps.Value);
                    }
                }

                // Check for security on this Task.
                jaltaRen.Configuration.EnterpriseServices.Client.Management.ExtendedPrincipal p = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();		
                // All three lists must be stored in AuthorizationParameters before CheckAccess
                // runs, because the check reads them from there.
                p.AuthorizationParameters[c_AttributeApplication]	= applications;
                p.AuthorizationParameters[c_AttributeScope]			= scope;
                p.AuthorizationParameters[c_AttributeOperation]		= operation;

                hasAccess = p.CheckAccess();						
            }

            return hasAccess;
        }

        /// <summary>
        /// Looks the task up by name. An unknown task returns true, which grants access. A known
        /// task is checked through the XmlNode overload.
        /// </summary>
        public bool CheckSecurityDemand(string taskName)
        {
            XmlNode task = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementTasks);
        
            XmlNode item = task.SelectSingleNode(c_ElementTask + "[@"+ c_AttributeName + "='" + taskName + "']");
            
            bool hasAccess = true;

            if(item!=null)
            {
                hasAccess = CheckSecurityDemand(item);
            }

            return hasAccess;
        }

        /// <summary>
        /// Uses the same query as LoadTask and reports only whether a task with that name exists.
        /// </summary>
        public bool IsValidTask(string taskName)
        {
            XmlNode task = m_configHandler.SelectNode("/" + ClientUIConfigFileHandler.c_ElementRoot + "/" + c_ElementTasks);
        
            XmlNode node = task.SelectSingleNode(c_ElementTask + "[@"+ c_AttributeName + "='" + taskName + "']");

            return node != null;
        }

        #endregion

        #region Resource Strings related Methods

        /// <summary>
        /// ResourceManager.GetString uses the current UI culture and returns null when resourceID
        /// is not in the resource.
        /// </summary>
        public string GetStringResource(string resourceID)
        {
            return m_rm.GetString(resourceID); 
        }

        #endregion

        #endregion
    }
}
