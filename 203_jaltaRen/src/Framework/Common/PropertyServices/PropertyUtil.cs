namespace jaltaRen.Framework.Common.PropertyServices
{
    /// <summary>
    /// Helpers for property setters that notify a PropertyChangedHandler only when the stored value
    /// actually changes.
    /// </summary>
    public static class PropertyUtil
    {
        /// <summary>
        /// This function must be called in the property set blocks to friendship with the obj that raises the PropertyHasChanged events
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aProperty"></param>
        /// <param name="aNewValue"></param>
        /// <param name="aPropertyName"></param>
        /// <param name="aHandler"></param>
        public static void SetPropertyValue<T>(ref T aProperty, T aNewValue, string aPropertyName, PropertyChangedHandler aHandler)
        {
            // object.Equals handles nulls, so setting null over null raises nothing; for value
            // types both sides are boxed, using the type's Equals override.
            if (!Equals(aProperty, aNewValue))
            {
                aProperty = aNewValue;
                PropertyHasChanged(aPropertyName, aHandler);
            }
        }
        /// <summary>
        /// Will raise the HandleChanges event
        /// </summary>
        /// <param name="aPropertyName"></param>
        /// <param name="aHandler"></param>
        public static void PropertyHasChanged(string aPropertyName, PropertyChangedHandler aHandler)
        {
            if (aHandler != null)
            {
                // The handler runs synchronously on the caller's thread after the field is already
                // updated.
                aHandler(aPropertyName);
            }
        }
    }
}
