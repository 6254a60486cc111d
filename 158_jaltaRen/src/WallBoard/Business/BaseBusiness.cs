/*
 * Serves as the base for wallboard business objects. A subclass sets _BaseDataObject, and
 * GetIndividual then passes the table read for an id to the subclass's FillMe.
 */
using System;
using System.Data;

namespace jaltaRen.WallBoard.Business
{
	public abstract class BaseBusiness
	{
		protected Data.BaseData _BaseDataObject;
		protected string _ConnectionString;
		protected Guid _iPkey;
		#region "Protected constructor"
		protected BaseBusiness()
		{
		}
		#endregion
		public void GetIndividual(Guid vID)
		{
			FillMe(_BaseDataObject.GetIndividual(vID));
		}
		public abstract Guid AddNew();

		public Guid Pkey
		{
			get
			{
				return _iPkey;
			}
		}
		public abstract void Update();
		public abstract void FillMe(DataTable vData);
	}

}
