/*
 * Lists what a rule can test: DNIS, ANI, redirect, schedule, queue, emergency or hunt group,
 * numbered from 0 in that order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
   [TypeConverter(typeof(LocalizedEnumConverter))]
     public enum RuleTypes
    {
        Dnis,
        Ani,
        Redirect,
        Schedule,
        Queue, 
        Emergency,
        HuntGroup,
    }
}
