/*
 * Stands in for an IACDRecord in tests. The record's data are plain settable properties that a
 * test fills in directly, and each instance keeps one identity from construction onward.
 * Processing, reset, time adjustment and the call-control event throw NotImplementedException when
 * reached, so a test that uses this class should only read and write the properties.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    internal class TestingAcdRecord : IACDRecord
    {
        #region Testing members

        /// <summary>
        /// Assigned once per instance, so InstanceID returns the same value on every read and
        /// differs between two records.
        /// </summary>
        private readonly Guid guid = Guid.NewGuid();
        public MediaServer Media { get; set; }

        public RecordTypes RecordType { get; set; }

        public bool ProcessRecord()
        {
            throw new NotImplementedException();
        }

        public void ResetRecord()
        {
            throw new NotImplementedException();
        }

        public Guid InstanceID
        {
            get { return guid; }
        }

        public IACDParser Parser { get; set; }

        public AccCode AccountCode { get; set; }

        public DateTime ACDTime { get; set; }

        public Agent Agent { get; set; }

        public Extn Extn { get; set; }

        public Queue Queue { get; set; }

        public MKBCode MKBCode { get; set; }

        public DNDCode DNDCode { get; set; }

        public string UserNotes { get; set; }

        public ACDRecordReturnCodes LastError { get; set; }

        public void AdjustTime(TimeSpan ts)
        {
            throw new NotImplementedException();
        }

        public BaseCallControlEvent MiTaiCallControlEvent
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
