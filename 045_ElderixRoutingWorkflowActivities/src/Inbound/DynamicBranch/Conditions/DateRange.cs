/*
 * Holds a start and end date with value equality, and prints as the start date alone. When the end
 * date falls in DateTime.MaxValue's year, the month and day are shown without a year, for example
 * "March 05". Otherwise the current culture's long date pattern is used.
 */
using System;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
   [Serializable]
   public class DateRange
   {
      public DateTime StartDate { get; set; }
      public DateTime EndDate { get; set; }

      public DateRange()
      {
         StartDate = default( DateTime );
         EndDate = default( DateTime );
      }

      public override bool Equals( Object obj )
      {
         if( obj is DateRange )
         {
            DateRange rightHand = (DateRange)obj;
            if( this.StartDate.Equals( rightHand.StartDate ) && this.EndDate.Equals( rightHand.EndDate ) )
            {
               return true;
            }
            return false;
         }
         return false;
      }

      public override int GetHashCode()
      {
         // Equal ranges have equal parts, so this sum stays consistent with Equals.
         return this.StartDate.GetHashCode() + this.EndDate.GetHashCode();
      }

      public override string ToString()
      {
         // Check for equivalence to Date.Max.ToString();
         if( this.EndDate.Year == DateTime.MaxValue.Year )
         {
            return this.StartDate.ToString( "MMMM dd" );
         }
         else
         {
            return this.StartDate.ToString( "D" );
         }
      }
   }
}
