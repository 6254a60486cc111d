/*
 * Paints a state image in a grid card: the field value is turned into a SilentMonitorState and the
 * matching image from ImageStateProvider is drawn by the ImageField base.
 */
using System;
using System.Drawing;
using jaltaRen.WinForm_Applications.ClientShell.Oranda;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    [Serializable]
    public class SilentMonitorStateImageField : ImageField
    {


        public SilentMonitorStateImageField(string fieldName, Rectangle position)
            : base(fieldName, position)
        {

        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected SilentMonitorStateImageField(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Any exception in conversion, image lookup or base painting is swallowed, and false is
        /// returned with nothing painted.
        /// </summary>
        public override bool PaintField(Xceed.Grid.GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            bool success = false;
            try
            {
                // The value is converted to an int and then cast to the enum, so an sbyte from
                // ExtractValue, such as 3, works.
                SilentMonitorState silentMonitorState = (SilentMonitorState)Convert.ToInt32(fieldValue);
                Image image = ImageStateProvider.GetSilentMonitorStateImage(silentMonitorState);
                success = base.PaintField(args, info, image);
            }
            catch (Exception)
            {
            }

            return success;
        }

        public override object Clone()
        {
            // The clone copies only the name and position.
            return new SilentMonitorStateImageField(FieldName, Position);
        }
        public override object ExtractValue(object data)
        {
            sbyte fieldValue;
            // A failed parse leaves 0: "3" gives 3, while "abc" and "200", outside -128 to 127,
            // both give 0.
            sbyte.TryParse(base.ExtractValue(data).ToString(), out fieldValue);
            return fieldValue;
        }
    }
}
