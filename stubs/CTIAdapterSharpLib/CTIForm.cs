// Stand-in for the CTI toolkit's form controls (CTIForm, CTIEditBox, CTICheckbox, CTIButton and
// the button colours): the login form and the buttons that the adapter puts on the page, written
// to the page's XML like every other CTIObject. Written from the calls of 120 only; compiled into
// jaltaRen beside 277.
using System.Collections.Generic;
using System.Xml;

namespace CTIAdapterSharpLib
{
    /// <summary>The colours a button can take on the page.</summary>
    public enum Color
    {
        GREEN,
        RED,
        BEIGE,
    }

    /// <summary>A form on the page (the login form): its controls in the order they were added.</summary>
    public class CTIForm : CTIIdLabelObject
    {
        protected List<CTIIdLabelObject> m_listControls = new List<CTIIdLabelObject>();

        public override string Tag
        {
            get { return "CTIForm"; }
        }

        public CTIEditBox AddEditBox(string Id, string Label, string Value)
        {
            return Add(new CTIEditBox(Id, Label, Value));
        }

        public CTICheckbox AddCheckbox(string Id, string Label, bool bChecked)
        {
            return Add(new CTICheckbox(Id, Label, bChecked));
        }

        public CTIButton AddButton(string Id, string Label)
        {
            return Add(new CTIButton(Id, Label));
        }

        T Add<T>(T Control) where T : CTIIdLabelObject
        {
            m_listControls.Add(Control);
            return Control;
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                foreach (CTIIdLabelObject control in m_listControls)
                {
                    AddChildIfVisible(XMLDoc, element, control);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }

    /// <summary>A text box; a password box hides what is typed.</summary>
    public class CTIEditBox : CTIValueObject
    {
        public CTIEditBox(string Id, string Label, string Value)
            : base(Id, Label)
        {
            this.Value = Value;
        }

        public override string Tag
        {
            get { return "CTIEditBox"; }
        }

        public bool Password
        {
            get { return GetAttribute("PASSWORD") == Key.TRUE; }
            set { SetAttribute("PASSWORD", value); }
        }
    }

    public class CTICheckbox : CTISelectableIdLabelObject
    {
        public CTICheckbox(string Id, string Label, bool bChecked)
            : base(Id, Label, bChecked)
        {
        }

        public override string Tag
        {
            get { return "CTICheckbox"; }
        }
    }

    /// <summary>A button: the standard ones of a line by number, the adapter's own with their id and label.</summary>
    public class CTIButton : CTIIdLabelObject
    {
        public const int BUTTON_HANDSET = 10;
        public const int BUTTON_HANGUP = 20;
        public const int BUTTON_REJECT = 30;
        public const int BUTTON_RETRIEVE = 40;
        public const int BUTTON_DIALPAD = 50;
        public const int BUTTON_TRANSFER = 60;
        public const int BUTTON_CAMPON = 70;
        public const int BUTTON_CONFERENCE = 80;

        public CTIButton(string Id, string Label)
            : base(Id, Label)
        {
        }

        public override string Tag
        {
            get { return "CTIButton"; }
        }

        public Color Color
        {
            get { return (Color)System.Enum.Parse(typeof(Color), GetAttribute("COLOR") ?? "GREEN"); }
            set { SetAttribute("COLOR", value.ToString()); }
        }

        public bool LongStyle
        {
            get { return GetAttribute("LONG_STYLE") == Key.TRUE; }
            set { SetAttribute("LONG_STYLE", value); }
        }

        public string LinkURL
        {
            get { return GetAttribute("URL"); }
            set { SetAttribute("URL", value); }
        }

        /// <summary>A copy with the same attributes, for a line of its own.</summary>
        public CTIButton Clone()
        {
            CTIButton button = new CTIButton(Id, Label);
            foreach (KeyValuePair<string, string> pair in m_mapAttributes)
            {
                button.SetAttribute(pair.Key, pair.Value);
            }
            button.Visible = Visible;
            return button;
        }
    }
}
