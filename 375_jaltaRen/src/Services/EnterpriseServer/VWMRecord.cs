/*
 * Internal value type holding a record string with its DateTime stamp.
 */
namespace jaltaRen.Services.EnterpriseServer {
    using System;
    internal struct VWMRecord {
        internal DateTime TimeStamp;
        internal string Record;
    }
};
