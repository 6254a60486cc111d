using System;

namespace jaltaRen.Framework.Common
{
    /// <summary>
    /// Names the dialog (a form or control type) that edits the marked property in the designer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class EditorDialogTypeAttribute : Attribute
    {
        public EditorDialogTypeAttribute(Type dialogType)
        {
            DialogType = dialogType;
        }

        public Type DialogType { get; private set; }
    }
}
