/*
 * Gives this partial data contract a constructor that sets API_MINDATE and VXML_MINDATE to new
 * DateTime(), which equals DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.DataBindingUtilities;

namespace jaltaRen.Ivr.Common
{
    [DataContract(IsReference = true)]
    public partial class MinimumCalendarDate
    {
        public MinimumCalendarDate()
        {
            this.API_MINDATE = new DateTime();
            this.VXML_MINDATE = new DateTime();
        }
    }
}
