/*
 * Display pieces of a message, built by MsgDefinition when it parses its stored message. Each
 * segment keeps the font and color in effect where it appeared, plus a reference to its owning
 * definition. Text and TextColor are computed on every read from that definition, so they track
 * current values and colors. TextSegmentCollection is read-only to callers and joins segment texts
 * in order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

namespace jaltaRen.BAL.MessageDefinition
{
	public abstract class TextSegment
	{
		Font m_font;
		Color m_color;
		protected MsgDefinition m_parent;

		protected internal abstract void SetText(StringBuilder sbText);

		protected internal TextSegment(MsgDefinition parent, Font font, Color color)
		{
			m_parent = parent;
			m_font = font;
			m_color = color;
		}

		public virtual System.Drawing.Font TextFont { get { return m_font;}}
		public virtual System.Drawing.Color TextColor { get { return m_color;}}
		public string Text 
		{
			get 
			{ 
				StringBuilder sbText = new StringBuilder();
				this.SetText(sbText);
				return sbText.ToString();
			}
		}
	}

	/// <summary>
	/// Literal text gathered from consecutive text and whitespace nodes.
	/// </summary>
	public class StaticSegment : TextSegment
	{
		internal ArrayList m_textParts;

		protected internal StaticSegment(MsgDefinition parent, Font font, Color color) : base(parent, font, color)
		{
			this.m_textParts = new ArrayList();
		}

		protected internal override void SetText(StringBuilder sbText)
		{
			for(int i = 0; i < m_textParts.Count; i++)
			{
				sbText.Append(m_textParts[i]);
			}
		}

		/// <summary>
		/// A message color chosen by getMessageColor replaces the segment's own color.
		/// </summary>
		public override Color TextColor 
		{
			get 
			{
				Color baserColor = base.TextColor;
				Color messageColor = this.m_parent.getMessageColor();
				if (messageColor != Color.Empty) { baserColor = messageColor; }
				return baserColor;
			}
		}
	}

	public class VariableSegment : TextSegment
	{
		VariableKey m_varKey;
		Guid m_varID;
		string m_strFormat;
		IVariableViewer m_varViewer;

		protected internal VariableSegment(MsgDefinition parent, Font font, Color color, VariableKey varKey, Guid varID) : base(parent, font, color)
		{
			m_varKey = varKey;
			m_varID = varID;
			m_strFormat = null;
			m_varViewer = null;
		}

		protected internal IVariableViewer VariableViewer { set {m_varViewer = value;}}
		protected internal string StringFormat { set {m_strFormat = value;}}
		/// <summary>
		/// Writes nothing when the key has no entry or its value is null. Otherwise a viewer takes
		/// precedence over the format string; for example, format N2 with value 3.14159 gives 3.14.
		/// With neither, the value's ToString is used.
		/// </summary>
		protected internal override void SetText(StringBuilder sbText) 
		{
			if(m_parent.m_hVariableValues.ContainsKey(m_varKey))
			{
				VariableInstance varInstance = m_parent.m_hVariableValues[m_varKey] as VariableInstance;
				if(varInstance.Value!=null)
				{
					if (m_varViewer != null) {sbText.Append(m_varViewer.GetDisplayValue(varInstance.Value));return;}
					if (m_strFormat != null) {sbText.AppendFormat("{0:" + m_strFormat + "}", varInstance.Value); return;}
					sbText.Append(varInstance.Value.ToString());
				}
			}
		}
		/// <summary>
		/// Precedence is the definition's alarm color first, then the message color, then the
		/// segment's own color. An id not in the definitions, such as the empty one VAR segments
		/// carry, skips the alarm check.
		/// </summary>
		public override Color TextColor 
		{
			get
			{

				Color retColor = base.TextColor;
				bool fColorOverriden = true;

				if (m_parent.VariableDefinitions != null && m_parent.VariableDefinitions.ContainsVariable(m_varID))
				{
					VariableDefinitionInstance varDef = m_parent.VariableDefinitions[m_varID];
					if (varDef.AlarmColor != Color.Empty)
					{
						retColor = varDef.AlarmColor;
						fColorOverriden = false;
					}
				}
				Color messageColor = this.m_parent.getMessageColor();
				if (fColorOverriden && messageColor != Color.Empty) { retColor = messageColor; }
				
				return retColor;
			}
		}

		public bool HasCustomFormatting 
		{
			get 
			{
				return (m_strFormat != null || m_varViewer != null);
			}
		}

		/// <summary>
		/// Empty string when the key is not in the value table, but null when the key exists and no
		/// value was assigned.
		/// </summary>
		public object VariableValue
		{
			get
			{
				object ret = string.Empty;
				if(m_parent.m_hVariableValues.ContainsKey(m_varKey))
				{
					VariableInstance varInstance = m_parent.m_hVariableValues[m_varKey] as VariableInstance;
					ret = varInstance.Value;
				}
				return ret;
			}
		}
	}

	public class TextSegmentCollection : System.Collections.ReadOnlyCollectionBase
	{
		internal TextSegmentCollection() : base() {}
		internal void addTextSegment(TextSegment segment)
		{
			base.InnerList.Add(segment);
		}

		public TextSegment this[int index]
		{
			get{return this.InnerList[index] as TextSegment;}
		}

		public override string ToString()
		{
			StringBuilder sbString = new StringBuilder();
			for(int i = 0; i < this.InnerList.Count; i++)
			{
				TextSegment curSegment = this.InnerList[i] as TextSegment;
				curSegment.SetText(sbString);
			}
			return sbString.ToString();
		}
	}
}
