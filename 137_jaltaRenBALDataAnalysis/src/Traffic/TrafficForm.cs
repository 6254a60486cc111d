/*
 * Classifies one block of traffic report text by the header phrase it contains and hands out the
 * matching device parser. The constructor stores the text and the media server key, then runs
 * GetFormType once, so FormType is fixed for the object's life. GetDeviceParser later builds a
 * Traffic subclass of the matching kind for a given date and interval, passing the stored media
 * server key along, or returns null when the text is a date header or is not recognised.
 */
using System;
using System.Text.RegularExpressions;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// Summary description for TrafficForm.
	/// </summary>
	public class TrafficForm
	{
		#region Constanst
		/// <summary>
		/// Header phrases searched for, case-sensitively, anywhere in the form text; the first one
		/// found in GetFormType's check order decides the type.
		/// </summary>
		private const string C_STR_DATE = "TRAFFIC REPORT";
		private const string C_STR_ROUTE_PLANS = "Route Plan";
		private const string C_STR_ROUTE_LIST = "Route List";
		private const string C_STR_ROUTES = "Routes";
		private const string C_STR_ROUTE_TRUNKGROUP = "Trunk Groups";
		private const string C_STR_ROUTE_TRUNKS = "Trunks";
		private const string C_STR_ROUTE_DTMF = "DTMF Receivers";
		private const string C_STR_ROUTE_ATTENDANT_GROUPS = "Attendant Group";
		private const string C_STR_ROUTE_ATTENDANT_CONSOLES = "Attendant Consoles";
		private const string C_STR_ROUTE_ATTENDANTS = "Attendants";
		#endregion
		#region Enumerations
		public enum eFormType 
		{
			Unknown = 0  ,
			Date  = 1, 
			RoutePlans = 2,
			RouteLists = 3,
			Routes = 4,
			TrunkGroups = 5,
			Trunks = 6,
			AttendantGroups = 7,
			AttendantConsoles = 8,
			Attendants = 9,
			DTMFReceivers = 10
		}
		#endregion

		#region Properties
		private eFormType m_eType;
		public eFormType FormType
		{
			get {return m_eType;}
		}

		private string m_strOriginalData;
		public string FormData
		{
			get {return m_strOriginalData;}
		}
		#endregion

		#region Variables
		private Guid m_FKMediaServer;
		#endregion
		/// <summary>
		/// A null strData makes GetFormType throw here, so a form can only be built from non-null
		/// text.
		/// </summary>
		public TrafficForm(string strData, Guid iMediaServer)
		{
			m_strOriginalData = strData;
			m_FKMediaServer = iMediaServer;
			m_eType = GetFormType(strData);
		}

		/// <summary>
		/// Builds a fresh parser on each call. Date and Unknown forms yield null after a verbose
		/// log entry, so callers must check the result before using it.
		/// </summary>
		public Traffic GetDeviceParser(DateTime dtDate, int iFKInterval)
		{
			Traffic tcParser = null;

			switch (m_eType) 
			{
				case eFormType.AttendantConsoles:
					tcParser = new AttendantConsoles(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.AttendantGroups:
					tcParser = new AttendantGroups(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.Attendants:
					tcParser = new Attendants(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.DTMFReceivers:
					tcParser = new DTMF(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.RouteLists:
					tcParser = new RouteList(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.RoutePlans:
					tcParser = new RoutePlan(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.Routes:
					tcParser = new Routes(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.TrunkGroups:
					tcParser = new TrunkGroup(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.Trunks:
					tcParser = new Trunks(dtDate, iFKInterval, m_FKMediaServer);
					break;
				case eFormType.Date:
						if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,new jaltaRen.Framework.Common.Logging.Token("GetDeviceParser"),"Date forms are not parsable.");
					break;
				case eFormType.Unknown:
						if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,new jaltaRen.Framework.Common.Logging.Token("GetDeviceParser"),"Unknown form type.");
					break;
			}
			return tcParser;
		}

		/// <summary>
		/// Tests the phrases in a fixed order and returns on the first hit, so text holding several
		/// phrases gets the earliest one's type; for example, text containing both TRAFFIC REPORT
		/// and Trunks is a Date form. Text with none of the phrases, including an empty string, is
		/// Unknown.
		/// </summary>
		private eFormType GetFormType(string strData)
		{
			if (strData.IndexOf(C_STR_DATE) > -1)
				return eFormType.Date;
			if (strData.IndexOf(C_STR_ROUTE_PLANS) > -1)
				return eFormType.RoutePlans;
			if (strData.IndexOf(C_STR_ROUTE_LIST) > -1)
				return eFormType.RouteLists;
			if (strData.IndexOf(C_STR_ROUTES) > -1)
				return eFormType.Routes;
			if (strData.IndexOf(C_STR_ROUTE_TRUNKGROUP) > -1)
				return eFormType.TrunkGroups;
			if (strData.IndexOf(C_STR_ROUTE_TRUNKS) > -1)
				return eFormType.Trunks;
			if (strData.IndexOf(C_STR_ROUTE_DTMF) > -1)
				return eFormType.DTMFReceivers;
			if (strData.IndexOf(C_STR_ROUTE_ATTENDANT_GROUPS) > -1)
				return eFormType.AttendantGroups;
			if (strData.IndexOf(C_STR_ROUTE_ATTENDANT_CONSOLES) > -1)
				return eFormType.AttendantConsoles;
			if (strData.IndexOf(C_STR_ROUTE_ATTENDANTS) > -1)
				return eFormType.Attendants;

			return eFormType.Unknown;
		}
		
	}
}
