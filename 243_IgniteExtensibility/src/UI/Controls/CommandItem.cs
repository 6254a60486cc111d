/*
 * Wraps a command for display with a title, a glyph shape and a selection flag the UI can bind to.
 * The title comes only from a RoutedUICommand's text, so other commands leave it null. The glyph
 * is parsed from path markup. With the second constructor the item copies one boolean property of
 * a formatting model into IsSelected whenever the model reports that property changed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Windows.Media;
using Ignite.Extensibility.Models;

namespace Ignite.Extensibility.UI.Controls
{
    public class CommandItem : ImplNotifyPropertyChanged
    {
        private bool _isSelected;

        public ICommand Command { get; private set; }
        public string Title { get; private set; }
        public Geometry Glyph { get; private set; }
        public TextFormatting.Property ObservingProperty { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetPropertyValue(value, ref _isSelected, "IsSelected"); }
        }

        public CommandItem(ICommand command, string glyphData)
        {
            Command = command;

            var routedCommand = Command as RoutedUICommand;
            if (routedCommand != null)
            {
                // Inserts a space at each lower-to-upper case boundary, so "ToggleBold" becomes
                // "Toggle Bold".
                Title = Regex.Replace(routedCommand.Text, "([a-z])([A-Z])", "$1 $2");
            }

            Glyph = Geometry.Parse(glyphData);
            IsSelected = false;
        }

        public CommandItem(ICommand command, TextFormatting.Model model, TextFormatting.Property property, string glyphData)
            : this(command, glyphData)
        {
            model.PropertyChanged += OnModelPropertyChanged;
            ObservingProperty = property;
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is TextFormatting.Model model)) { return; }
            // Events for other properties are ignored; the enum value's name must equal the model
            // property's name.
            if (e.PropertyName != ObservingProperty.ToString()) { return; }

            var propertyInfo = model.GetType().GetProperties().FirstOrDefault(p => p.Name == e.PropertyName);
            if (propertyInfo == null) { return; }

            var propertyValue = propertyInfo.GetValue(sender, null);

            // The observed property must hold a bool, or this cast throws.
            IsSelected = (bool) propertyValue;
        }
    }
}
