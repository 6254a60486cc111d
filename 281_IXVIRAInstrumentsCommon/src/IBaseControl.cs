/*
 * Host control: static and dynamic redraws, a dirty flag with change handlers, XML save and load,
 * configuration-dialog setup, and access to its background.
 */
using System;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
    public interface IBaseControl {
        void StaticUpdate();
        void DynamicUpdate();
        void SetDirty( bool flag );
        bool IsInitializing();
        void ConfigureDialog( UIConfigDialog dlg );
        void WriteXML( XMLPersist info );
        void ReadXML( XMLPersist info );
        void AddDirtyHandler( System.EventHandler handler );
        void RemoveDirtyHandler( System.EventHandler handler );
        
        Background  GetBackground();
    }
}
