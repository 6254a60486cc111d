using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.CallControl.Events;
using jaltaRen.WinForms.SoftPhone;
using jaltaRen.WinForms.SoftPhone.Dialogs;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The soft phone's pre-announce rules (268 PreAnnounceRule): a rule's conditions are set in their
    // editor dialogs, and the rule picks the wave to play for a new call that meets all of them.
    public class PreAnnounceRuleTests
    {
        // Answers the editor that ShowEditor opens: the timer ticks inside the dialog's modal loop.
        private static bool Edit<TForm>(IPreAnnounceCondition condition, Action<TForm> fill, bool ok) where TForm : Form
        {
            var seen = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = System.Windows.Forms.Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                // Answered on the tick after the dialog is first seen shown: Mono can run a tick while
                // ShowDialog is still setting up, and a result given then is lost.
                if (!seen) { seen = true; return; }
                timer.Stop();
                fill(dialog);
                if (ok) ((Button)dialog.AcceptButton).PerformClick();
                else ((Button)dialog.CancelButton).PerformClick();
            };
            timer.Start();
            try { return condition.ShowEditor(); }
            finally { timer.Dispose(); }
        }

        private static CallReceivedEvent Call(CallReceivedCause cause)
        {
            return new CallReceivedEvent { EventCause = cause };
        }

        [Fact]
        public void ARuleEditedInItsDialogsPicksOnlyNewCallsInsideItsDaysAndHours()
        {
            var weekdays = new WeekDayCondition();
            Assert.True(Edit<frmSelectWeekday>(weekdays, f => { for (int d = 1; d <= 5; d++) f[d] = true; }, true));
            var hours = new TimeOfDayCondition();
            Assert.True(Edit<frmTimeOfDay>(hours, f => { f.FromTime = new TimeSpan(9, 0, 0); f.ToTime = new TimeSpan(17, 0, 0); }, true));
            Assert.True(weekdays.IsComplete && hours.IsComplete);

            var rule = new PreAnnounceRule { Name = "Office hours", WaveFile = "welcome.wav", Enabled = true };
            rule.Conditions.Add("days", weekdays);
            rule.Conditions.Add("hours", hours);

            var monday = new DateTime(2026, 12, 14);
            Assert.True(rule.Evaluate(Call(CallReceivedCause.NewCall), monday.AddHours(10)));
            Assert.True(rule.Evaluate(Call(CallReceivedCause.NewCall), monday.AddHours(17)));
            Assert.False(rule.Evaluate(Call(CallReceivedCause.NewCall), monday.AddHours(18)));
            Assert.False(rule.Evaluate(Call(CallReceivedCause.NewCall), monday.AddDays(5).AddHours(10)));
            Assert.False(rule.Evaluate(Call(CallReceivedCause.TransferredCall), monday.AddHours(10)));
        }

        [Fact]
        public void AQueueConditionPickedInItsDialogMatchesOnlyCallsRedirectedFromItsVoiceQueue()
        {
            // A voice queue (3300 ICP node) and an e-mail queue, handed in as the soft phone hands its data set in.
            Guid voiceNode = Guid.NewGuid(), mailNode = Guid.NewGuid();
            var xml = "<ApplicationData xmlns=\"http://tempuri.org/ApplicationData.xsd\">"
                + $"<tblEnterpriseConfig_Node><Pkey>{voiceNode}</Pkey><NodeID>1</NodeID><Name>ICP</Name><FKNodeType>15</FKNodeType></tblEnterpriseConfig_Node>"
                + $"<tblEnterpriseConfig_Node><Pkey>{mailNode}</Pkey><NodeID>2</NodeID><Name>Mail</Name><FKNodeType>7</FKNodeType></tblEnterpriseConfig_Node>"
                + $"<tblConfig_Queue><Pkey>{Guid.NewGuid()}</Pkey><Name>Sales</Name><Reporting>P100</Reporting><Dialable>5001</Dialable><FKNode>{voiceNode}</FKNode></tblConfig_Queue>"
                + $"<tblConfig_Queue><Pkey>{Guid.NewGuid()}</Pkey><Name>Support mail</Name><Reporting>P200</Reporting><Dialable>6001</Dialable><FKNode>{mailNode}</FKNode></tblConfig_Queue>"
                + "</ApplicationData>";
            var data = new ApplicationData(true) { EnforceConstraints = false };
            data.ReadXml(new StringReader(xml));
            IncomingQueueCondition.InitializeDataSet(data);

            var queues = new IncomingQueueCondition();
            string[] listed = null;
            Assert.True(Edit<frmDeviceSelect>(queues, f =>
            {
                var grid = (Xceed.Grid.GridControl)f.Controls.Find("gridControlDevices", true).Single();
                listed = grid.DataRows.Select(r => (string)r.Cells["Name"].Value).ToArray();
                ((CheckBox)f.Controls.Find("checkBoxSelectAll", true).Single()).Checked = true;
            }, true));
            Assert.Equal(new[] { "Sales" }, listed);
            Assert.True(queues.IsComplete);

            Func<CallReceivedCause, string, CallReceivedEvent> call = (cause, dn) =>
                new CallReceivedEvent { EventCause = cause, OriginalDestinationDevice = new BaseDevice { Dn = dn } };
            var now = new DateTime(2026, 12, 14, 10, 0, 0);
            Assert.True(queues.Evaluate(call(CallReceivedCause.RedirectedFrom, "5001"), now));
            Assert.False(queues.Evaluate(call(CallReceivedCause.RedirectedFrom, "6001"), now));
            Assert.False(queues.Evaluate(call(CallReceivedCause.NewCall, "5001"), now));
        }

        [Fact]
        public void ACancelledEditorLeavesTheConditionAsItWasAndACloneKeepsItsOwnConditions()
        {
            var hours = new TimeOfDayCondition();
            Assert.False(Edit<frmTimeOfDay>(hours, f => f.FromTime = new TimeSpan(8, 0, 0), false));
            Assert.False(hours.IsComplete);

            var rule = new PreAnnounceRule();
            rule.Conditions.Add("hours", hours);
            var copy = (PreAnnounceRule)rule.Clone();
            copy.Conditions.Clear();
            Assert.Single(rule.Conditions);
            // an incomplete time condition matches no call
            Assert.False(rule.Evaluate(Call(CallReceivedCause.NewCall), new DateTime(2026, 12, 14, 10, 0, 0)));
            Assert.True(copy.Evaluate(Call(CallReceivedCause.NewCall), new DateTime(2026, 12, 14, 10, 0, 0)));
        }

        [Fact]
        public void WavesAreWrittenToTheTempFolderOnlyEmptyOnesDroppedAndNamesOutsideItRefused()
        {
            string name = "pa_" + Guid.NewGuid().ToString("N") + ".wav";
            var rules = new PreAnnounceRuleCollection();
            rules.WaveFilesContent[name] = new KeyValuePair<int, MemoryStream>(3, new MemoryStream(new byte[] { 1, 2, 3 }));
            rules.WaveFilesContent["empty.wav"] = new KeyValuePair<int, MemoryStream>(0, new MemoryStream());
            string path = Path.Combine(Path.GetTempPath(), name);
            try
            {
                Assert.True(rules.ExtractPreAnnounceWaves());
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
                Assert.Equal(new[] { name }, rules.WaveFilesContent.Keys.ToArray());

                rules.WaveFilesContent[Path.Combine("..", name)] = new KeyValuePair<int, MemoryStream>(1, new MemoryStream(new byte[] { 9 }));
                Assert.False(rules.ExtractPreAnnounceWaves());
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar)), name)));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
