/*
 * Collection of IBaseObject items that can create new ones, and find or remove them by index or by
 * instance.
 */
using System;

namespace IXVIRA.Instruments.Common {
    public interface IBaseCollection {
        [System.ComponentModel.Browsable(false)]
        int Count{ get;}
        IBaseObject CreateObject();
        void RemoveAll();
        IBaseObject Find( object Index );
        void Remove( object Index );
        void RemoveObject( IBaseObject Object );
    }
}
