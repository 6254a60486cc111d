// Stand-in for Syncfusion.Shared.Base: the themed control that 268's Form_AuditorControl designer
// casts its two progress bars to, to switch their themes off. Here an interface that the stand-in
// ProgressBarAdv implements (it keeps the WinForms ProgressBar as its base, which its callers use).
namespace Syncfusion.Windows.Forms
{
    public interface ThemedControl
    {
        bool ThemesEnabled { get; set; }
    }
}
