/*
 * A CTIIdLabelObject with a selected flag whose setter copies the flag into the SELECTED
 * attribute.
 */
using System;

namespace CTIAdapterSharpLib
{
    public class CTISelectableIdLabelObject : CTIIdLabelObject
    {
 
        protected bool m_bSelected;

        public virtual bool Selected
        {
            get {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
                SetAttribute( CTIAdapterSharpLib.Key.SELECTED, m_bSelected);
            }
        }

        public override String Tag
        {
            get { return "CTISelectableIdLabelObject"; }
        }
        /// <summary>
        /// The constructors store the flag directly without calling the setter, so the SELECTED
        /// attribute is written only after Selected is assigned.
        /// </summary>
        public CTISelectableIdLabelObject(bool bSelected=false)
        {
            m_bSelected=bSelected;
        }

        public CTISelectableIdLabelObject(string Id, string Label, bool bSelected=false):base(Id,Label)
        { 
            m_bSelected=bSelected;

        }
        
        ~CTISelectableIdLabelObject()
        {
        }
    }
}
