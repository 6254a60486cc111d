using System;
using System.Management;
using System.Data.Common;

namespace AdInsightsPaging
{
	internal partial class RecordAppender
	{
		
		private static void Append(RecordBuffer buffer, int start, int length, Session session)
        {
            Record record = new Record();
            // Count grows before the check, so the hundredth call flushes first and then stores its
            // record at index 1; stored records occupy indexes 1 through 99.
            buffer.Count++;
            bool hasRoom = buffer.Count < 100;
            
            if (!hasRoom)
            {
                RecordAppender.Flush(buffer, session);
                buffer.Count = 1;
            }
            buffer.Records[buffer.Count] = record;
            record.Start = start;
            record.Length = length;
            record.Session = session;
        }
	}
}
