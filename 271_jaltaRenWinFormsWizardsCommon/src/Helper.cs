/*
 * Holds one static, shared lookup from wizard kind to a horizontal gradient brush. Only Upgrade
 * and Config have entries, so indexing with any other BackgroundColorWizard value throws
 * KeyNotFoundException.
 */
using System.Drawing;
using System.Collections.Generic;

namespace jaltaRen.WinForms.Wizards.Common
{
	// Contains various useful variables and functions that are required
	//  by most wizards
	public static class Helper
	{
        public static Dictionary<BackgroundColorWizard, Syncfusion.Drawing.BrushInfo> BackgroundColors = new Dictionary<BackgroundColorWizard, Syncfusion.Drawing.BrushInfo>()
        {
            {
                BackgroundColorWizard.Upgrade, new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.White, Color.SteelBlue)
            }
            , {
                BackgroundColorWizard.Config, new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.WhiteSmoke, Color.FromArgb(245, 137, 36))
            }
        };
    }
}
