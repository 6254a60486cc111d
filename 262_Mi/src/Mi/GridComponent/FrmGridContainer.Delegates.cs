using System;
using System.Timers;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        public delegate void SearchHandler(object myObject, ElapsedEventArgs myArgs);
        public delegate void PageNumberTextBoxTextChangeHandler(object myObject, KeyEventArgs myArgs);
        public delegate void PageNumberTextBoxKeyPressedHandler(object myObject, KeyPressEventArgs myArgs);
        public delegate void PropertiesCheckListBoxHandler(object myObject, ItemCheckEventArgs myArgs);
        public delegate void DateSelectionHandler(object myObject, DateRangeEventArgs myArgs);
    }
}
