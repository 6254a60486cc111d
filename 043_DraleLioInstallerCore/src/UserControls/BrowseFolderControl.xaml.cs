/*
 * Wraps a folder picker in a WPF user control: clicking the browse button opens the Windows Forms
 * folder dialog and writes the chosen folder into the bindable Path property, ending it with a
 * backslash when AppendBackwardSlash is set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    /// Interaction logic for browsefoldercontrol.xaml
    /// </summary>
    public partial class BrowseFolderControl
    {
        /// <summary>
        /// Defaults to false, so Path holds the folder exactly as the dialog returns it unless a
        /// caller opts in.
        /// </summary>
        public static readonly DependencyProperty AppendBackwardSlashProperty = DependencyProperty.Register("AppendBackwardSlash", typeof(bool), typeof(BrowseFolderControl), new PropertyMetadata(false));

        public bool AppendBackwardSlash
        {
            get => (bool)GetValue(AppendBackwardSlashProperty);

            set => SetValue(AppendBackwardSlashProperty, value);
        }

        public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(BrowseFolderControl));

        public string Path
        {
            get => (string)GetValue(PathProperty);

            set => SetValue(PathProperty, value);
        }

        public BrowseFolderControl()
        {
            InitializeComponent();
        }

        private void BrowseButtonClicked(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // With the flag set, picking C:\Apps stores C:\Apps\; cancelling the dialog leaves
                // Path untouched.
                this.Path = AppendBackwardSlash ? jaltaRen.Framework.Common.Utils.StringUtil.AppendIfDoesNotEndWith(dialog.SelectedPath, "\\") : dialog.SelectedPath;
            }
        }
    }
}
