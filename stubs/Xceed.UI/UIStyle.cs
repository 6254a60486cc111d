// Stand-in for Xceed.UI: the visual style names Xceed controls accept (the stand-in grid draws
// one plain look whatever the style).
namespace Xceed.UI
{
    public enum UIStyle { System, WindowsClassic, WindowsXP, Style2003, Office, Office2007, Office2010, Style, ResourceStyle }
}
