/*
 * Declares Login, a ModifyAudit data contract that adds no members of its own.
 */
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.DataBindingUtilities;

namespace jaltaRen.Ivr.Common.Configuration
{
    [DataContract]
    public class Login : ModifyAudit
    {
    }
}
