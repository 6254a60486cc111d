/*
 * Dialog window with Open and Save buttons that records which one was pressed in public flags.
 * Save closes it with DialogResult false, the same result as a plain close, so callers must read
 * IsSave to tell the two apart. IsClose stays true only when neither button was used.
 */
using System.Windows;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class OpenSaveDialog : Window
    {
        public bool IsOpen = false;
        public bool IsSave = false;
        public bool IsClose = true;
        public OpenSaveDialog()
        {
            InitializeComponent();
            btnOpen.Click += btnOpen_Click;
            btnSave.Click += btnSave_Click;
        }

        void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = true;
            IsClose = false;
            DialogResult = true;
        }

        void btnSave_Click(object sender, RoutedEventArgs e)
        {
            IsSave = true;
            IsClose = false;
            DialogResult = false;
        }
    }
}
