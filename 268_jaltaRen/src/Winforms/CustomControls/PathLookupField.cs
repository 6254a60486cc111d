/*
 * Paints a field through one of two lookups, chosen by DisplayNameValue: NameLookup when it is
 * true, ReportingLookup when it is false. The flag is written in GetObjectData and read back in
 * the serialization constructor under the same key, while the base StringField handles its own
 * serialized state.
 */
using System;
using Xceed.Grid;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;
using System.Drawing;
using jaltaRen.Framework.Common.SerializationServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace jaltaRen.WinForms.CustomControls
{
	[Serializable]
	public class PathLookupField : StringField
	{
		/// <summary>
		/// The key under which DisplayNameValue is stored; GetObjectData and the serialization
		/// constructor must use the same string.
		/// </summary>
		private const string mDisplayNameSerilaizationId = "m_displayName";
		/// <param name="fieldName"></param>
		/// <param name="position"></param>
		/// <param name="font"></param>
		/// <param name="foreColor"></param>
		/// <param name="reportingLookup">The template file name</param>
		/// <param name="nameLookup">The common name of the template</param>
		/// <param name="displayNameValue">True, show the nameLookup, else if false show the reportingLookup</param>
		public PathLookupField(string fieldName, Rectangle position, Font font, Color foreColor, ILookupValue reportingLookup, ILookupValue nameLookup, bool displayNameValue)
			: base(fieldName, position, font, foreColor)
		{
			ReportingLookup = reportingLookup;
			NameLookup = nameLookup;
			DisplayNameValue = displayNameValue;
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected PathLookupField(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the flag stored by GetObjectData.
			SerializationInfoHelper serializationInfoHelper = new SerializationInfoHelper(info);
			DisplayNameValue = serializationInfoHelper.GetObject<bool>(mDisplayNameSerilaizationId);
		}
		public ILookupValue ReportingLookup { get; set; }

		public ILookupValue NameLookup { get; set; }

		public bool DisplayNameValue { get; set; }

		/// <summary>
		/// Only the lookup chosen by the flag is called, and it must be non-null.
		/// </summary>
		public override bool PaintField(Xceed.Grid.GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
		{
			return base.PaintField(args, info, DisplayNameValue ? NameLookup.GetValue(fieldValue) : ReportingLookup.GetValue(fieldValue));
		}

		public override object Clone()
		{
			// The clone shares both lookup instances and keeps the flag and alignment.
			return new PathLookupField(FieldName, Position, Font, ForeColor, ReportingLookup, NameLookup, DisplayNameValue){ StringAlignment = StringAlignment };
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData (info, context);
			// Stored after the base data.
			info.AddValue(mDisplayNameSerilaizationId, DisplayNameValue);
		}
	}
}
