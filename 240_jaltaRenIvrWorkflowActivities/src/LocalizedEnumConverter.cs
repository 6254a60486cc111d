namespace jaltaRen.Ivr.Workflow.Activities
{
    using System;

    using jaltaRen.Common;

    /// <summary>
    /// Class to convert Activity Enum Data into Localized Property Controls
    /// </summary>
    internal class LocalizedEnumConverter : ResourceEnumConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedEnumConverter"/> class.
        /// </summary>
        /// <param name="type">The type of converter</param>
        public LocalizedEnumConverter(Type type) 
            : base(type, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ResourceManager)
        {
        }
    }
}
