/*
 * Draws a string field whose text is the result of passing the raw field value through the
 * ILookupValue held in AgentID, not the raw value itself. The lookup is supplied at construction,
 * used on every paint and shared with clones.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    [System.Serializable]
    public class AgentLookupField : StringField
    {
        public AgentLookupField(string fieldName, Rectangle position, Font font, Color foreColor, jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid.ILookupValue agentIDLookup)
            : base(fieldName, position, font, foreColor)
        {
            this.AgentID = agentIDLookup;
        }

        /// <summary>
        /// Only base state is read back here; AgentID is not restored, so it stays null until
        /// assigned.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected AgentLookupField(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid.ILookupValue AgentID { get; set; }

        public override bool PaintField(Xceed.Grid.GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            // The looked-up value replaces fieldValue before the base draws it, so AgentID must be
            // non-null whenever the field paints.
            return base.PaintField(args, info, this.AgentID.GetValue(fieldValue));
        }

        public override object Clone()
        {
            // The copy shares the same lookup instance and carries StringAlignment over
            // explicitly, since the constructor does not take it.
            return new AgentLookupField(this.FieldName, this.Position, this.Font, this.ForeColor, this.AgentID) { StringAlignment = this.StringAlignment };
        }
    }
}
