using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Represents an image value within a card.
    /// </summary>
    [Serializable]
    public class ImageField : BoundCardField
    {
        /// <summary>
        /// The 0.3, 0.59 and 0.11 weights give each of red, green and blue the same weighted
        /// brightness, turning an image grey.
        /// </summary>
        private static readonly ColorMatrix grayscaleShear = new ColorMatrix(new float[][]{
            new float[]{0.3f,   0.3f,   0.3f,   0, 0,},
            new float[]{0.59f,  0.59f,  0.59f,  0, 0,},
            new float[]{0.11f,  0.11f,  0.11f,  0, 0,},
            new float[]{0,      0,      0,      1, 0, 0},
            new float[]{0,      0,      0,      0, 1, 0},
            new float[]{0,      0,      0,      0, 0, 1},
            
        });

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageField"/> class
        /// </summary>
        /// <param name="fieldName">The field to display.</param>
        /// <param name="position">The position of the field in the card layout</param>
        public ImageField(string fieldName, Rectangle position) : base(fieldName, position)
        {
        }

        /// <summary>
        /// Establishes a new instance of the <see cref="T:ImageField"/>.
        /// </summary>
        /// <param name="info">The <see cref="T:SerializationInfo"/>
        /// containing the data.</param>
        /// <param name="context">The <see cref="T:StreamingContext"/>
        /// containing the source.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected ImageField(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Paints the <see cref="CardField"/> using the <see cref="GridPaintEventArgs"/> parameter.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="info"></param>
        public override bool PaintField(GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            // PaintImage is read from the base class; when it is false the image is skipped but
            // painting still counts as handled.
            if (PaintImage)
            {
                if (fieldValue is Image)
                {
                    var imageToDraw = fieldValue as Image;
                    // The image is scaled to fill Position, whatever its own size.
                    args.Graphics.DrawImage(imageToDraw, Position);
                }
            }
            return true;
        }

        /// <summary>
        /// Creates a new card field, a deep copy of this instance.
        /// </summary>
        /// <returns>The cloned such card field.</returns>
        public override object Clone()
        {
            // The clone carries only the name and position.
            return new ImageField(FieldName, Position);
        }
    }
}
