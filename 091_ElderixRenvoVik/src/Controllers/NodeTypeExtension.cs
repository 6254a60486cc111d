/*
 * Maps a lookup NodeTypes value to the MediaServerType used by the config models. Six node types
 * each map to one media kind, and any other value falls through to Unknown.
 */
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using Elderix.RenvoVik.Models;
using jaltaRen.Lookup;

namespace Elderix.RenvoVik.Controllers
{
    public static class NodeTypeExtension
    {

        public static MediaServerType ToMediaServerType(this NodeTypes nodeTypes)
        {
            switch (nodeTypes)
            {
                case NodeTypes.SQMedia:
                    return MediaServerType.Email;

                case NodeTypes.AgilityServer:
                    return MediaServerType.OpenMedia;

                case NodeTypes.TextProcessor:
                    return MediaServerType.Sms;

                case NodeTypes.ChatProcessor:
                    return MediaServerType.Chat;

                case NodeTypes.Tcl:
                    return MediaServerType.Mcd;

                case NodeTypes.CallControl:
                    return MediaServerType.Sip;
                // Any unlisted value, including an integer cast to NodeTypes, returns Unknown
                // instead of throwing.
                default: 
                    return MediaServerType.Unknown;
            }
        }
    }
}
