/*
 * Media-server exception about a hunt group type change that names a dialable; the dialable is set
 * through its property and kept across serialization.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class HuntGroupTypeChangeException : MediaServerException
    {
        public HuntGroupTypeChangeException()
        {}

        public HuntGroupTypeChangeException(string aMessage) : base(aMessage)
        {}

        public HuntGroupTypeChangeException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
        {}

        public HuntGroupTypeChangeException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            Dialable = (string) aInfo.GetValue(cDialableIdentifier, typeof(string));
        }

        /// <summary>
        /// No constructor sets this, so code that throws must assign it afterwards. It is written
        /// and read under the same Dialable key.
        /// </summary>
        public string Dialable {get; set; }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cDialableIdentifier, Dialable, typeof(string));
        }

        private const string cDialableIdentifier = "Dialable";
    }
}
