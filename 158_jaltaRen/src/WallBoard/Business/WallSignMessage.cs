/*
 * Holds one sign message record (name, contents and site) and syncs it with a data-layer
 * WallSignMessage object. AddNew stores the returned key so that a later Update writes to the same
 * row, and FillMe loads from the first row of a table. CreateDefaultSignMessage inserts a message
 * built from two resource strings every time it is called.
 */
using System;
using jaltaRen.ResourceManagerNS;
using jaltaRen.WallBoard.Data;
using System.Data;
namespace jaltaRen.WallBoard.Business
{
	public class WallSignMessage : BaseBusiness
	{
		
		private jaltaRen.WallBoard.Data.WallSignMessage _WallSignMessage;
		private string _Name;
		private string _MsgContents;
		private System.Guid _FKSite;
		
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
		
		public string MessageContents
		{
			get
			{
				return _MsgContents;
			}
			set
			{
				_MsgContents = value;
			}
		}
		
		public System.Guid SiteID
		{
			get
			{
				return _FKSite;
			}
			set
			{
				_FKSite = value;
			}
		}
		
		public WallSignMessage(string vConnectionString, System.Guid vID)
		{
			_ConnectionString = vConnectionString;
			_WallSignMessage = new jaltaRen.WallBoard.Data.WallSignMessage(vConnectionString);
			_BaseDataObject = _WallSignMessage;
			GetIndividual(vID);
		}
		
		public WallSignMessage(string vConnectionString)
		{
			_ConnectionString = vConnectionString;
			_WallSignMessage = new jaltaRen.WallBoard.Data.WallSignMessage(vConnectionString);
			_BaseDataObject = _WallSignMessage;
		}
		public override Guid AddNew()
		{
			// Update later uses this stored key.
			_iPkey = _WallSignMessage.AddNew(_Name, _MsgContents, _FKSite);
			return _iPkey;
		}
		
		public override void Update()
		{
			_WallSignMessage.Update(_iPkey, _Name, _MsgContents, _FKSite);
		}
		
		public override void FillMe(DataTable vData)
		{
			DataRowCollection tDRC = vData.Rows;
			// An empty table leaves the fields unchanged.
			if (tDRC.Count > 0)
			{
				_iPkey = (System.Guid) tDRC[0]["PKey"];
				_Name = tDRC[0]["Name"].ToString();
				// A DBNull contents column becomes an empty string through ToString. The Guid
				// casts on the next line throw instead.
				_MsgContents = tDRC[0]["MessageContents"].ToString();
				_FKSite = (System.Guid) tDRC[0]["FKSite"];
			}
			tDRC = null;
		}
		
		/// <summary>
		/// There is no check for an existing message, so calling this twice for one site inserts
		/// two messages. CreateDefaultWallSignGroup, by contrast, reuses an existing group.
		/// </summary>
		public static Guid CreateDefaultSignMessage(string ConnStr, Guid SiteKey)
		{
			
			jaltaRen.ResourceManagerNS.PFResourceManager rm = new jaltaRen.ResourceManagerNS.PFResourceManager();
			
			WallSignMessage tBObject = new WallSignMessage(ConnStr);
			tBObject.SiteID = SiteKey;
			tBObject.MessageContents = rm.GetString("10");
			tBObject.Name = rm.GetString("11");
			
			return tBObject.AddNew();
		}
	}
}
