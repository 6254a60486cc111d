/*
 * Button trigger action that opens the column chooser of the grid given as TargetObject. The
 * chooser gets a localized title and cannot add hidden columns.
 */
using Syncfusion.Windows.Controls.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace MultimediaExtension.Behaviors
{
    using MultimediaExtension.Properties;
    class FolderContentColumnChooserBehavior : TargetedTriggerAction<Button>
    {

        public object TargetObject
        {
            get { return (object)GetValue(TargetObjectProperty); }
            set { SetValue(TargetObjectProperty, value); }
        }
  


        /// <summary>
        /// Registered with no metadata, so TargetObject defaults to null and has no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TargetObjectProperty =
        DependencyProperty.Register("TargetObject", typeof(object), typeof(FolderContentColumnChooserBehavior), null);

        protected override void Invoke(object parameter)
        {
            (TargetObject as GridDataControl).ShowColumnChooser(Chooser =>
                 {
                     Chooser.Title = Resources.CustomColumnChooser;
                     Chooser.CanAddHiddenColumns = false;
                 });
        }
    }
}
