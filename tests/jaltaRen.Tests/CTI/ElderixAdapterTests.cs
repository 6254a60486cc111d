using System.Collections.Generic;
using System.Xml;
using ObveRa;
using Xunit;

namespace jaltaRen.Tests.CTI
{
    // 120 ElderixAdapterBase, as the browser connector (368) drives it: the page's CONNECT message
    // goes to UIAction, the adapter reads the call centre's settings and, connected, sends the
    // page its XML with the login form (no phone system is reached before the agent logs in).
    public class ElderixAdapterTests
    {
        [Fact]
        public void ConnectShowsTheLoginForm()
        {
            List<string> refreshes = new List<string>();
            ElderixAdapterBase.UIRefreshHandler handler = (sender, xml) => refreshes.Add(xml);
            ElderixAdapterBase.UIRefresh += handler;
            try
            {
                ElderixAdapterBase adapter = new ElderixAdapterBase();
                adapter.UIAction("<MESSAGE ID=\"CONNECT\"><ITEM ID=\"/reqDialingOptions/reqLocalAreaCodes\" VALUE=\"613\"/><ITEM ID=\"/ServerInfo/IP\" VALUE=\"127.0.0.1\"/></MESSAGE>");

                Assert.False(adapter.IsError);
                XmlDocument page = new XmlDocument();
                page.LoadXml(refreshes[refreshes.Count - 1]);
                XmlNodeList boxes = page.SelectNodes("/CTIUserInterface/CTIForm/CTIEditBox");
                Assert.Equal(new[] { "AGENT_NAME", "PASSWORD", "AGENT_ID", "INSTRUMENT" },
                    new[] { boxes[0].Attributes["ID"].Value, boxes[1].Attributes["ID"].Value, boxes[2].Attributes["ID"].Value, boxes[3].Attributes["ID"].Value });
                Assert.NotNull(page.SelectSingleNode("/CTIUserInterface/CTIForm/CTIButton[@ID='LOGIN']"));
            }
            finally
            {
                ElderixAdapterBase.UIRefresh -= handler;
            }
        }

        // An agent made busy with a reason code the phone system never listed (and no code "0")
        // is shown not ready with that code, instead of the event handler failing on the lookup.
        [Fact]
        public void NotReadyWithAnUnlistedReasonShowsTheCode()
        {
            List<string> refreshes = new List<string>();
            ElderixAdapterBase.UIRefreshHandler handler = (sender, xml) => refreshes.Add(xml);
            ElderixAdapterBase.UIRefresh += handler;
            try
            {
                ElderixUserInterface ui = new ElderixUserInterface(new ElderixAdapterBase());
                ui.Initialize();
                ui.UIParseIncomingXMLMessage("<MESSAGE ID=\"CONNECT\"><ITEM ID=\"/ServerInfo/IP\" VALUE=\"127.0.0.1\"/></MESSAGE>");
                ElderixEventSink sink = new ElderixEventSink(ui);
                sink.Initialize();
                sink.ConnectionStatusChanged("ONLINE", "");
                sink.AgentStateChanged(CTIAdapterSharpLib.AgentState.NOT_AVAILABLE, "", "7");

                XmlDocument page = new XmlDocument();
                page.LoadXml(refreshes[refreshes.Count - 1]);
                Assert.Equal("7", page.SelectSingleNode("/CTIUserInterface/CTIStaticText[@ID='REASON_CODE_NOT_READY']/@LABEL").Value);
            }
            finally
            {
                ElderixAdapterBase.UIRefresh -= handler;
            }
        }
    }
}
