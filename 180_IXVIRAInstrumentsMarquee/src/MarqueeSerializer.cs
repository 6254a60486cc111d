/*
 * Generates designer code for a Marquee. The serializer registered for Marquee's base type writes
 * the standard statements. This one then appends one Effects.Create call per effect and one
 * Segments.Create call per segment, in collection order. Deserialize is handed entirely to that
 * base-type serializer, so on load the appended Create calls run as ordinary statements.
 * Serializing also clears the control's dirty flag.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Drawing;
using System.Windows.Forms;
using IXVIRA.Instruments.Common;

namespace IXVIRA.Instruments.Marquee
{
	public class MarqueeSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeDomObject)
		{
			CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(typeof(Marquee).BaseType, typeof(CodeDomSerializer));
			return serializer.Deserialize(manager, codeDomObject);
		}

		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(typeof(Marquee).BaseType, typeof(CodeDomSerializer));
			// The base serializer produces the statements; the dirty flag is then cleared even if
			// nothing is appended below.
			object codeObject = serializer.Serialize(manager, value);

			((IBaseControl)value).SetDirty(false);

			if (codeObject is CodeStatementCollection) 
			{
				CodeStatementCollection stateColl = (CodeStatementCollection)codeObject;
				// Create calls are appended only when the control can be referred to by an
				// expression and the base result is a statement collection.
				CodeExpression expression = SerializeToReferenceExpression(manager, value);
				if (expression != null) 
				{
					Marquee marquee = (Marquee)value;

					for (int i=0;i<marquee.Effects.Count;i++)
					{
						Effect o = marquee.Effects[i];

						CodePropertyReferenceExpression collection = new CodePropertyReferenceExpression(expression, "Effects");
						CodeMethodInvokeExpression create = new CodeMethodInvokeExpression(collection, "Create", new CodeExpression[0]);

						// Each effect becomes Effects.Create(Duration, EffectType).
						create.Parameters.Add(SerializeToExpression(manager, o.Duration));
						create.Parameters.Add(SerializeToExpression(manager, o.EffectType));

						stateColl.Add(create);
					}

					for (int i=0;i<marquee.Segments.Count;i++)
					{
						Segment o = marquee.Segments[i];

						CodePropertyReferenceExpression collection = new CodePropertyReferenceExpression(expression, "Segments");
						CodeMethodInvokeExpression create = new CodeMethodInvokeExpression(collection, "Create", new CodeExpression[0]);

						// Argument order matches SegmentCollection.Create(imageIndex, text, color,
						// font, offX, offY).
						create.Parameters.Add(SerializeToExpression(manager, o.ImageIndex));
						create.Parameters.Add(SerializeToExpression(manager, o.Text));
						create.Parameters.Add(SerializeToExpression(manager, o.Color));
						create.Parameters.Add(SerializeToExpression(manager, o.Font));
						create.Parameters.Add(SerializeToExpression(manager, o.OffsetX));
						create.Parameters.Add(SerializeToExpression(manager, o.OffsetY));

						stateColl.Add(create);
					}

				}
			}
			return codeObject;
		}
	}
}
