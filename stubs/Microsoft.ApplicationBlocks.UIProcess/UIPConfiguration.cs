// Stand-in for Microsoft.ApplicationBlocks.UIProcess: reads the app's <uipConfiguration> section
// (views, navigation graphs and their transitions) that the tasks and navigators follow.
//
//  <section name="uipConfiguration" type="Microsoft.ApplicationBlocks.UIProcess.UIPConfigHandler, Microsoft.ApplicationBlocks.UIProcess" />
//  <uipConfiguration>
//    <views>
//      <view name="login" type="Ns.LoginForm, jaltaRen" controller="Ns.ShellController, jaltaRen" stayOpen="false" />
//    </views>
//    <navigationGraph name="MainTask" startView="login" state="Ns.ShellState, jaltaRen"
//                     statePersist="Ns.Persistence, jaltaRen" validator="Ns.Validator, jaltaRen">
//      <node view="login"><navigateTo navigateValue="mainpage" view="MainPage" /></node>
//      <navigateTo navigateValue="login" view="login" />   (from any view of the graph)
//    </navigationGraph>
//  </uipConfiguration>
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    /// <summary>Thrown when a task, view or transition is not configured.</summary>
    [Serializable]
    public class UIPException : Exception
    {
        public UIPException(string message) : base(message) { }
    }

    /// <summary>Settings of one view: its name, type, controller and attributes.</summary>
    public class ViewSettings
    {
        private readonly Dictionary<string, string> mAttributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Name { get; internal set; }
        public string Type { get; internal set; }
        public string Controller { get; internal set; }

        public bool StayOpen
        {
            get { return string.Equals(this["stayOpen"], "true", StringComparison.OrdinalIgnoreCase); }
        }

        public string this[string attribute]
        {
            get
            {
                string value;
                return mAttributes.TryGetValue(attribute, out value) ? value : null;
            }
        }

        internal static ViewSettings Read(XmlElement element)
        {
            ViewSettings settings = new ViewSettings();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                settings.mAttributes[attribute.Name] = attribute.Value;
            }
            settings.Name = settings["name"];
            settings.Type = settings["type"];
            settings.Controller = settings["controller"];
            return settings;
        }
    }

    internal class NavigationGraphSettings
    {
        public string Name;
        public string StartView;
        public string StateType;
        public string StatePersistType;
        public string ValidatorType;
        public readonly Dictionary<string, Dictionary<string, string>> Nodes = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, string> Global = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The view that navigateValue leads to from currentView, or null.</summary>
        public string NextView(string currentView, string navigateValue)
        {
            Dictionary<string, string> transitions;
            string view;
            if (currentView != null && Nodes.TryGetValue(currentView, out transitions) && transitions.TryGetValue(navigateValue, out view))
            {
                return view;
            }
            return Global.TryGetValue(navigateValue, out view) ? view : null;
        }
    }

    internal class UIPConfiguration
    {
        public readonly Dictionary<string, ViewSettings> Views = new Dictionary<string, ViewSettings>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, NavigationGraphSettings> Graphs = new Dictionary<string, NavigationGraphSettings>(StringComparer.OrdinalIgnoreCase);
        public string StatePersistType;

        private static UIPConfiguration sCurrent;

        public static UIPConfiguration Current
        {
            get
            {
                if (sCurrent == null)
                {
                    sCurrent = ConfigurationManager.GetSection("uipConfiguration") as UIPConfiguration ?? new UIPConfiguration();
                }
                return sCurrent;
            }
        }

        public ViewSettings GetView(string name)
        {
            ViewSettings view;
            if (name == null || !Views.TryGetValue(name, out view))
            {
                throw new UIPException("View '" + name + "' is not configured in uipConfiguration.");
            }
            return view;
        }

        public NavigationGraphSettings GetGraph(string name)
        {
            NavigationGraphSettings graph;
            if (name == null || !Graphs.TryGetValue(name, out graph))
            {
                throw new UIPException("Navigation graph '" + name + "' is not configured in uipConfiguration.");
            }
            return graph;
        }

        public static UIPConfiguration Read(XmlNode section)
        {
            UIPConfiguration config = new UIPConfiguration();
            foreach (XmlNode child in section.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element == null)
                {
                    continue;
                }
                switch (element.LocalName)
                {
                    case "views":
                        foreach (XmlElement view in element.GetElementsByTagName("view"))
                        {
                            ViewSettings settings = ViewSettings.Read(view);
                            config.Views[settings.Name] = settings;
                        }
                        break;
                    case "statePersistence":
                        config.StatePersistType = element.GetAttribute("type");
                        break;
                    case "navigationGraph":
                        NavigationGraphSettings graph = new NavigationGraphSettings
                        {
                            Name = element.GetAttribute("name"),
                            StartView = element.GetAttribute("startView"),
                            StateType = element.GetAttribute("state"),
                            StatePersistType = element.GetAttribute("statePersist"),
                            ValidatorType = element.GetAttribute("validator")
                        };
                        foreach (XmlNode graphChild in element.ChildNodes)
                        {
                            XmlElement graphElement = graphChild as XmlElement;
                            if (graphElement == null)
                            {
                                continue;
                            }
                            if (graphElement.LocalName == "navigateTo")
                            {
                                graph.Global[graphElement.GetAttribute("navigateValue")] = graphElement.GetAttribute("view");
                            }
                            else if (graphElement.LocalName == "node")
                            {
                                Dictionary<string, string> transitions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                                foreach (XmlElement to in graphElement.GetElementsByTagName("navigateTo"))
                                {
                                    transitions[to.GetAttribute("navigateValue")] = to.GetAttribute("view");
                                }
                                graph.Nodes[graphElement.GetAttribute("view")] = transitions;
                            }
                        }
                        config.Graphs[graph.Name] = graph;
                        break;
                }
            }
            return config;
        }

        internal static Type GetType(string typeName)
        {
            Type type = System.Type.GetType(typeName, false);
            if (type == null)
            {
                // The entry assembly may load the program's library later than the config is read.
                foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(typeName.Split(',')[0].Trim(), false);
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            if (type == null)
            {
                throw new UIPException("Type '" + typeName + "' named in uipConfiguration can't be loaded.");
            }
            return type;
        }
    }

    /// <summary>Section handler for &lt;uipConfiguration&gt;.</summary>
    public class UIPConfigHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return UIPConfiguration.Read(section);
        }
    }
}
