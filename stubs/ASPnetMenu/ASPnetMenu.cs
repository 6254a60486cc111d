// Stand-in for CYBERAKT ASPnetMenu (ASPnetMenu, MenuGroup, MenuItem): a server control holding a
// tree of groups and items, rendered as nested lists of links with the classes and icons set.
using System.Collections.ObjectModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CYBERAKT.WebControls.Navigation
{
    public class MenuItemCollection : Collection<MenuItem>
    {
        public MenuItem Add()
        {
            var item = new MenuItem();
            Add(item);
            return item;
        }
    }

    public class MenuGroup
    {
        public MenuGroup() { Items = new MenuItemCollection(); }
        public MenuItemCollection Items { get; private set; }
        public string CssClass { get; set; }
        public string Width { get; set; }
        public string Orientation { get; set; }
        public string ExpandDirection { get; set; }

        internal void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            if (!string.IsNullOrEmpty(Width)) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width);
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (MenuItem item in Items) item.Render(writer);
            writer.RenderEndTag();
        }
    }

    public class MenuItem
    {
        public string ID { get; set; }
        public string Label { get; set; }
        public string URL { get; set; }
        public string URLTarget { get; set; }
        public string CssClass { get; set; }
        public string CssClassOver { get; set; }
        public string CssClassDown { get; set; }
        public bool NoWrap { get; set; }
        public string LeftIcon { get; set; }
        public string LeftIconOver { get; set; }
        public int LeftIconWidth { get; set; }
        public string RightIcon { get; set; }
        public int RightIconWidth { get; set; }
        public string Image { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }
        public string ClientSideOnClick { get; set; }
        public MenuGroup SubGroup { get; private set; }

        public MenuGroup AddSubGroup()
        {
            SubGroup = new MenuGroup();
            return SubGroup;
        }

        internal void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(ID)) writer.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            if (NoWrap) writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            if (!string.IsNullOrEmpty(Image))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, Image);
                if (!string.IsNullOrEmpty(Width)) writer.AddAttribute(HtmlTextWriterAttribute.Width, Width);
                if (!string.IsNullOrEmpty(Height)) writer.AddAttribute(HtmlTextWriterAttribute.Height, Height);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Href, string.IsNullOrEmpty(URL) ? "#" : URL);
            if (!string.IsNullOrEmpty(URLTarget)) writer.AddAttribute(HtmlTextWriterAttribute.Target, URLTarget);
            if (!string.IsNullOrEmpty(ClientSideOnClick)) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, ClientSideOnClick);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (!string.IsNullOrEmpty(LeftIcon)) { writer.AddAttribute(HtmlTextWriterAttribute.Src, LeftIcon); writer.RenderBeginTag(HtmlTextWriterTag.Img); writer.RenderEndTag(); }
            writer.WriteEncodedText(Label ?? string.Empty);
            if (!string.IsNullOrEmpty(RightIcon)) { writer.AddAttribute(HtmlTextWriterAttribute.Src, RightIcon); writer.RenderBeginTag(HtmlTextWriterTag.Img); writer.RenderEndTag(); }
            writer.RenderEndTag();
            if (SubGroup != null) SubGroup.Render(writer);
            writer.RenderEndTag();
        }
    }

    public class ASPnetMenu : WebControl
    {
        public ASPnetMenu() : base(HtmlTextWriterTag.Div) { TopGroup = new MenuGroup(); }

        public MenuGroup TopGroup { get; private set; }

        protected override void RenderContents(HtmlTextWriter writer) { TopGroup.Render(writer); }
    }
}
