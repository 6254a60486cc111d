/*
 * Serializable alarm action that holds a row foreground and background colour, exposed through
 * ForeColor and BackColor and saved under two private keys. Its whole state is these two Color
 * values.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Drawing;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class SyncfusionRowColourAction : BaseAction, IColourAction
	{
		#region Data Members
		private const string ROW_FORECOLOUR = "rowForeColour";
		private const string ROW_BACKCOLOUR = "rowBackColour";
		public const string SYNCFUSION_FORMAT_DESCRIPTOR = "SyncfusionFormatDescriptor";

		private Color m_foreColour;
		private Color m_backColor;
		#endregion Data Members

		#region Properties
		public Color ForeColor
		{
			get
			{
				return m_foreColour;
			}
			set
			{
				m_foreColour = value;
			}
		}

		public Color BackColor
		{
			get
			{
				return m_backColor;
			}
			set
			{
				m_backColor = value;
			}
		}
		#endregion Properties 

		#region ISerializable Members
		/// <summary>
		/// This is the only constructor, so instances come from deserialization. Both colour
		/// entries must be present, since GetValue throws on a missing name.
		/// </summary>
		public SyncfusionRowColourAction(SerializationInfo serializationInfo, StreamingContext context)
		{
			m_foreColour = (Color)serializationInfo.GetValue(ROW_FORECOLOUR, typeof(Color));
			m_backColor = (Color)serializationInfo.GetValue(ROW_BACKCOLOUR, typeof(Color));
		}

		#region IAction Implementation

		public override void Initialize(Hashtable actionTargets)
		{}

		public override void Perform()
		{}

		public override void Perform(object actionTarget)
		{}

		public override void Unperform()
		{}

		public override void Unperform(object actionTarget)
		{}

		#endregion IAction Implementation

		#endregion ISerializable Members

		#region MemberFunctions
		/// <summary>
		/// Writes the same two keys the constructor reads; Color is a serializable struct, so each
		/// value is stored whole.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(ROW_FORECOLOUR, m_foreColour);
			info.AddValue(ROW_BACKCOLOUR, m_backColor);
		}

		public override object Clone()
		{
			return null;
		}
		#endregion MemberFunctions
	}
}
