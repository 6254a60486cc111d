using System.Windows;
using System.Windows.Controls;

namespace jaltaRen.MbgConnector
{
   /// <summary>
   /// Warns that the connection's settings were changed; Ok returns true, Cancel false.
   /// </summary>
   public class WarningMessageBox : Window
   {
      public WarningMessageBox()
      {
         Title = Properties.Resources.ElderixBorderGatewayConnector;
         SizeToContent = SizeToContent.WidthAndHeight;
         WindowStartupLocation = WindowStartupLocation.CenterOwner;

         var lOk = new Button { Content = Properties.Resources.Ok, IsDefault = true, Margin = new Thickness(4), MinWidth = 60 };
         lOk.Click += (aSender, aArgs) => DialogResult = true;
         var lButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
         lButtons.Children.Add(lOk);
         lButtons.Children.Add(new Button { Content = Properties.Resources.Cancel, IsCancel = true, Margin = new Thickness(4), MinWidth = 60 });

         var lPanel = new StackPanel { Margin = new Thickness(8) };
         lPanel.Children.Add(new TextBlock { Text = Properties.Resources.ModifiedMbgConnectionSettingsWarning, TextWrapping = TextWrapping.Wrap, MaxWidth = 320 });
         lPanel.Children.Add(lButtons);
         Content = lPanel;
      }
   }
}
