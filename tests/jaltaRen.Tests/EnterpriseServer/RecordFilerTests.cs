using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// The day files of a node's streams, written to memory instead of the data directory.
    /// </summary>
    public class RecordFilerTests
    {
        class MemoryTrafficFiler : TrafficFiler
        {
            public readonly List<MemoryStream> Files = new List<MemoryStream>();

            public MemoryTrafficFiler() : base(null) { }

            public override int NodeId { get { return 1; } }
            protected override Stream CreateStream(string fullFilename) { var file = new MemoryStream(); Files.Add(file); return file; }
            protected override void CreateDirectoryIfNeeded(string nodeDirName) { }
            protected override void UpdateAlarms(AlarmTypes alarmType, bool isActive) { }
        }

        class NoParserSmdrFiler : SmdrRecordFiler
        {
            public NoParserSmdrFiler() : base(null, null) { }

            public override int NodeId { get { return 1; } }
            protected override Stream CreateStream(string fullFilename) { return new MemoryStream(); }
            protected override void CreateDirectoryIfNeeded(string nodeDirName) { }
            protected override void UpdateAlarms(AlarmTypes alarmType, bool isActive) { }
            protected override bool IsSet(AlarmTypes alarmType) { return false; }
            protected override void InitParser() { }
            protected override DateTime GetAcdTime() { return DateTime.Now; }
        }

        [Fact]
        public void TrafficRecordIsWrittenWhenTheWriterIsReopened()
        {
            var filer = new MemoryTrafficFiler();
            filer.Close();

            bool filed = filer.FileRecord("traffic line\r\n");

            Assert.True(filed);
            Assert.Equal("traffic line\r\n", Encoding.UTF8.GetString(filer.Files[filer.Files.Count - 1].ToArray()).TrimStart('\uFEFF'));
        }

        [Fact]
        public void SmdrRecordBeforeTheParserIsReadyIsNotFiled()
        {
            var filer = new NoParserSmdrFiler();

            bool filed = filer.FileRecord("04/05 10:15:00 0000:00:12 1001 001 P");

            Assert.False(filed);
            Assert.False(filer.IsParseable);
            Assert.Equal(1, filer.StreamStats.RecordCount);
        }
    }
}
