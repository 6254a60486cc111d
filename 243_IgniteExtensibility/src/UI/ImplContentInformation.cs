using System;
using System.Windows.Media;
using Ignite.Extensibility.Models;

namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// Base of the sidebar and toolbar commands: bound state raises change notifications, the
    /// Action runs while enabled, and the Update callback refreshes the item.
    /// </summary>
    public abstract class ImplContentInformation : ImplNotifyPropertyChanged, IContentInformation
    {
        private string mTitle;
        private Geometry mGlyph;
        private bool mEnabled;
        private bool mVisible;
        private bool mSelected;
        private Brush mForegroundColor;

        public event EventHandler ActionInvoked;

        public ActionName Key { get; protected set; }

        public Action<IContentAction> Action { get; protected set; }

        public Action<IContentAction> Update { get; protected set; }

        public string Info { get; set; }

        public string Title
        {
            get { return mTitle; }
            set { SetPropertyValue(value, ref mTitle, "Title"); }
        }

        public Geometry Glyph
        {
            get { return mGlyph; }
            set { SetPropertyValue(value, ref mGlyph, "Glyph"); }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set { SetPropertyValue(value, ref mEnabled, "Enabled"); }
        }

        public bool Visible
        {
            get { return mVisible; }
            set { SetPropertyValue(value, ref mVisible, "Visible"); }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { SetPropertyValue(value, ref mSelected, "Selected"); }
        }

        public bool ShowCustomBackground { get; set; }

        public bool Blink { get; set; }

        public Brush ForegroundColor
        {
            get { return mForegroundColor; }
            set { SetPropertyValue(value, ref mForegroundColor, "ForegroundColor"); }
        }

        public void InvokeAction()
        {
            if (Action == null || !Enabled) return;
            Action(this);
            if (ActionInvoked != null) ActionInvoked(this, EventArgs.Empty);
        }

        public void InvokeUpdate()
        {
            if (Update != null) Update(this);
        }

        public abstract void RequestToolTipElement(object host);
    }
}
