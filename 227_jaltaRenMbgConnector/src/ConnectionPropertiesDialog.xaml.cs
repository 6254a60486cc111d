/*
 * Edits a ConnectionInfo held as the window's DataContext and checks the name, IP and MAC text
 * boxes together on each text change, enabling the OK link only when all three pass. On OK, an
 * edit that differs from OriginalConnectionInfo can first require confirmation in a warning box,
 * depending on WarnOnExitIfDirty. The name check reads UsedConnectionNames whenever a non-empty
 * name without whitespace is validated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using jaltaRen.Framework.ContactCenterManagement.Util;
using Clipboard = System.Windows.Clipboard;

namespace jaltaRen.MbgConnector
{
   /// <summary>
   /// Interaction logic for ConnectionPropertiesDialog.xaml
   /// </summary>
   public partial class ConnectionPropertiesDialog : Window
   {
      public ConnectionPropertiesDialog()
      {
         InitializeComponent();
         // Runs validation once at construction so invalid fields are highlighted and the OK link
         // starts disabled or enabled before any typing.
         OnTextChanged(null, null);
      }

      protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs aArgs)
      {
         base.OnMouseLeftButtonDown(aArgs);
   
         // Any left-button press that reaches the window starts a drag, so the window can be moved
         // from its body.
         DragMove();
      }

      private void OnOkButtonClick(object aSender, RoutedEventArgs aArgs)
      {
         // When the check applies and the info changed, DialogResult is set only if the warning
         // box returns true; otherwise the dialog stays open.
         if (WarnOnExitIfDirty && IsDirty)
         {
            WarningMessageBox lWarningBox = new WarningMessageBox {Owner = this};
            if (lWarningBox.ShowDialog().GetValueOrDefault())
            {
               DialogResult = true;
            }
         }
         else
         {
            DialogResult = true;   
         }
      }

      private bool IsDirty
      {
         // Without an original to compare against, the dialog never counts as dirty.
         get { return OriginalConnectionInfo != null && !OriginalConnectionInfo.Equals(ConnectionInfo); }
      }

      private void OnCancelButtonClick(object aSender, RoutedEventArgs aArgs)
      {
         DialogResult = false;
      }

      private void OnGenerateRandomMacClick(object aSender, RoutedEventArgs aArgs)
      {
         // Both the bound object and the text box receive the generated value.
         ConnectionInfo.MacAddress = mMacAddressTextBox.Text = 
            NetworkInterfaceUtility.GenerateMacAddress(NetworkInterfaceUtility.Algorithm.Random); 
      }

      private void OnGenerateExtensionBasedMacClick(object aSender, RoutedEventArgs aArgs)
      {
         ExtensionValidator lValidator = new ExtensionValidator { Owner = this };

         // Only a confirmed extension dialog produces a MAC; a cancel leaves the current value
         // untouched.
         if (lValidator.ShowDialog().GetValueOrDefault())
         {
            ConnectionInfo.MacAddress = mMacAddressTextBox.Text = 
               NetworkInterfaceUtility.GenerateMacAddress(                 
                  NetworkInterfaceUtility.Algorithm.SeededByDn, lValidator.Extension);
         }
      }

      public ConnectionInfo ConnectionInfo
      {
         // The cast throws InvalidCastException if the DataContext holds any other type.
         get { return (ConnectionInfo)DataContext; }
         set { DataContext = value; }
      }

      public ConnectionInfo OriginalConnectionInfo
      {
         get; 
         set; 
      }

      public IList<string> UsedConnectionNames
      {
         get; 
         set; 
      }

      public bool WarnOnExitIfDirty
      {
         get; 
         set; 
      }

      private void OnTextChanged(object aSender, TextChangedEventArgs aArgs)
      {
         // All three validators run even if an earlier one fails, so every box gets its colour.
         bool lNameIsGood = ValidateTextBox(mNameTextBlock, ValidName);
         bool lIpIsGood = ValidateTextBox(mIpAddressTextBox, ValidIpAddress);
         bool lMacIsGood = ValidateTextBox(mMacAddressTextBox, ValidMacAddress);

         mOkayLink.IsEnabled = lNameIsGood && lIpIsGood && lMacIsGood;
      }

      private static bool ValidateTextBox(TextBox aTextBox, Predicate<string> aValidate)
      {
         bool lValid = aValidate(aTextBox.Text);
         aTextBox.Background = lValid ? Brushes.White : Brushes.Yellow;
         return lValid;
      }

      private static bool ValidMacAddress(string aMacAddress)
      {
         return cMacRegex.IsMatch(aMacAddress);
      }

      private static bool ValidIpAddress(string aIpAddress)
      {
         // Accepts any string IPAddress.TryParse accepts, IPv6 forms included.
         return !string.IsNullOrEmpty(aIpAddress) && IPAddress.TryParse(aIpAddress, out var _);
      }

      /// <summary>
      /// Accepts exactly six colon-separated hex pairs in either case, such as 00:1A:2b:3C:4d:5E;
      /// dashes or a missing separator fail.
      /// </summary>
      private static readonly Regex cMacRegex = new Regex("^([0-9a-fA-F]{2}:){5}[0-9a-fA-F]{2}$");

      private bool ValidName(string aName)
      {
         bool lHasWhiteSpace = false;
         foreach (char lChar in aName)
         {
            if (char.IsWhiteSpace(lChar))
            {
               lHasWhiteSpace = true;
            }
         } 

         // Rejects a name containing any whitespace, an empty name, and a name equal to a used one
         // ignoring case under the current culture; "Office" fails if "office" is in
         // UsedConnectionNames. The list is consulted only after the first two checks pass.
         return !lHasWhiteSpace && 
                !string.IsNullOrEmpty(aName) && !UsedConnectionNames.Any(lName => string.Equals(lName, aName, StringComparison.CurrentCultureIgnoreCase));
      }

      private void OnSystemEngineeringGuideClick(object aSender, RequestNavigateEventArgs aArgs)
      {
         // Hands the link's URI to the shell, which opens it with the default handler.
         Process.Start(aArgs.Uri.ToString());
      }
   }
}
