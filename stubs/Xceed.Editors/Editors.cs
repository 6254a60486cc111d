// Stand-in for Xceed Editors for .NET: its editor controls are the WinForms controls they extend.
namespace Xceed.Editors
{
    public class WinCheckBox : System.Windows.Forms.CheckBox { }
    public class WinTextBox : System.Windows.Forms.TextBox { }
    public class WinComboBox : System.Windows.Forms.ComboBox { }
}
namespace Xceed.Editors.ADO { internal static class NamespaceMarker { } }
