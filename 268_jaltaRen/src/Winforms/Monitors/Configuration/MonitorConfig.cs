/*
 * Reads card display settings from a ClientUI.xml file in the folder given by
 * AssemblyUtil.Location() and turns the Guid values found under CardDesigns into lists. GetConfig
 * loads the file if it exists and otherwise wraps an empty document, so every query returns an
 * empty list. CardSortOrder and ReadonlyCards each build an XPath fragment and pass it to
 * ParseGuids.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.Reusable;

namespace jaltaRen.WinForms.Monitors.Configuration
{
	public class MonitorConfig
	{
		private readonly XmlDocument mConfigData;

		/// <summary>
		/// Creates a convenience wrapper around an XML document that contains configuration
		/// data for the application.
		/// </summary>
		/// <returns>
		/// MonitorConfig object to read the configuration data.
		/// </returns>
		public static MonitorConfig GetConfig()
		{
			FileInfo lConfig = new FileInfo(string.Format("{0}\\ClientUI.xml", AssemblyUtil.Location().FullName));
			XmlDocument lConfigData = new XmlDocument();
			// With no file the document stays empty, so later XPath queries match nothing.
			if( lConfig.Exists )
			{
				lConfigData.Load(lConfig.FullName);
			}
			return new MonitorConfig(lConfigData);
		}

      private MonitorConfig( XmlDocument aConfigData )
      {
         mConfigData = aConfigData;
      }

		public IList<System.Guid> CardSortOrder( EMonitorType aMonitorType )
		{
			// For a monitor type whose text is X, ParseGuids searches
			// //CardDesigns/DisplayOrder/Monitor[@type='X']/Guid/@value.
			return ParseGuids(string.Format("DisplayOrder/Monitor[@type='{0}']", aMonitorType));
		}

		public IList<System.Guid> ReadonlyCards()
		{
			IList<System.Guid> lReadonlyCards = ParseGuids("Readonly");
			// Always include the identity block
			if( !lReadonlyCards.Contains(System.Guid.Empty) )
			{
				lReadonlyCards.Add(System.Guid.Empty);
			}
			return lReadonlyCards;
		}

		private IList<System.Guid> ParseGuids( string aSubNodeQuery )
		{
			List<System.Guid> lGuids = new List<System.Guid>();
			// The fragment is placed between CardDesigns and Guid, so each match is the value
			// attribute of a Guid element.
			foreach (XmlNode lNode in mConfigData.SelectNodes(string.Format("//CardDesigns/{0}/Guid/@value", aSubNodeQuery)))
			{
				try
				{
					lGuids.Add(new System.Guid(lNode.Value));
				}
				catch ( System.ArgumentException e )
				{
					Logger.Log(Level.Error, e.ToString());
				}
				catch ( System.FormatException e )
				{
					Logger.Log(Level.Error, e.ToString());
				}
				catch ( System.OverflowException e )
				{
					Logger.Log(Level.Error, e.ToString());
				}
			}
			return lGuids;
		}
	}
}
