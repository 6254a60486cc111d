/*
 * Designer collection editor whose overridden CreateCollectionForm swaps the standard editing
 * dialog for a UICollectionForm bound to this editor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace IXVIRA.Instruments.Common
{
    public partial class UICollectionEditor : CollectionEditor {
		public UICollectionEditor(Type type) : base(type) {
		}

        protected override CollectionEditor.CollectionForm CreateCollectionForm() {
            return new UICollectionForm(this);
        }
	}
}
