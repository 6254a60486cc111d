/*
 * Each drawable part of a control as shown in the configuration tree: name, copy, delete, reorder,
 * paste and insert queries and actions, focus notifications, painting onto a Graphics, and XML
 * save and load through XMLPersist.
 */
using System.Windows.Forms;
using System.Drawing;

namespace IXVIRA.Instruments.Common {
    public interface IBaseObject {

        string  GetName();
        bool  CanCopy();
        bool  CanDelete();
        bool  TreeRemove();
        bool  CanReorder();
        bool  CanReorderUp();
        bool  CanReorderDown();
        bool  TreeReorderUp();
        bool  TreeReorderDown();
        bool  CanPaste(object pasteobject);
        bool  TreePaste(object pasteobject);
        bool  UsesInsert();
        void  TreeInsertNew();
        bool  HasChildren();
        void  ConfigureTree(UIConfigDialog dlg, TreeNode treenode);
        void  TreeGetFocus();
        void  TreeLostFocus();

        void OnPaint(Graphics g); 

        void ReadXML( XMLPersist xml );
        void WriteXML( XMLPersist xml );
        
        /// <summary>
        /// SetControl binds the part to its owning control, which GetBaseControl later returns.
        /// </summary>
        void SetControl( IBaseControl control );
        IBaseControl GetBaseControl();
        void PutName( string newName );
        TreeNode GetTreeNode();
    }
}
