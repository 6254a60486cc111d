using System;
using System.Diagnostics;

namespace jaltaRen.Framework.Common.Diagnostics
{
    /// <summary>
    /// Attribute used to mark a counter as a "Three Way" counter. Fields with this attribute cause counters to be installed and configured appropriately
    /// by the <see cref="CounterHelperInstaller"/>. The attribute contains the name, description, type (in terms of <see cref="PerformanceCounterType"/>),
    /// and whether the base number is automatically increased or must be explicitly done so by the developer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class PerformanceCounterAttribute : Attribute
    {
        /// <summary>
        /// Constructs a new <see cref="PerformanceCounterAttribute"/> having the given properties and whose 
        /// base number is automatically increased.
        /// </summary>
        /// <param name="counterType">The purpose of the counter.</param>
        /// <param name="info">The counter description.</param>
        /// <param name="name">The counter name.</param>
        public PerformanceCounterAttribute(string name, string info, PerformanceCounterType counterType)
            : this(name, info, counterType, true)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="PerformanceCounterAttribute"/> having the given properties and whose 
        /// base number is maintained by the developer.
        /// </summary>
        /// <param name="counterType">The purpose of the counter.</param>
        /// <param name="info">The counter description.</param>
        /// <param name="name">The counter name.</param>
        /// <param name="baseAutoIncreased">If <code>true</code> the base number is incremented by the framework automatically. Otherwise the developer is required to maintain the counter on his/her own.</param>
        public PerformanceCounterAttribute(string name, string info, PerformanceCounterType counterType, bool baseAutoIncreased)
        {
            // Values are set only here and exposed through getters alone, so an attribute never
            // changes after construction. AttributeUsage limits each field to one counter
            // description and keeps it from being inherited.
            this._name = name;
            this._info = info;
            this._counterType = counterType;
            // The three-argument constructor passes true here, so a developer-maintained base must
            // be requested explicitly with false.
            this._baseAutoIncreased = baseAutoIncreased;
        }

        /// <summary>
        /// Allows implicit cast to <see cref="PerformanceCounterType"/> for ease of programming.
        /// </summary>
        public static implicit operator PerformanceCounterType(PerformanceCounterAttribute performanceCounter)
        {
            // This lets the attribute be passed wherever a PerformanceCounterType is expected. A
            // null attribute throws NullReferenceException here instead of converting.
            return performanceCounter.CounterType;
        }

		public override string ToString()
		{
			// Returns only the counter name, so two counters with the same name print identically.
			// Null comes back if the name was null.
			return Name;
		}
		#region Properties
		/// <summary>
		/// The counter name.
		/// </summary>
		public string Name
        {
            get
            {
                return _name;
            }
        }
        /// <summary>
        /// The counter description.
        /// </summary>
        public string Info
        {
            get
            {
                return _info;
            }
        }
        /// <summary>
        /// The counter type determining the purpose of it.
        /// </summary>
        public PerformanceCounterType CounterType
        {
            get
            {
                return _counterType;
            }
        }
        /// <summary>
        /// If <code>true</code> the base number is incremented by the framework automatically. Otherwise the developer is required to maintain the counter on his/her own.
        /// </summary>
        public bool IsBaseAutoIncreased
        {
            get
            {
                return _baseAutoIncreased;
            }
        }
#endregion
        
        
        private string _name;
        private string _info;
        private PerformanceCounterType _counterType;
        private bool _baseAutoIncreased;
    }
}
