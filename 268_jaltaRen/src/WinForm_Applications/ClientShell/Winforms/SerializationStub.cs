/*
 * A serializable base whose protected deserialization constructor ignores its SerializationInfo,
 * so no state is restored; both attributes demand the serialization-formatter permission.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms
{
    [Serializable]
    public class SerializationStub
    {
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected SerializationStub(SerializationInfo si, StreamingContext context)
        {
        }
    }
}
