/*
 * A bindable window command button. Title, glyph geometry, Enabled, Visible, Selected and the
 * foreground brush raise PropertyChanged through the base class, while a click runs either a
 * DelegateCommand or an Action callback. InvokeAction prefers the command when one is set.
 * InvokeUpdate refreshes Enabled from the command's CanExecute and then runs the optional Update
 * callback.
 */
using Ignite.Extensibility.UI;
using System;
using System.Windows.Media;
using Ignite.Extensibility.Themes;
using System.Windows;

namespace Ignite.Extensibility.Models
{
    public class WindowCommandItem : ImplNotifyPropertyChanged, IContentAction, IContentLabelModel
    {
        public event EventHandler ActionInvoked;

        private string _title = "";
        private Geometry _glyph;
        private bool _enabled;
        private bool _visible;
        private bool _selected;
        /// <summary>
        /// Defaults to an opaque white brush built through ThemeResourceBuilder.
        /// </summary>
        private Brush _ForegroundColor = ThemeResourceBuilder.Brush(ThemeResourceBuilder.Color("#FFFFFFFF"));

        public WindowCommandItem(ActionName key, string title, string glyphData, Action<IContentAction> action)
        {
            Key = key;
            Title = title;
            // Geometry.Parse throws on glyph data that is not valid path markup, so construction
            // fails.
            Glyph = Geometry.Parse(glyphData);
            Action = action;
            Enabled = true;
            Visible = true;
        }

        /// <summary>
        /// This constructor leaves Enabled false until InvokeUpdate copies it from the command's
        /// CanExecute.
        /// </summary>
        public WindowCommandItem(ActionName key, string title, string glyphData, DelegateCommand command)
        {
            Key = key;
            Title = title;
            Glyph = Geometry.Parse(glyphData);
            Command = command;
            Visible = true;
        }

        public ActionName Key { get; private set; }

        public DelegateCommand Command { get; private set; }

        public Action<IContentAction> Action { get; set; }

        public Action<IContentAction> Update { get; set; }

        public string Title
        {
            get { return _title; }
            set { SetPropertyValue(value, ref _title, "Title"); }
        }

        public Geometry Glyph
        {
            get { return _glyph; }
            set { SetPropertyValue(value, ref _glyph, "Glyph"); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetPropertyValue(value, ref _enabled, "Enabled"); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { SetPropertyValue(value, ref _visible, "Visible"); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { SetPropertyValue(value, ref _selected, "Selected"); }
        }

        public bool ShowCustomBackground { get; set; }

        public Brush ForegroundColor
        {
            get { return _ForegroundColor; }
            set { SetPropertyValue(value, ref _ForegroundColor, "ForegroundColor"); }
        }

        public bool Blink { get; set; }

        public void InvokeAction()
        {
            // On the command path, Enabled is not checked and ActionInvoked is not raised. Only
            // the Action path requires Enabled to be true, and it raises ActionInvoked afterwards
            // with null event args.
            if (Command != null)
            {
                Command.Execute();
            }
            else if (Action != null && Enabled)
            {
                Action(this);

                if (ActionInvoked != null)
                {
                    ActionInvoked(this, null);
                }
            }
        }

        public void InvokeUpdate()
        {
            if (Command != null)
            {
                // Runs before the Update callback, so that callback sees the refreshed Enabled
                // value.
                Enabled = Command.CanExecute();
            }

            if (Update == null)
            {
                return;
            }

            Update(this);
        }
    }
}
