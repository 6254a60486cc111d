using System;
using System.Diagnostics;

namespace jaltaRen.Framework.Common.Diagnostics
{
	/// <summary>
	/// Attribute to mark an enum as defining performance counters for a particular category. The attribute contains the name, info/description, and <see cref="PerformanceCounterCategoryType"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public sealed class PerformanceCounterCategoryAttribute : Attribute
    {
		/// <summary>
		/// Creates a new attributes with the provided values
		/// </summary>
		/// <param name="name">The category name</param>
		/// <param name="instanceType">The instance type of the category</param>
		/// <param name="info">A description of the category</param>
        public PerformanceCounterCategoryAttribute(string name, PerformanceCounterCategoryType instanceType, string info)
        {
            // The constructor takes the instance type between name and info, unlike the field
            // order. Positional arguments must follow the parameter list: name, instance type,
            // then description.
            this._name = name;
            this._info = info;
            // InstanceType tells whether the category is single- or multi-instance, which
            // determines whether an instance name is needed when counters are created.
            this._instanceType = instanceType;
        }

		/// <summary>
		/// The name of the category
		/// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Description of the category
        /// </summary>
        public string Info
        {
            get
            {
                return _info;
            }
        }

        /// <summary>
        /// Type of the category
        /// </summary>
        public PerformanceCounterCategoryType InstanceType
        {
            get
            {
                return _instanceType;
            }
        }
        
        
        private string _name;
        private string _info;
        private PerformanceCounterCategoryType _instanceType;
    }
}
