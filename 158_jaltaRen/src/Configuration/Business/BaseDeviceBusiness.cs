/*
 * Forms the root of the device business classes. It holds the key, modified time, connection
 * string, active flag and an untyped data-layer reference that subclasses set in their
 * constructors. Delete, getAll and getIndividual call that object by method name at run time, so
 * any object exposing those names works, and a missing one fails only when it is called.
 * getIndividual hands the fetched table to the subclass's FillMe.
 */
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public abstract class BaseDeviceBusiness
	{

		protected System.Guid _intID;
		protected System.DateTime _dtLastModified;
		protected string _ConnString;
		protected bool _active;
		/// <summary>
		/// Typed as object, so every call through it is resolved by name at run time.
		/// </summary>
		protected object _DataLayer;

		protected abstract void FillMe(DataTable vData);

		public abstract void Dispose();

		public abstract void AddNew();

		public abstract void Update();

		protected BaseDeviceBusiness()
		{

			// init some variables
			_active = true;
		}

		public System.Guid PKey
		{
			get
			{
				return _intID;
			}
		}

		public System.DateTime LastModified
		{
			get
			{
				return _dtLastModified;
			}
		}

		public bool Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
			}
		}

		public virtual bool Delete()
		{
			return Conversions.ToBoolean(NewLateBinding.LateGet(_DataLayer, null, "Delete", new object[] { _intID }, null, null, null));
		}

		public System.Data.DataTable getAll()
		{
			return (DataTable)NewLateBinding.LateGet(_DataLayer, null, "GetAll", new object[0], null, null, null);
		}

		/// <summary>
		/// Throws only when the data layer returns null; an empty table still reaches FillMe. The
		/// method always returns null.
		/// </summary>
		public object getIndividual(int vintID)
		{
			System.Data.DataTable dtDevice;

			dtDevice = (DataTable)NewLateBinding.LateGet(_DataLayer, null, "getindividual", new object[] { vintID }, null, null, null);

			if (dtDevice == null)
				throw new System.Exception("Invalid ID: " + Conversions.ToString(vintID) + ".\r\nSource: " + this.GetType().ToString());

			FillMe(dtDevice);

			return null;
		}

		public object getIndividual(System.Guid pkey)
		{
			System.Data.DataTable dtDevice;

			dtDevice = (DataTable)NewLateBinding.LateGet(_DataLayer, null, "getindividual", new object[] { pkey }, null, null, null);

			if (dtDevice == null)
				throw new System.Exception("Invalid ID: " + pkey.ToString() + ".\r\nSource: " + this.GetType().ToString());

			FillMe(dtDevice);

			return null;
		}

		/// <summary>
		/// Returns whatever DataUtilities.UpdateDeviceNames returns, unchanged.
		/// </summary>
		public static int ManageDeviceNames(int iFKDevice, int iPattern, string strConn)
		{
			int iRows = 0;
			iRows = DataUtilities.UpdateDeviceNames(iFKDevice, iPattern, strConn);
			return iRows;
		}
	}
}
