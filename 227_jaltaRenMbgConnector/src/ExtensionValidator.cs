using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using jaltaRen.Framework.ContactCenterManagement.Util;

namespace jaltaRen.MbgConnector
{
   /// <summary>
   /// Asks for the IP phone's extension that seeds the MAC address; Generate is enabled only while
   /// the extension is one that the address can be made from, and returns true.
   /// </summary>
   public class ExtensionValidator : Window
   {
      public ExtensionValidator()
      {
         Title = Properties.Resources.IpPhoneExtensionHeader;
         SizeToContent = SizeToContent.WidthAndHeight;
         WindowStartupLocation = WindowStartupLocation.CenterOwner;

         var lGenerate = new Button { Content = Properties.Resources.Generate, IsDefault = true, IsEnabled = false, Margin = new Thickness(4), MinWidth = 60 };
         lGenerate.Click += (aSender, aArgs) => DialogResult = true;
         mExtensionTextBox.TextChanged += (aSender, aArgs) =>
         {
            lGenerate.IsEnabled = IsValid(Extension);
            mExtensionTextBox.Background = lGenerate.IsEnabled ? Brushes.White : Brushes.Yellow;
         };

         var lButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
         lButtons.Children.Add(lGenerate);
         lButtons.Children.Add(new Button { Content = Properties.Resources.Cancel, IsCancel = true, Margin = new Thickness(4), MinWidth = 60 });

         var lPanel = new StackPanel { Margin = new Thickness(8) };
         lPanel.Children.Add(new Label { Content = Properties.Resources.Extension });
         lPanel.Children.Add(mExtensionTextBox);
         lPanel.Children.Add(lButtons);
         Content = lPanel;
      }

      public string Extension
      {
         get { return mExtensionTextBox.Text; }
      }

      private static bool IsValid(string aExtension)
      {
         try
         {
            NetworkInterfaceUtility.GenerateMacAddress(NetworkInterfaceUtility.Algorithm.SeededByDn, aExtension);
            return true;
         }
         catch (NetworkInterfaceUtility.InvalidExtensionException)
         {
            return false;
         }
      }

      private readonly TextBox mExtensionTextBox = new TextBox { MinWidth = 160, Margin = new Thickness(4) };
   }
}
