/*
 * Abstract base for card fields bound to a named column or property. The name is fixed at
 * construction, written by GetObjectData under a constant key and read back under that key by the
 * deserialization constructor. Subclasses implement the three-argument PaintField, and the
 * two-argument overload forwards to it with a null value. ExtractValue resolves the name against a
 * DataRow column or a public property of any other object.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using jaltaRen.Framework.Common.SerializationServices;
using Xceed.Grid;
using DataRow = System.Data.DataRow;

namespace jaltaRen.WinForms.CustomControls
{
    #region BoundCardField
    [Serializable]
    public abstract class BoundCardField : CardField
    {
        #region construction
        protected BoundCardField(string fieldName, Rectangle position) : base(position)
        {
            this.FieldName = fieldName;
        }
        #endregion

        /// <summary>
        /// Key shared by GetObjectData and the deserialization constructor; renaming it stops
        /// previously serialized fields from restoring their name.
        /// </summary>
        private const string mFieldNameSerializationId = "m_strFieldName";

        #region serialization
        // deserialize
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected BoundCardField(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Base state is restored first by the base constructor; only the field name is read
            // here.
            SerializationInfoHelper helper = new SerializationInfoHelper(info);
            this.FieldName = helper.GetObject<string>(BoundCardField.mFieldNameSerializationId);
        }
        #endregion

        #region public properties
        /// <summary>
        /// The setter is private, so the name is set only by the two constructors.
        /// </summary>
        public string FieldName { get; private set; }
        #endregion

        #region public methods
        // object-agnostic paint
        public override bool PaintField(Xceed.Grid.GridPaintEventArgs args, FormatStyleInfo info)
        {
            // call override (supplying no field value as indication that we don't know it)
            return this.PaintField(args, info, null);
        }
        /// <summary>
        /// Receives null as fieldValue when called through the two-argument overload, so
        /// implementations must handle an unknown value.
        /// </summary>
        public abstract bool PaintField(Xceed.Grid.GridPaintEventArgs args, FormatStyleInfo info, object fieldValue);

        // allow for extraction of value from object
        public virtual object ExtractValue(object data)
        {
            // The result stays null when data is null, the row lacks the column, or the type has
            // no matching property; a DataRow column holding a database null yields DBNull.Value
            // instead.
            object val = null;
            if (data is DataRow)
            {
                DataRow r = data as DataRow;
                if (r.Table.Columns.Contains(this.FieldName))
                    val = r[this.FieldName];
            }
            else if (data != null)
            {
                // The lookup uses the exact property name. For example, FieldName "Name" on an
                // object with a Name property returns that property's current value.
                PropertyInfo p = data.GetType().GetProperty(this.FieldName);
                if (p != null)
                    val = p.GetValue(data, null);
            }
            return val;
        }

        // serialize card field (add property info)
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first so the saved stream holds both the base state and the
            // name.
            base.GetObjectData(info, context);
            info.AddValue(BoundCardField.mFieldNameSerializationId, this.FieldName);
        }
        #endregion
    }
    #endregion
}
