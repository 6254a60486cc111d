/*
 * Notification content: a labelled header, five fixed message lines, a media type, ordered key and
 * matched-pair details, and a list of actions.
 */
using jaltaRen.Framework.Common.Collections;
using System.Collections.Generic;

namespace Ignite.Extensibility.UI
{
    public interface INotificationDetails : IContentLabelModel
    {
        string MessageLine1 { get; }
        string MessageLine2 { get; }
        string MessageLine3 { get; }
        string MessageLine4 { get; }
        string MessageLine5 { get; }     
        UniversalResources.SystemMediaType MediaType { get; }
        List<KeyValuePair<string, MatchedPair<string>>> Details { get; }
        List<INotificationAction> Actions { get; }
    }
}
