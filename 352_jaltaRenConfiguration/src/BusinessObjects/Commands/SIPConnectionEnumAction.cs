/*
 * Direction of a SIP connection: Inbound is 0 and Outbound is 1.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    public enum SIPConnectionEnumAction { Inbound, Outbound }
}
