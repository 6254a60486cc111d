using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.WinForms.Controls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The shell's tray icon (268 SystemTrayNotifyIcon), set up as the main form does: an animation
    // cycles the loaded frames on the timer and, once stopped, the resting icon comes back.
    public class SystemTrayNotifyIconTests
    {
        private static Icon Frame(Color color)
        {
            using (var bitmap = new Bitmap(16, 16))
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap)) g.Clear(color);
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(5)) System.Windows.Forms.Application.DoEvents();
        }

        [Fact]
        public void AnimationCyclesTheFramesAndStoppingBringsBackTheRestingIcon()
        {
            var resting = Frame(Color.White);
            var frames = new[] { Frame(Color.Red), Frame(Color.Green) };
            using (var form = new Form())
            using (var strip = new ContextMenuStrip())
            {
                var tray = new SystemTrayNotifyIcon(form, false, "Client shell", resting, strip);
                var raised = new List<SystemTrayNotificationEventType>();
                tray.OnStatusChanged += (sender, e) => raised.Add(e.EventType);
                tray.LoadIcons(frames);

                tray.Animate(-1);
                PumpUntil(() => tray.iconImage == frames[1]);
                Assert.Same(frames[1], tray.iconImage);

                tray.KeepAnimationAlive = false;
                PumpUntil(() => tray.iconImage == resting);
                Assert.Same(resting, tray.iconImage);
                Assert.Equal(new[] { SystemTrayNotificationEventType.StartingAnimation, SystemTrayNotificationEventType.IconChanged, SystemTrayNotificationEventType.IconChanged, SystemTrayNotificationEventType.StopingAnimation }, raised.GetRange(0, 4).ToArray());
                tray.Dispose();
            }
        }

        [Fact]
        public void AnAnimationAskedForOnceStopsByItselfAfterOneCycle()
        {
            var resting = Frame(Color.White);
            var frames = new[] { Frame(Color.Red), Frame(Color.Green) };
            using (var form = new Form())
            using (var strip = new ContextMenuStrip())
            {
                var tray = new SystemTrayNotifyIcon(form, false, "Client shell", resting, strip);
                tray.LoadIcons(frames);

                tray.Animate(1);
                PumpUntil(() => tray.iconImage == frames[1]);
                PumpUntil(() => tray.iconImage == resting);
                Assert.Same(resting, tray.iconImage);
                Assert.False(tray.KeepAnimationAlive);
                tray.Dispose();
            }
        }
    }
}
