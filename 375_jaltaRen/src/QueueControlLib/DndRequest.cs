/*
 * Carries one do-not-disturb request as public fields: whether to set or clear it, the target
 * device, the sender and a reason.
 */
using System;

namespace jaltaRen.QueueControlLib
{
   public class DndRequest
   {
      public bool setDnd;
      public ICallControlDevice device;
      public Object sender;
      public string reason ;

      public DndRequest( bool setDnd, ICallControlDevice device, object sender, string reason )
      {
         this.setDnd = setDnd;
         this.device = device;
         this.sender = sender;
         this.reason = reason;
      }
   }
}
