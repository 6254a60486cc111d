using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using jaltaRen.Interop.OfficeCommunicator;
using Microsoft.Lync.Model;
using Xunit;
using Group = Microsoft.Lync.Model.Group.Group;

namespace jaltaRen.Tests.Communicator
{
    using Contact = Microsoft.Lync.Model.Contact;

    /// <summary>
    /// The client shell's Communicator object, LyncClientCcc (what CommunicatorClientProvider.GetInstance
    /// creates), over the Lync stand-in. The test plays the Lync client on this host: a process named
    /// Lync (what LyncHelper looks for) and a client signed in as agent@example.local with two groups.
    /// </summary>
    public class LyncContactListTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "lync-" + Guid.NewGuid().ToString("N"));
        private readonly Process mLyncProcess;
        private readonly LyncClient mClient = new LyncClient("sip:agent@example.local");
        private readonly Group mTeam = new Group("Team"), mSupport = new Group("Support");
        private readonly Contact mAnn, mBob, mCy;

        public LyncContactListTests()
        {
            Directory.CreateDirectory(mFolder);
            string lExe = Path.Combine(mFolder, "Lync");
            File.Copy("/bin/sleep", lExe);
            mLyncProcess = Process.Start(new ProcessStartInfo(lExe, "600") { UseShellExecute = false });
            // the started process carries its name only once it has run the copied program: wait for that
            var lClock = Stopwatch.StartNew();
            while (Process.GetProcessesByName("Lync").Length == 0 && lClock.Elapsed < TimeSpan.FromSeconds(10))
                System.Threading.Thread.Sleep(20);

            Signed(mClient.Self.Contact, "Agent", 3500);
            mAnn = Signed(mClient.ContactManager.GetContactByUri("sip:ann@example.local"), "Ann", 3500);
            mBob = Signed(mClient.ContactManager.GetContactByUri("sip:bob@example.local"), "Bob", 6500);
            mCy = Signed(mClient.ContactManager.GetContactByUri("sip:cy@example.local"), "Cy", 18500);
            mClient.ContactManager.Groups.Add(mTeam);
            mClient.ContactManager.Groups.Add(mSupport);
            mTeam.Add(mAnn);
            mTeam.Add(mBob);
            mSupport.Add(mBob);
            mSupport.Add(mCy);
            LyncClient.Running = mClient;
        }

        public void Dispose()
        {
            LyncClient.Running = null;
            mLyncProcess.Kill();
            mLyncProcess.WaitForExit();
            Directory.Delete(mFolder, true);
        }

        // The client hands availability back as its number.
        private static Contact Signed(Contact contact, string displayName, int availability)
        {
            contact.SetContactInformation(ContactInformationType.DisplayName, displayName);
            contact.SetContactInformation(ContactInformationType.Availability, availability);
            return contact;
        }

        [Fact]
        public void TheContactListHoldsTheSignedInUserFirstThenEachContactOnce()
        {
            var lCommunicator = new LyncClientCcc();
            try
            {
                Assert.True(lCommunicator.IsConnected);
                Assert.Equal("agent@example.local", lCommunicator.MySignInName);
                Assert.Equal(CommunicatorStatus.Idle, lCommunicator.MyStatus);
                Assert.Equal(new[] { "agent@example.local", "ann@example.local", "bob@example.local", "cy@example.local" },
                    lCommunicator.ContactInfoList.Select(c => c.SignInName).ToArray());

                IContactInfo lBob = lCommunicator.ContactInfoList["bob@example.local"];
                Assert.Equal("Bob", lBob.DisplayName);
                Assert.Equal(CommunicatorStatus.Busy, lBob.GetCommunicatorStatus());
                Assert.Equal(CommunicatorAvailability.Busy, lBob.Availability);
                Assert.Equal(CommunicatorAvailability.Online, lCommunicator.ContactInfoList[1].Availability);
                Assert.Equal(CommunicatorStatus.Offline, lCommunicator.ContactInfoList[3].GetCommunicatorStatus());
            }
            finally
            {
                lCommunicator.Dispose();
            }
        }

        [Fact]
        public void GroupChangesAddAtTheEndAndRemoveOnlyAContactLeftInNoGroup()
        {
            var lCommunicator = new LyncClientCcc();
            var lAdded = new BlockingCollection<ContactInfoEventArgs>();
            var lRemoved = new BlockingCollection<ContactInfoEventArgs>();
            lCommunicator.ContactAdded += (s, e) => lAdded.Add(e);
            lCommunicator.ContactRemoved += (s, e) => lRemoved.Add(e);
            try
            {
                mTeam.Add(Signed(mClient.ContactManager.GetContactByUri("sip:dee@example.local"), "Dee", 3500));
                Assert.True(lAdded.TryTake(out var lAdd, 5000));
                Assert.Equal(4, lAdd.Index);
                Assert.Equal("Dee", lCommunicator.ContactInfoList[lAdd.Index].DisplayName);

                // Bob leaves Support but is still in Team: his entry stays.
                mSupport.Remove(mBob);
                Assert.True(lCommunicator.ContactInfoList.Contains("bob@example.local"));

                // Ann leaves her only group: her entry goes and the ones after it move up.
                mTeam.Remove(mAnn);
                Assert.True(lRemoved.TryTake(out var lRemove, 5000));
                Assert.Equal(1, lRemove.Index);
                Assert.Equal("ann@example.local", lRemove.Key);
                Assert.False(lCommunicator.ContactInfoList.Contains("ann@example.local"));
                Assert.Equal("bob@example.local", lCommunicator.ContactInfoList[1].SignInName);
                Assert.Equal(0, lRemoved.Count);
            }
            finally
            {
                lCommunicator.Dispose();
            }
        }

        [Fact]
        public void MyStatusPublishesItsAvailabilityOnceUntilItChanges()
        {
            var lCommunicator = new LyncClientCcc();
            int lPublished = 0;
            mClient.Self.Contact.ContactInformationChanged += (s, e) => lPublished++;
            try
            {
                lCommunicator.MyStatus = CommunicatorStatus.Busy;
                Assert.Equal(1, lPublished);
                Assert.Equal(CommunicatorStatus.Busy, lCommunicator.ContactInfoList[0].GetCommunicatorStatus());

                lCommunicator.MyStatus = CommunicatorStatus.Busy;
                Assert.Equal(1, lPublished);

                // Idle and Online both publish as Free: the second sends nothing.
                lCommunicator.MyStatus = CommunicatorStatus.Idle;
                lCommunicator.MyStatus = CommunicatorStatus.Online;
                Assert.Equal(2, lPublished);
                Assert.Equal(CommunicatorAvailability.Online, lCommunicator.ContactInfoList[0].Availability);
            }
            finally
            {
                lCommunicator.Dispose();
            }
        }

        [Fact]
        public void MyStatusSetBeforeTheClientIsReachedIsKept()
        {
            // Lync runs but its client cannot be reached yet, so no sign-in name is known.
            LyncClient.Running = null;
            var lCommunicator = new LyncClientCcc();
            try
            {
                lCommunicator.MyStatus = CommunicatorStatus.Busy;
                Assert.Equal(CommunicatorStatus.Busy, lCommunicator.MyStatus);
            }
            finally
            {
                lCommunicator.Dispose();
            }
        }
    }
}
