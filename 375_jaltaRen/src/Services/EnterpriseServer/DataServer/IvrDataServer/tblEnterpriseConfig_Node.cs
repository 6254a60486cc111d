namespace jaltaRen.Services.EnterpriseServer.DataServer.IvrDataServer
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// The node row that the hunt group and extension rows of this data context point at through
	/// FKNode and FKFailOver: its key and the three sets of rows that refer to it.
	/// </summary>
	[Table(Name = "dbo.tblEnterpriseConfig_Node")]
	public partial class tblEnterpriseConfig_Node
	{
		private EntitySet<tblConfig_HuntGroup> _tblConfig_HuntGroups;
		private EntitySet<tblConfig_Extension> _tblConfig_Extensions;
		private EntitySet<tblConfig_Extension> _tblConfig_Extensions1;

		public tblEnterpriseConfig_Node()
		{
			_tblConfig_HuntGroups = new EntitySet<tblConfig_HuntGroup>(e => e.tblEnterpriseConfig_Node = this, e => e.tblEnterpriseConfig_Node = null);
			_tblConfig_Extensions = new EntitySet<tblConfig_Extension>(e => e.tblEnterpriseConfig_Node = this, e => e.tblEnterpriseConfig_Node = null);
			_tblConfig_Extensions1 = new EntitySet<tblConfig_Extension>(e => e.tblEnterpriseConfig_Node1 = this, e => e.tblEnterpriseConfig_Node1 = null);
		}

		[Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
		public System.Guid Pkey { get; set; }

		[Association(Name = "tblEnterpriseConfig_Node_tblConfig_HuntGroup", Storage = "_tblConfig_HuntGroups", ThisKey = "Pkey", OtherKey = "FKNode")]
		public EntitySet<tblConfig_HuntGroup> tblConfig_HuntGroups
		{
			get { return _tblConfig_HuntGroups; }
			set { _tblConfig_HuntGroups.Assign(value); }
		}

		[Association(Name = "tblEnterpriseConfig_Node_tblConfig_Extension", Storage = "_tblConfig_Extensions", ThisKey = "Pkey", OtherKey = "FKNode")]
		public EntitySet<tblConfig_Extension> tblConfig_Extensions
		{
			get { return _tblConfig_Extensions; }
			set { _tblConfig_Extensions.Assign(value); }
		}

		[Association(Name = "tblEnterpriseConfig_Node_tblConfig_Extension1", Storage = "_tblConfig_Extensions1", ThisKey = "Pkey", OtherKey = "FKFailOver")]
		public EntitySet<tblConfig_Extension> tblConfig_Extensions1
		{
			get { return _tblConfig_Extensions1; }
			set { _tblConfig_Extensions1.Assign(value); }
		}
	}
}
