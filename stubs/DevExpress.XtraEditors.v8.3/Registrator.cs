// Stand-in for DevExpress XtraEditors (Registrator / ViewInfo / Drawing): the registry of editor
// kinds by name, and the view-info and painter classes a registration names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { public BaseEditViewInfo(Repository.RepositoryItem item) { Item = item; } public Repository.RepositoryItem Item { get; } public object EditValue { get; set; } }
    public class TextEditViewInfo : BaseEditViewInfo { public TextEditViewInfo(Repository.RepositoryItem item) : base(item) { } }
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(Repository.RepositoryItem item) : base(item) { }
        public System.Drawing.Rectangle Bounds { get; set; }
        /// <summary>The check box glyph: a square centred in Bounds.</summary>
        public System.Drawing.Rectangle CheckBounds { get; private set; }
        public bool Checked => Equals(EditValue, ((Repository.RepositoryItemCheckEdit)Item).ValueChecked);
        public void CalcViewInfo(System.Drawing.Graphics g)
        {
            int side = Math.Min(13, Math.Min(Bounds.Width, Bounds.Height));
            CheckBounds = new System.Drawing.Rectangle(Bounds.X + (Bounds.Width - side) / 2, Bounds.Y + (Bounds.Height - side) / 2, side, side);
        }
    }
}
namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class CheckEditPainter : BaseEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs args)
        {
            var info = (ViewInfo.CheckEditViewInfo)args.ViewInfo;
            if (info.CheckBounds.Width > 0)
                System.Windows.Forms.ControlPaint.DrawCheckBox(args.Cache.Graphics, info.CheckBounds, info.Checked ? System.Windows.Forms.ButtonState.Checked : System.Windows.Forms.ButtonState.Normal);
        }
    }
    public class ControlGraphicsInfoArgs { public ControlGraphicsInfoArgs(ViewInfo.BaseEditViewInfo viewInfo, DevExpress.Utils.Drawing.GraphicsCache cache, System.Drawing.Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; } public ViewInfo.BaseEditViewInfo ViewInfo { get; } public DevExpress.Utils.Drawing.GraphicsCache Cache { get; } public System.Drawing.Rectangle Bounds { get; } }
}
namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>One kind of editor: its name, editor and repository item types.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, Drawing.BaseEditPainter painter, bool designTimeVisible)
        { Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public Drawing.BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Repository.RepositoryItem CreateRepositoryItem() => (Repository.RepositoryItem)Activator.CreateInstance(PropertiesType);
    }
    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        public EditorClassInfo this[string name] => this.FirstOrDefault(e => e.Name == name);
    }
    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}
