/*
 * Forwards Delete, getAll and getIndividual by method name to a data-layer object that Visual
 * Basic late binding resolves at run time, passing the record key and user key held in the
 * protected fields. Derived classes set _DataLayer, read returned tables in FillMe and implement
 * AddNew, Update and Dispose. _DataLayer must be assigned before any of the three forwarding
 * methods is called.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Contact.Business
{
    public abstract class BaseContactBusiness
    {

        protected System.Guid _intID;
        protected System.Guid _UserID;

        protected string _ConnString;
        /// <summary>
        /// Typed as object so every call on it is bound by name when it runs; a missing method or
        /// mismatched arguments surface only at that moment, not at compile time.
        /// </summary>
        protected object _DataLayer;

        #region Properties

        public System.Guid UserID
        {
            get
            {
                return _UserID;
            }

            set
            {
                _UserID = value;
            }
        }

        public System.Guid PKey
        {
            get
            {
                return _intID;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// getIndividual calls this only with a non-null table from the data layer; each derived
        /// class decides how that table is read.
        /// </summary>
        protected abstract void FillMe(System.Data.DataTable vData);
        #endregion

        #region   methods for data layer calls

        public bool Delete()
        {
            object[] args = new object[] { _intID, _UserID };
            // Entries left true after the call mark arguments the resolved method took by
            // reference; those values are copied back so changes the data layer makes to the keys
            // are kept in the fields.
            bool[] copyBack = new bool[] { true, true };
            NewLateBinding.LateCall(_DataLayer, null, "Delete", args, null, null, copyBack, true);
            if (copyBack[0])
            {
                _intID = (System.Guid)Conversions.ChangeType(args[0], typeof(System.Guid));
            }
            if (copyBack[1])
            {
                _UserID = (System.Guid)Conversions.ChangeType(args[1], typeof(System.Guid));
            }
            return false;
        }
        public System.Data.DataTable getAll()
        {
            System.Data.DataTable data = new System.Data.DataTable();
            object[] args = new object[] { _UserID };
            bool[] copyBack = new bool[] { true };
            object result = NewLateBinding.LateGet(_DataLayer, null, "getAll", args, null, null, copyBack);
            if (copyBack[0])
            {
                _UserID = (System.Guid)Conversions.ChangeType(args[0], typeof(System.Guid));
            }
            // A result that is not a DataTable throws InvalidCastException here, while null passes
            // through to the caller.
            return (System.Data.DataTable)result;
        }
        public object getIndividual(System.Guid vintID, System.Guid vUserID)
        {
            object data = default;
            System.Data.DataTable dtData;
            object[] args = new object[] { vintID, vUserID };
            bool[] copyBack = new bool[] { true, true };
            object result = NewLateBinding.LateGet(_DataLayer, null, "getIndividual", args, null, null, copyBack);
            if (copyBack[0])
            {
                vintID = (System.Guid)Conversions.ChangeType(args[0], typeof(System.Guid));
            }
            dtData = (System.Data.DataTable)result;
           
            // A null table counts as an unknown key. vintID holds any value copied back by the
            // data layer, so the message shows that value.
            if (dtData == null)
            {
                throw new Exception("Invalid ID: " + vintID.ToString() + ".\r\n" + "Source: " + GetType().ToString());
            }
            FillMe(dtData);
            return data;
        }

        public abstract void Dispose();
        public abstract void AddNew();
        public abstract void Update();

        protected BaseContactBusiness()
        {
        }
        #endregion
    }
}
