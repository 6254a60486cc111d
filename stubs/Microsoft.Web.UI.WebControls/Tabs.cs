// Stand-in for the IE WebControls TabStrip, Tab, MultiPage and PageView (and the TreeNodeType a tree names): server controls that
// render the tabs as links and only the selected page view, the selection kept in view state.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
    [ParseChildren(true, "Items")]
    public class TabStrip : WebControl
    {
        public TabStrip() : base(HtmlTextWriterTag.Div) { Items = new System.Collections.Generic.List<Tab>(); }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public System.Collections.Generic.List<Tab> Items { get; private set; }

        /// <summary>The MultiPage whose page view follows the selected tab.</summary>
        public string TargetID { get; set; }

        public int SelectedIndex
        {
            get { return (int)(ViewState["SelectedIndex"] ?? 0); }
            set
            {
                ViewState["SelectedIndex"] = value;
                var target = string.IsNullOrEmpty(TargetID) || NamingContainer == null ? null : NamingContainer.FindControl(TargetID) as MultiPage;
                if (target != null) target.SelectedIndex = value;
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, i == SelectedIndex ? "tab selected" : "tab");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(Items[i].Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }
    }

    public class Tab
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }

    public class PageView : Control { }

    [ParseChildren(false)]
    public class MultiPage : WebControl
    {
        public MultiPage() : base(HtmlTextWriterTag.Div) { }

        public int SelectedIndex
        {
            get { return (int)(ViewState["SelectedIndex"] ?? 0); }
            set { ViewState["SelectedIndex"] = value; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int index = 0;
            foreach (Control c in Controls)
            {
                if (!(c is PageView)) continue;
                if (index++ == SelectedIndex) c.RenderControl(writer);
            }
        }
    }
}

namespace Microsoft.Web.UI.WebControls
{
    /// <summary>A tree node type: the name a node's Type refers to.</summary>
    public class TreeNodeType
    {
        public string Type { get; set; }
    }
}
