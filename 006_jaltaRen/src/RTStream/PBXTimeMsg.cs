using System;

namespace jaltaRen.RTStream
{
   /// <summary>
   /// Server message that reports the ACD and SMDR times of a media
   /// </summary>
   public class PBXTimeMsg : SrvrMsg
   {
      /// <summary>
      /// Identifies the media whose ACD and SMDR clocks are reported.
      /// </summary>
      protected Int16 m_Media = 0;
      protected System.DateTime m_ACDTime;
      protected System.DateTime m_SMDRTime;

      public Int16 Media
      {
         get { return m_Media; }
         set { m_Media = value; }
      } // end Media()

      public DateTime ACDTime
      {
         get { return m_ACDTime; }
         set { m_ACDTime = value; }
      } // end ACDTime()

      public DateTime SMDRTime
      {
         get { return m_SMDRTime; }
         set { m_SMDRTime = value; }
      } // end SMDRTime()

      /// <summary>
      /// Constructor that takes a sequence number 
      /// </summary>
      public PBXTimeMsg(Int16 seqNumber, Int16 media, DateTime acdTime, DateTime smdrTime)
         : base(seqNumber)
      {
         // Fixed message type code for telephone-system time messages.
         m_type = 15;
         m_Media = media;
         m_ACDTime = acdTime;
         m_SMDRTime = smdrTime;
      }

      /// <summary>
      /// Constructor that does not take a sequence number
      /// </summary>
      public PBXTimeMsg(Int16 media, DateTime acdTime, DateTime smdrTime)
         : this(-1, media, acdTime, smdrTime)
      {
      }
   } // end class PBXTimeMsg()
}
