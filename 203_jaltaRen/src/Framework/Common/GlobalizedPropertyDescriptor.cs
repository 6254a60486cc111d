/*
 * Wraps an existing property descriptor so that its display name and description come from a
 * resource table named by GlobalizedPropertyAttribute, while value access, reset, serialization
 * and type information pass straight through to the wrapped descriptor. The constructor reads the
 * attribute once and builds a ResourceManager against the component type's assembly; DisplayName
 * and Description then look up the stored keys on every read. When the property is not browsable
 * or has no such attribute, no resource manager is created and both texts come back with a
 * missing-attribute marker.
 */
using System;
using System.ComponentModel;

namespace jaltaRen.Framework.Common
{
    public class GlobalizedPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor basePropertyDescriptor;
        private string localizedName;
        private string localizedDescription;
        /// <summary>
        /// Stays null when the property is not browsable or lacks the attribute; both getters test
        /// it to choose between a resource lookup and the MISSINGATTRIBUTE fallback.
        /// </summary>
        private System.Resources.ResourceManager mRm;
        /// <summary>
        /// Resource keys copied from the attribute's Name and Description, or placeholder text when
        /// the attribute cannot be used.
        /// </summary>
        private string mDisplayname = "";
        private string mDescriptionname = "";

        public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
        {
            this.basePropertyDescriptor = basePropertyDescriptor;
            string table = "";
            if (basePropertyDescriptor.IsBrowsable)
            {
               
                Attribute attr = basePropertyDescriptor.Attributes[typeof(GlobalizedPropertyAttribute)];
                if (attr != null)
                {
                    table = ((GlobalizedPropertyAttribute)attr).Table;
                    // The attribute's table serves as the manifest base name inside the component
                    // type's assembly, so the resources must be embedded in the assembly that
                    // declares the component.
                    mRm = new System.Resources.ResourceManager(table,
                        basePropertyDescriptor.ComponentType.Assembly);
                    mDisplayname = ((GlobalizedPropertyAttribute)attr).Name;
                    mDescriptionname = ((GlobalizedPropertyAttribute)attr).Description;
                }
                else
                {
                    mDisplayname = "Missing Attribute";
                    mDescriptionname = "Missing Attribute";
                }
            }
            else
            {
                mDisplayname = "Missing Attribute";
                mDescriptionname = "Missing Attribute";
            }
        }

        public override bool CanResetValue(Object component)
        {
            return basePropertyDescriptor.CanResetValue(component);
        }
        
        public override Type ComponentType
        {
            get { return basePropertyDescriptor.ComponentType; }
        }

        public override string DisplayName
        {
            get
            {
                // in localization logic, use the embedded resource
                if (mRm != null)
                {
                    try
                    {
                        var name = mRm.GetString(mDisplayname);
                        // GetString returns null for a key the table lacks, so the key itself is
                        // shown; for example, a key "Speed" with no entry displays "Speed".
                        localizedName = (name != null) ? name : mDisplayname;
                    }
                    catch (Exception)
                    {
                        // Lookup failures, such as a resource table that cannot be found, show the
                        // key behind a marker instead of propagating.
                        localizedName = "MISSINGRESOURCE: " + mDisplayname;
                    }
                }
                else
                {
                    localizedName = "MISSINGATTRIBUTE: " + mDisplayname;
                }
                return localizedName;
            }
        }

        public override string Description
        {
            // Do something with a localized description
            get
            {
                if (mRm != null)
                {
                    try
                    {
                        string description = mRm.GetString(mDescriptionname);
                        // Unlike DisplayName, a description key with no entry yields an empty
                        // string rather than the key.
                        localizedDescription = (description != null) ? description : "";
                    }
                    catch (Exception)
                    {
                        localizedDescription = "MISSINGRESOURCE: " + mDescriptionname;
                    }
                }
                else
                {
                    localizedDescription = "MISSINGATTRIBUTE: " + mDescriptionname;
                }
                return localizedDescription;
            }
        }

        public override Object GetValue(Object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return basePropertyDescriptor.IsReadOnly; }
        }

        public override String Name
        {
            get { return basePropertyDescriptor.Name; }
        }

        public override Type PropertyType
        {
            get { return basePropertyDescriptor.PropertyType; }
        }

        public override void ResetValue(Object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(Object component)
        {
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }

        public override void SetValue(Object component, Object value)
        {
            basePropertyDescriptor.SetValue(component, value);
        }
    }
}
