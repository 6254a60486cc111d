/*
 * Lets a user view, add and delete the custom properties of one contact record, then sends the
 * changes to the contact index controller. The constructor turns the contact's Custom dictionary
 * into CustomProps, which are the grid's rows; each row holds the value as text and the runtime
 * type name of the stored value. A deletion is applied to mContact at once and is only flagged. An
 * addition is queued in mAddedItems by the collection-changed handler. SaveBtnClick later sends a
 * full Insert for pending deletions, followed by an Update that carries just the queued additions.
 * CustPropNameValidationRule and CustPropValidationRule check the input before AddContactClicked
 * builds a property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using DataGrid = System.Windows.Controls.DataGrid;

namespace Symerix.GridComponent
{
    public partial class CustomPropertiesView : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// These full type names are the values offered in PropTypes and the Type strings that
        /// GetType().FullName produces in the constructor, so SaveBtnClick and AddContactClicked
        /// can switch on them; CustPropValidationRule repeats the Int64 and Double names as
        /// literals.
        /// </summary>
        internal const string IntStr = "System.Int64";
        private const string DateTimeStr = "System.DateTime";
        internal const string StringStr = "System.String";
        internal const string DoubleStr = "System.Double";
        private readonly IContactIndexController mController;
        private readonly ContactRecord mContact;
        /// <summary>
        /// Holds properties added since the last successful Update, in the order they were added; a
        /// queued item is dropped when its row is removed, and the list is cleared only after
        /// Update succeeds.
        /// </summary>
        private readonly List<CustomProperty> mAddedItems = new List<CustomProperty>();

        /// <summary>
        /// Set when any row is removed, and stays true until an Insert completes without error.
        /// </summary>
        private bool mContactDeleted;
        private string mPropName;
        private string mPropVal;
        private string mSelectedType;
        private List<string> mPropTypes = new List<string> { StringStr, IntStr, DateTimeStr, DoubleStr };

        public ObservableCollection<CustomProperty> CustomProps { get; private set; }
        public event PropertyChangedEventHandler PropertyChanged;

        public string PropName
        {
            get { return mPropName; }
            set
            {
                if (value != mPropName)
                {
                    mPropName = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public string PropVal
        {
            get { return mPropVal; }
            set
            {
                if (value != mPropVal)
                {
                    mPropVal = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public string SelectedType
        {
            get { return mSelectedType; }
            set
            {
                if (mSelectedType != value)
                {
                    mSelectedType = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public List<string> PropTypes
        {
            get { return mPropTypes; }
            set { mPropTypes = value; NotifyPropertyChanged(); }
        }

        public CustomPropertiesView(IContactIndexController controller, ContactRecord contact)
        {
            InitializeComponent();

            // The window is its own binding source for PropName, PropVal, SelectedType, PropTypes
            // and CustomProps.
            DataContext = this;
            mController = controller;
            mContact = contact;
            if (contact.Custom != null)
            {
                // Type comes from the stored value's runtime type, so a value held as a long
                // yields "System.Int64" and matches IntStr; Value is the value's ToString() text.
                CustomProps = new ObservableCollection<CustomProperty>(contact.Custom.Select(p => { return new CustomProperty { Name = p.Key, Value = p.Value.ToString(), Type = p.Value.GetType().FullName }; }));
            }
            else
            {
                CustomProps = new ObservableCollection<CustomProperty>();
            }
            // Subscribed only after the initial fill, so properties loaded from the contact never
            // enter mAddedItems and are not sent again on Save.
            CustomProps.CollectionChanged += CustomProps_CollectionChanged;
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Removals set a flag and drop any queued addition, because the delete has already been
        /// applied to mContact; additions are queued in mAddedItems for Save.
        /// </summary>
        void CustomProps_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems.Cast<CustomProperty>())
                    mAddedItems.Remove(item);
                mContactDeleted = true;
                BtnSave.IsEnabled = true;
                LblChanges.Visibility = Visibility.Hidden;
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                mAddedItems.AddRange(e.NewItems.Cast<CustomProperty>());
                BtnSave.IsEnabled = true;
                LblChanges.Visibility = Visibility.Hidden;
            }
        }

        private void SaveBtnClick(object sender, RoutedEventArgs e)
        {
            // Starts as a completed task, so with no deletion pending the Update below starts
            // without waiting; when a deletion is pending it is replaced by the insert
            // continuation, and Update waits for that continuation to finish.
            System.Threading.Tasks.Task saveTask = System.Threading.Tasks.Task.FromResult(0);
            if (mContactDeleted)
            {
                //update contact
                PgBar.Visibility = Visibility.Visible;
                BtnSave.IsEnabled = false;
                LblChanges.Visibility = Visibility.Hidden;

                // This continuation runs on the UI thread whether Insert succeeded or failed; a
                // failure keeps the flag and enables Save again.
                saveTask = System.Threading.Tasks.Task.Factory.StartNew(() => mController.Insert(mContact, true))
                    .ContinueWith(t =>
                    {
                        PgBar.Visibility = Visibility.Hidden;
                        if (t.Exception != null)
                        {
                            MessageBox.Show($"Error saving contact {mContact.Id} in elasticsearch", "Save Changes", MessageBoxButton.OK, MessageBoxImage.Error);
                            BtnSave.IsEnabled = true;
                            return;
                        }
                        mContactDeleted = false;
                        LblChanges.Visibility = Visibility.Visible;
                    } , System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
            // When only deletions are pending, the Insert alone carries the change.
            if (!mAddedItems.Any())
                return;

            // Only the first queued item with a given name is kept; later items with the same name
            // are skipped by the ContainsKey check.
            var custPropDictonary = new Dictionary<ImplicitlyLowerCasedKey, object>();
            foreach (var cust in mAddedItems)
            {
                if (!custPropDictonary.ContainsKey(cust.Name))
                {
                    object objValue;
                    // Turns the text back into a typed value chosen by the Type string: Type
                    // "System.Int64" with Value "42" becomes the long 42, and an unrecognised type
                    // stays as text.
                    switch (cust.Type)
                    {
                        case StringStr:
                            objValue = cust.Value;
                            break;
                        case IntStr:
                            objValue = long.Parse(cust.Value);
                            break;
                        case DateTimeStr:
                            objValue = DateTime.Parse(cust.Value);
                            break;
                        case DoubleStr:
                            objValue = decimal.Parse(cust.Value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        default:
                            objValue = cust.Value;
                            break;
                    }
                    custPropDictonary.Add(cust.Name, objValue);
                }
            }

            //update grid and do not remove existing custom fields
            var contact = new ContactRecord(mContact.Id) { Custom = custPropDictonary };
            PgBar.Visibility = Visibility.Visible;
            LblChanges.Visibility = Visibility.Hidden;
            BtnSave.IsEnabled = false;

            // Update runs on the default scheduler after saveTask; the next continuation is
            // scheduled back on the UI thread because it touches controls.
            saveTask.ContinueWith(_ => mController.Update(contact))
                .ContinueWith(t =>
                {
                    // On failure mAddedItems is kept, the progress bar is hidden and Save is
                    // enabled again so the additions can be retried.
                    if (t.Exception != null)
                    {
                        MessageBox.Show($"Error updating contact {mContact.Id} in elasticsearch", "Save Changes", MessageBoxButton.OK, MessageBoxImage.Error);
                        PgBar.Visibility = Visibility.Hidden;
                        BtnSave.IsEnabled = true;
                        return;
                    }
                    
                    // mContact.Custom is null when the contact had no custom properties, so a
                    // dictionary is created and the confirmed additions can be merged into the
                    // local record.
                    if (mContact.Custom == null)
                    {
                        mContact.Custom = new Dictionary<ImplicitlyLowerCasedKey, object>();
                    }

                    //update the properties in the custom source record
                    mContact.Custom.AddAll(custPropDictonary);
                    // Cleared only at this point, so a successful update is never sent a second
                    // time by a later Save.
                    mAddedItems.Clear();

                    PgBar.Visibility = Visibility.Hidden;
                    LblChanges.Visibility = Visibility.Visible;

                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void DelContactClicked(object sender, RoutedEventArgs e)
        {
            if (GridCustProps.SelectedValue != null)
            {
                var row = GridCustProps.SelectedValue as CustomProperty;
                // Removing the row from CustomProps first runs CustomProps_CollectionChanged,
                // which drops the row from mAddedItems and sets mContactDeleted; the name is then
                // removed from the local record, which the next Save inserts whole.
                CustomProps.Remove(row);
                mContact.Custom?.Remove(row.Name);
            }
            else
            {
                MessageBox.Show("Select contact to delete", "Delete Contact", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void AddContactClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Pushes the current control values through their bindings, so PropName, PropVal,
            // SelectedType and the validation errors checked next match what is on screen.
            TbName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            TbValue.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            CbType.GetBindingExpression(Selector.SelectedItemProperty).UpdateSource();

            // For the DateTime type the value comes from DatePicker, so DatePicker's errors are
            // checked instead of TbValue's.
            if (Validation.GetHasError(TbName) ||
                Validation.GetHasError(CbType) ||
                (SelectedType == DateTimeStr ? Validation.GetHasError(DatePicker) : Validation.GetHasError(TbValue)))
                return;
          
            var prop = new CustomProperty()
            {
                Name = PropName,
                Type = SelectedType,
            };

            prop.Value = prop.Type == DateTimeStr ? DatePicker.Text : PropVal;

            // Uses CustomProperty's own equality to decide whether the property already exists.
            if (CustomProps.Contains(prop))
            {
                MessageBox.Show($"Contact {prop.Name} exists", "Add Contact", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Checks the value text again by type: String has no case here, so any text that
            // passed validation is accepted, while Type Int64 with "4.5" is rejected.
            switch (prop.Type)
            {
                case DateTimeStr:
                    DateTime dTest;
                    if(!DateTime.TryParse(prop.Value, out dTest))
                    {
                        MessageBox.Show($"Property value '{prop.Value}' is invalid DateTime", "Add custom property", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    break;
                case IntStr:
                    Int64 iTest;
                    if (!Int64.TryParse(prop.Value, out iTest))
                    {
                        MessageBox.Show($"Property value '{prop.Value}' is not Integer", "Add custom property", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    break;
                case DoubleStr:
                    double dbTest;
                    if (!double.TryParse(prop.Value, out dbTest))
                    {
                        MessageBox.Show($"Property value '{prop.Value}' is not Double", "Add custom property", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    break;
            }
            // Adding the row raises CollectionChanged, which queues the property for Save and
            // enables the Save button.
            CustomProps.Add(prop);
        }

        private void GridCustProps_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //if user selects row in grid, then fill values in select custom properties box
            var cust = GridCustProps.SelectedItem as CustomProperty;
            if(cust == null)
                return;

            // Copies the selected row into the edit fields, so pressing Add after selecting a row
            // starts from that row's name, value and type.
            PropName = cust.Name;
            PropVal = cust.Value;
            SelectedType = cust.Type;
        }

        private void CbType_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedType is null until a type is chosen, and in that case the value controls are
            // left unchanged.
            if (SelectedType == null)
                return;

            //adjust between showing picker or text box value depending on type selected
            if (SelectedType == DateTimeStr)
            {
                DatePicker.Visibility = Visibility.Visible;
                TbValue.Visibility = Visibility.Collapsed;
            }
            else
            {
                DatePicker.Visibility = Visibility.Collapsed;
                TbValue.Visibility = Visibility.Visible;
            }
        }
    }

    /// <summary>
    /// Accepts a non-empty name made only of ASCII letters, digits and underscores that does not
    /// parse as an int: "my_prop1" passes, "42" fails as a number, and "my-prop" fails the pattern.
    /// </summary>
    public class CustPropNameValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return new ValidationResult(false, "Custom property name is required");
            }
            int result;
            if (int.TryParse(value.ToString(), out result))
            {
                return new ValidationResult(false, "Custom property name cannot be a number");
            }
            if (System.Text.RegularExpressions.Regex.Match(value.ToString(), @"^\b[a-zA-Z0-9_]+\b$").Success)
            {
                return new ValidationResult(true, null);
            }
            else
            {
                return new ValidationResult(false, "Invalid custom property name");
            }
        }
    }

    /// <summary>
    /// Derives from DependencyObject so that PropertyType can be a binding target, which a property
    /// declared on a ValidationRule cannot be; the value defaults to an empty string.
    /// </summary>
    public class CustPropValidationRulePropertyType : DependencyObject
    {
        public static readonly DependencyProperty PropertyTypeProperty =
            DependencyProperty.Register("PropertyType", typeof(string), typeof(CustPropValidationRulePropertyType),
                                        new FrameworkPropertyMetadata(string.Empty));

        public string PropertyType
        {
            get { return (string)GetValue(PropertyTypeProperty); }
            set { SetValue(PropertyTypeProperty, value); }
        }
    }

    public class CustPropValidationRule : ValidationRule
    {
        public CustPropValidationRulePropertyType PropertyType { get; set; }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return new ValidationResult(false, "Custom property value is required");
            }
            // Checks only Int64 and Double, whose case labels equal IntStr and DoubleStr;
            // DateTime, String and any other type pass as long as the value is non-empty.
            switch (PropertyType.PropertyType)
            {
                case "System.Int64":
                    Int64 iTest;
                    if (!Int64.TryParse(value.ToString(), out iTest))
                    {
                        return new ValidationResult(false, "Custom property value is not interger");
                    }
                    break;
                case "System.Double":
                    double dbTest;
                    if (!double.TryParse(value.ToString(), out dbTest))
                    {
                        return new ValidationResult(false, "Custom property value is not double");
                    }
                    break;
            }
            return new ValidationResult(true, null);
        }
    }
}
