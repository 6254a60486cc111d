/*
 * Shows a field's raw value through a lookup: the stored ILookupValue maps the value passed to
 * PaintField, and the StringField base then paints whatever the lookup returns.
 */
using System;
using Xceed.Grid;
using System.Drawing;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace jaltaRen.WinForms.CustomControls
{
	[Serializable]
	public class LookupField : StringField
	{
		public LookupField(string fieldName, Rectangle position, Font font, Color foreColor, ILookupValue lookup)
			: base(fieldName, position, font, foreColor)
		{
			Lookup = lookup;
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected LookupField(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
		public ILookupValue Lookup { get; set; }

		public override bool PaintField(Xceed.Grid.GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
		{
			// Lookup must be set before painting, since it is called without a null check.
			return base.PaintField(args, info, Lookup.GetValue(fieldValue));
		}

		public override object Clone()
		{
			// The clone shares the same Lookup instance and keeps the string alignment.
			return new LookupField(FieldName, Position, Font, ForeColor, Lookup){ StringAlignment = StringAlignment };
		}
	}
}
