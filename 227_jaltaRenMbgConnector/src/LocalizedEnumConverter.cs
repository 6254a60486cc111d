namespace jaltaRen.MbgConnector {
    using System;
    using jaltaRen.Common;

    /// <summary>
    /// Enum converter that looks up display text in this assembly's resources.
    /// </summary>
    public class LocalizedEnumConverter : ResourceEnumConverter {
        public LocalizedEnumConverter(Type type) : base(type, jaltaRen.MbgConnector.Properties.Resources.ResourceManager) {
        }
    }
}
