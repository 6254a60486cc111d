/*
 * Loads ClientUI.xml from the folder of the running assembly and keeps its root element cached in
 * a lazily created shared instance, and runs XPath queries against that root. A load failure is
 * logged and leaves the cache empty, so the next call tries to load again. SelectNode turns that
 * empty result into an InvalidOperationException.
 */
using System;
using System.Xml;
using jaltaRen.Framework.Common.Logging;

namespace SolnoVan.Configuration
{
	public class ClientUIConfigFileHandler
	{
		private static ClientUIConfigFileHandler s_instance;
		internal const string c_ElementRoot = "clientUI";
		private XmlNode m_documentElement;
		
		public static ClientUIConfigFileHandler GetInstance()
		{
			if (s_instance==null)
			{
				s_instance  = new ClientUIConfigFileHandler();
			}

			return s_instance;
		}
		
		public XmlNode LoadDocumentElement()
		{
			XmlDocument document = new XmlDocument();
			try
			{
				if(m_documentElement == null)
				{
					// Load the root document.
					string location = System.Reflection.Assembly.GetExecutingAssembly().Location;

					// Cutting at the last backslash keeps only the folder, so a location such as
					// C:\app\bin\x.dll becomes C:\app\bin.
					int  index = location.LastIndexOf("\\");

					location = location.Remove(index,location.Length - index);
					document.Load(location + "\\ClientUI.xml");
					m_documentElement = document.DocumentElement;
				}
					
			}
			catch(Exception exc)
			{
				Logger.Log(Level.ERROR,"{0} {1} {2}",exc.Message,exc.Source,exc.StackTrace);
			}
			return m_documentElement;
		}

		public XmlNode SelectNode(string xpathexpr)
		{
		XmlNode node = LoadDocumentElement();
		// Throws InvalidOperationException when the load failed and null came back.
		if (node == null)
		{
			throw new InvalidOperationException("ClientUI.xml could not be loaded; see the log for the cause.");
		}
		XmlNode selectedNode = node.SelectSingleNode(xpathexpr);
			return selectedNode;
		}
	}



}
