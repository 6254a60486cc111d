using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
	/// <summary>
	/// Business wrapper whose data access goes through a VoiceMailExtensionGroup data object
	/// created from the same connection string it hands to the base class.
	/// </summary>
	public class VoiceMailExtensionGroup : ExtensionGroup
	{
		
			private jaltaRen.Configuration.Data.VoiceMailExtensionGroup _ExtensionGroupData;
		#region Constructors/Destructor
		
			public VoiceMailExtensionGroup (string vstrConnString) : base(vstrConnString)
			{
				_ConnString = vstrConnString;
				
					_ExtensionGroupData = new jaltaRen.Configuration.Data.VoiceMailExtensionGroup(_ConnString) ;
					// The base class reaches the database through _DataLayer, so it must point at
					// the same instance this class holds.
					_DataLayer = _ExtensionGroupData;
			}
			
			
			public VoiceMailExtensionGroup (Guid vintExtensionGroupID, string vstrConnString) : base(vstrConnString)
			{
				_ConnString = vstrConnString;
				
					_ExtensionGroupData = new jaltaRen.Configuration.Data.VoiceMailExtensionGroup(_ConnString) ;
					_DataLayer = _ExtensionGroupData;
					getIndividual(vintExtensionGroupID);
			}

		#endregion
		#region Public Function/Subs

		
			public override void AddNew()
			{
				//inserts a new row in the DB
				_intID=_ExtensionGroupData.AddNew(this._strName, this._strReporting);
				//record the new Last Modified
				_dtLastModified = System.DateTime.Now;
			}

			#region Add/Remove Extension(s)
			public void AutoAddExtensions()
			{
				// Without a media server this passes only the group key, covering every media
				// server.
				_ExtensionGroupData.AutoAddExtensions(this.PKey);
			}
			public void AutoAddExtensions(Guid MediaServerId)
			{
				// Guid.Empty means no media server was chosen, so it falls back to the overload
				// that takes only the group key.
				if(MediaServerId.Equals(Guid.Empty))
					this.AutoAddExtensions();
				else
					_ExtensionGroupData.AutoAddExtensions(this.PKey, MediaServerId);
			}
			public void AutoRemoveExtensions()
			{
				_ExtensionGroupData.AutoRemoveExtensions(this.PKey);
			}
			public void AutoRemoveExtensions(Guid MediaServerId)
			{
				// Same rule as AutoAddExtensions: an empty media server ID removes using only the
				// group key.
				if(MediaServerId.Equals(Guid.Empty))
					this.AutoRemoveExtensions();
				else
					_ExtensionGroupData.AutoRemoveExtension(this.PKey, MediaServerId);
			}
			#endregion

			public override void Update() 
			{
				//updates a row in the DB
				_ExtensionGroupData.Update(_strName, _strReporting, _intID);
				//record the new Last Modified
				_dtLastModified = System.DateTime.Now;
			}
		
		#endregion
		#region Protected/Friend Functions
		
			protected override void FillMe(System.Data.DataTable vData)
			{
			  //if there was something returned, fill the internal variables
				if (vData.Rows.Count > 0) 
				{
					object pkey = vData.Rows[0]["PKey"];
					// A missing PKey column value becomes the all-empty Guid instead of failing
					// the cast.
					this._intID = pkey == null ? new Guid() : (Guid) pkey;
					this._strName = Conversions.ToString(vData.Rows[0]["Name"]);
					this._strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				}
				//If no rows were returned, populate internal vars with defaults
				else
				{
					// With no rows the object is reset so no values from an earlier load survive.
					_dtLastModified = System.DateTime.MinValue;
					//Clear class level fields
					_intID = new Guid();
					_strName = null;
					_strReporting = null;
				}
			}


			#endregion
		#region IDisposable Implementation
			
			public override void Dispose()
			{
				// The data object the base class made is disposed first; then the base class reference
				// is cleared and this class's own data object is disposed.
				base.Dispose();
				_DataLayer = null;
					_ExtensionGroupData.Dispose();
			}

		
 
		#endregion
	}
}
