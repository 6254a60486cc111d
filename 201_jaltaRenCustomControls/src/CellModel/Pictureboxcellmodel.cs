/*
 * Grid cell model that shows a rule-severity icon in a hosted PictureBox control. The constructor
 * registers the PictureBox style properties, and CreateRenderer hands rendering to a
 * PictureBoxCellRenderer bound to this model. InitializePictureBox fills a given PictureBox from a
 * cell style: it reads the cell value as a RuleSeverity name, picks the matching resource image,
 * centers it and copies the style's back color. The preferred cell size follows the style's image
 * when one is set.
 */
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.Serialization;
using Syncfusion.Diagnostics;
using jaltaRen.CustomControls.Properties;
using Csla.Validation;

namespace jaltaRen.CustomControls.CellModel
{
    public class PictureBoxCellModel : GridGenericControlCellModel
    {
        public PictureBoxCellModel(GridModel grid)
            : base(grid)
        {
            PictureBoxStyleProperties.Initialize();
        }

        protected PictureBoxCellModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new PictureBoxCellRenderer(control, this);
        }

        public static void InitializePictureBox(PictureBox c, GridStyleInfo style)
        {
            RuleSeverity RuleSeverityObject = RuleSeverity.Information;
            // A null or empty cell value keeps Information. Any other text is passed to
            // Enum.Parse, which throws unless it names a RuleSeverity member or is a number.
            // Example: "Error" selects the error icon.
            if (style.CellValue != null && !string.IsNullOrEmpty(style.CellValue.ToString()))
                RuleSeverityObject = (RuleSeverity)Enum.Parse(typeof(RuleSeverity), style.CellValue.ToString());

            switch(RuleSeverityObject)
            {
                case RuleSeverity.Information:
                    c.Image = Properties.Resources.information;
                    break;
                case RuleSeverity.Error:
                    c.Image = Properties.Resources.error;
                    break;
                case RuleSeverity.Warning:
                    c.Image = Properties.Resources.warning;
                    break;
                // A numeric text with no named case lands here and gets the information icon.
                default:
                    c.Image = Properties.Resources.information;
                    break;
            }
            
            c.SizeMode = PictureBoxSizeMode.CenterImage;

            // Use the same colors
            c.BackColor = style.BackColor;
        }

        protected override Size OnQueryPrefferedClientSize(System.Drawing.Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
        {
            PictureBoxStyleProperties props = new PictureBoxStyleProperties(style);
            Image image = props.Image;
            // With no image the base size is used; with one, the cell asks for exactly the image's
            // pixel size.
            if (image == null)
                return base.OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, queryBounds);

            return image.Size;
        }
    }
}
