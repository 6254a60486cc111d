using System;

namespace Elderix.Routing.Workflow.Activities
{
    /// <summary>
    /// The toolbox group that a routing activity is listed under (CollectDigits.xaml.cs).
    /// </summary>
    public enum RoutingActivityGroups
    {
        Actions = 0,
    }

    /// <summary>
    /// The kind of server that runs a routing activity (CollectDigits.xaml.cs).
    /// </summary>
    public enum ServerTypes
    {
        IVRServer = 0,
    }

    /// <summary>
    /// Names a routing activity for the designer: its display name, toolbox group, the server kind
    /// that runs it and the version it came with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RoutingActivityAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public RoutingActivityGroups Group { get; set; }
        public ServerTypes ServerType { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// The help topic that a routing activity's status message points at.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class StatusMessageHelpAttribute : Attribute
    {
        public StatusMessageHelpAttribute(string topicId)
        {
            TopicId = topicId;
        }

        public string TopicId { get; private set; }
    }
}
