/*
 * Abstract base for role objects that holds a GUID key, exposed read-only through PKey, and a
 * connection string; subclasses load, add, update, delete and dispose.
 */
using System;

namespace jaltaRen.Configuration.Business
{
	public abstract class YSCRole
	{
	  // Required Member Variables
	  protected Guid _intID;
	  protected string _ConnString;
		internal abstract void FillRoleData(System.Data.DataTable vData);
		public abstract bool AddRole();
		public abstract bool UpdateRole();
		public abstract bool DeleteRole();
		public abstract void Dispose();
		public Guid PKey
		{
			get
			{
				return _intID;
			}
		}
		internal YSCRole()
		{
		}
	}
}
