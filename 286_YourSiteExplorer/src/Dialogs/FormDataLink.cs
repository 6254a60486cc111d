/*
 * Shows live statistics for one node's data streams and lets the user ask for a stream's link to
 * be reset. The constructor fills the stream control, appends the node name to the title,
 * registers a stateless monitor for the node and subscribes to the real-time client's connect,
 * disconnect and stream-stats events. Those events may arrive off the UI thread, so every handler
 * routes through the private Invoke. Closing the form removes the monitor and unsubscribes.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Monitoring;
using jaltaRen.RTClient;
using jaltaRen.Realtime;
using jaltaRen.RTStream;
using YourSiteExplorer.Controls.NetworkMonitor;
using StreamType = jaltaRen.RTStream.StreamType;

namespace YourSiteExplorer.Dialogs {
public class FormDataLink : Form {
#region Fields
/// <summary>
/// Used both to register and remove the monitor and to look up the node row whose NodeID is sent on
/// reset.
/// </summary>
private readonly Guid mNodeId;
private IRealTimeClient mRealTimeClient;
private IContainer components;
private DataStreamControl dataStreamControl;
#endregion

#region Constructor
/// <summary>
/// Builds only the controls: this path registers no monitor and hooks no client events.
/// </summary>
public FormDataLink() {
InitializeComponent();
}

public FormDataLink(Guid nodeId, string nodeName, string smdrDescription, string acdDescription, string conversationDescription) {
InitializeComponent();
dataStreamControl.SetStreamControlVisibility(false);
dataStreamControl.InitializeStreamControls(smdrDescription, acdDescription, conversationDescription);
mNodeId = nodeId;
this.Text = this.Text + " " + nodeName;

// Must come after mNodeId is set, because it registers the monitor with that id.
InitializeRealTime();
}
#endregion
#region Methods

/// <summary>
/// Reached already on the UI thread through OnRealTimeConnected, so the inner Invoke runs its
/// action inline.
/// </summary>
private void RealTimeConnected() {
mIsConnected = true;
Invoke(() => dataStreamControl.EnableStreamControls(true));
}
private void RealTimeDisconnected() {
Invoke(() => dataStreamControl.EnableStreamControls(false));
mIsConnected = false;
}
/// <summary>
/// RealTimeClient caches its instance, so UnHookEvents detaches from the same client these handlers
/// were attached to.
/// </summary>
private void HookEvents() {
this.dataStreamControl.OnResetLinkClicked += new DataStreamControl.OnResetLinkDelegate(OnResetLinkClicked);

var client = RealTimeClient;
client.Connected += OnRealTimeConnected;
client.Disconnected += OnRealTimeDisconnected;
client.StreamStatsChanged += OnStreamStatsChanged;
}
private void UnHookEvents() {
var client = RealTimeClient;
client.StreamStatsChanged -= OnStreamStatsChanged;
client.Connected -= OnRealTimeConnected;
client.Disconnected -= OnRealTimeDisconnected;
// A new delegate instance still removes the handler, because delegate equality compares target and
// method.
this.dataStreamControl.OnResetLinkClicked -= new DataStreamControl.OnResetLinkDelegate(OnResetLinkClicked);
}
private void OnRealTimeConnected(object sender, EventArgs args) {
Invoke(RealTimeConnected);
}
private void OnRealTimeDisconnected(object sender, EventArgs args) {
Invoke(RealTimeDisconnected);
}
/// <summary>
/// Stream types other than the three listed update no set, but the control is still invalidated.
/// </summary>
private void OnStreamStatsChanged(object sender, StreamStatsChangedEventArgs args) {
Invoke(() => {
if (args.StreamType == StreamType.ACD) {
UpdateStreamSet(args, this.dataStreamControl.AcdStreamSet);
}
else if (args.StreamType == StreamType.SMDR) {
UpdateStreamSet(args, this.dataStreamControl.SmdrStreamSet);
}
else if (args.StreamType == StreamType.ConversationEvent) {
UpdateStreamSet(args, this.dataStreamControl.ConversationStreamSet);
}
this.dataStreamControl.Invalidate();
});
}
/// <summary>
/// LastReceived and RecordsToday are overwritten, while Records grows with the newest batch on top.
/// For example, existing "b⏎" plus incoming {"c","d"} becomes "c⏎d⏎b⏎".
/// </summary>
private static void UpdateStreamSet(StreamStatsChangedEventArgs args, DataStreamControl.StreamSet streamSet) {
streamSet.LastReceived = args.DateOfLastRecordReceived;
StringBuilder records = new StringBuilder();
foreach(string record in args.Records) {
records.Append(record);
records.Append(Environment.NewLine);
}
streamSet.Records = records + streamSet.Records;
streamSet.RecordsToday = args.RecordsToday;
}
private void OnResetLinkClicked(object sender, ResetLinkEventArgs args) {
if (args != null) {
var nodeRow = ConfigProviderHost.Configuration.GetApplicationData().tblEnterpriseConfig_Node.FindByPkey(mNodeId);
// A node missing from the table sends -1 as the id.
var nodeId = nodeRow != null ? nodeRow.NodeID : -1;
var streamType = ConvertStreamType(args);
RealTimeFactory.GetDataLinkClient().ResetDataLink(nodeId, streamType);
}
}
/// <summary>
/// Maps the control's stream enum to the real-time one; any unmapped value throws
/// ArgumentOutOfRangeException.
/// </summary>
private static StreamType ConvertStreamType(ResetLinkEventArgs args) {
switch (args.StreamType) {
case YourSiteExplorer.Controls.NetworkMonitor.StreamType.Smdr:
return StreamType.SMDR;
case YourSiteExplorer.Controls.NetworkMonitor.StreamType.Acd:
return StreamType.ACD;
case YourSiteExplorer.Controls.NetworkMonitor.StreamType.Conversation:
return StreamType.ConversationEvent;
default:
throw new ArgumentOutOfRangeException("args", args.StreamType, null);
}
}
/// <summary>
/// Undoes InitializeRealTime so the client stops calling into a closed form.
/// </summary>
private void FormDataLinkFormClosing(object sender, FormClosingEventArgs args) {
ConfigProviderHost.MonitorManager.RemoveStatelessMonitor(eDATA_TYPE.eDATATYPE_DATALINK_STATUS, mNodeId);
UnHookEvents();
}
/// <summary>
/// Lambda arguments bind to this overload rather than Control.Invoke. Off the UI thread,
/// BeginInvoke queues the action and returns without waiting.
/// </summary>
private void Invoke(Action action) {
if (this.InvokeRequired) {
this.BeginInvoke(new MethodInvoker(action));
}
else {
action();
}
}
private void InitializeRealTime() {
var client = RealTimeClient;
mIsConnected = client.IsConnected;
// If not connected at open, runs the disconnected path to disable the stream controls.
if (!mIsConnected) {
OnRealTimeDisconnected(null, EventArgs.Empty);
}

ConfigProviderHost.MonitorManager.AddStatelessMonitor(eDATA_TYPE.eDATATYPE_DATALINK_STATUS, mNodeId);
HookEvents();
}

protected override void Dispose(bool disposing) {
if (disposing && (components != null)) {
components.Dispose();
}
base.Dispose(disposing);
}

#region Windows Form Designer generated code

private void InitializeComponent() {
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataLink));
this.dataStreamControl = new YourSiteExplorer.Controls.NetworkMonitor.DataStreamControl();
this.SuspendLayout();
// 
// dataStreamControl
// 
resources.ApplyResources(this.dataStreamControl, "dataStreamControl");
this.dataStreamControl.Name = "dataStreamControl";
// 
// FormDataLink
// 
resources.ApplyResources(this, "$this");
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.dataStreamControl);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = "FormDataLink";
this.ShowIcon = false;
this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDataLinkFormClosing);
this.ResumeLayout(false);
}

#endregion
#endregion

#region Properties
/// <summary>
/// Fetched from RealTimeFactory on first access and cached for the form's lifetime.
/// </summary>
public IRealTimeClient RealTimeClient {
get {
return mRealTimeClient ?? (mRealTimeClient = RealTimeFactory.GetRealtimeClient());
}
}
/// <summary>
/// Starts true and is set from client.IsConnected in InitializeRealTime.
/// </summary>
private bool mIsConnected = true;
#endregion
}
}
