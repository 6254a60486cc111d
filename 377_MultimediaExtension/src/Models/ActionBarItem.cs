/*
 * Models one action bar entry: display state (title, glyph, enabled, visible, selected, foreground
 * brush) plus two callbacks. InvokeAction runs the Action callback only when one is set and the
 * item is enabled, then raises ActionInvoked. InvokeUpdate passes the item to the Update callback
 * so that callback can change the item's state. GlyphData turns path markup into the Glyph
 * geometry.
 */
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Themes;
using Ignite.Extensibility.UI;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;
using System.Windows.Media;

namespace MultimediaExtension.Models
{
    class ActionBarItem : ImplNotifyPropertyChanged, IContentAction, IContentLabelModel
    {
        private string _title = "";
        private Geometry _glyph;
        private bool _enabled;
        private bool _visible;
        private bool _selected;
        /// <summary>
        /// Default foreground is an opaque white brush built from an ARGB hex string.
        /// </summary>
        private Brush _ForegroundColor = ThemeResourceBuilder.Brush(ThemeResourceBuilder.Color("#FFFFFFFF"));


        public event EventHandler ActionInvoked;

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

        /// <summary>
        /// Write-only: the markup itself is not kept, only the parsed Geometry stored in Glyph.
        /// </summary>
        public string GlyphData
        {
            set
            {
                // Null or empty markup clears the glyph instead of being parsed.
                if (string.IsNullOrEmpty(value))
                {
                    Glyph = null;
                    return;
                }

                // Malformed markup makes Geometry.Parse throw; the error is logged and Glyph keeps
                // its previous value.
                try
                {
                    Glyph = Geometry.Parse(value);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error setting GlyphData: {0}", ex);
                }
            }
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

        public bool Blink { get; set; }

        public ActionName Key { get; private set; }

        public Action<IContentAction> Action { get; set; }

        public Action<IContentAction> Update { get; set; }

        public object Data { get; private set; }

        /// <summary>
        /// A new item starts enabled and visible, with Selected false, an empty title and no
        /// callbacks.
        /// </summary>
        public ActionBarItem(ActionName actionName)
        {
            Key = actionName;
            Enabled = true;
            Visible = true;
        }

        public void InvokeAction()
        {
            // Logged before the guard, so attempts on disabled or unbound items still show up in
            // the log.
            Logger.Log(this, Level.Info, "Invoking action for action bar item {0}, enabled: {1}", _title, Enabled);
            // A disabled item or one without an Action does nothing and raises no ActionInvoked.
            if (Action == null || !Enabled) return;

            Action(this);
            // Raised only after Action returns normally, with null event arguments.
            if (ActionInvoked != null) ActionInvoked(this, null);
        }

        public void InvokeUpdate()
        {
            // Without an Update callback the item stays as it is.
            if (Update == null) return;

            Update(this);
        }

        public Brush ForegroundColor
        {
            get => _ForegroundColor;
            set => SetPropertyValue(value, ref _ForegroundColor, nameof(ForegroundColor));
        }
    }
}
