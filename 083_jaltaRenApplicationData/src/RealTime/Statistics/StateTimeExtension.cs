/*
 * Turns real-time timestamps into elapsed durations and service level countdowns, measured against
 * the clock of the media server that owns each item. Every duration goes through
 * OffsetByMediaServer, which asks the shared static TimeProvider for that server's current time
 * and clamps negative results to zero. The countdown methods subtract an elapsed time from the
 * item's service level target, either clamped at zero or allowed to go negative. The
 * business-hours variants count only time inside each day's schedule window, between the queue
 * offer and the server's current time.
 */
#region Using

using System;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.Application.Data.RealTime.StateProviders;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Math;
using jaltaRen.Framework.ContactCenterManagement;

#endregion Using

namespace jaltaRen.Application.Data.RealTime.Statistics
{
   [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
   public static class StateTimeExtension
   {
      #region Static Properties

      /// <summary>
      /// Shared by every method. While it is null, durations and countdowns come back as zero,
      /// except in the business-hours calculation, which dereferences it directly.
      /// </summary>
      public static IMediaServerTimeProvider TimeProvider { get; set; }

      #endregion Static Properties


      public static TimeSpan GetDurationWithAgent( this AcdConversation conversation )
      {
         return OffsetByMediaServer( conversation, conversation.TimeOfferedToAgent );
      }

      public static TimeSpan GetDurationSinceLastAgentResponse( this AcdConversation conversation )
      {
         return OffsetByMediaServer( conversation, conversation.TimeOfLastAgentResponse );
      }

      public static TimeSpan GetDurationSinceLastCustomerResponse( this AcdConversation conversation )
      {
         return OffsetByMediaServer( conversation, conversation.TimeOfLastCustomerResponse );
      }

      public static TimeSpan GetDurationInSystem( this AcdConversation conversation )
      {
         return OffsetByMediaServer( conversation, conversation.TimeOfferedToSystem );
      }

      public static TimeSpan GetDurationInState( this AgentState agentState )
      {
         // Agent state is timed against the agent's own AgentMediaServerId rather than a
         // conversation's server.
         return OffsetByMediaServer( agentState.AgentMediaServerId, agentState.EnteredStateOn );
      }

      public static TimeSpan GetDurationInState( this EmployeeState employeeState )
      {
         // Employee state is timed against TimeMediaServerId.
         return OffsetByMediaServer( employeeState.TimeMediaServerId, employeeState.EnteredStateOn );
      }

      public static TimeSpan GetDurationInSystem( this QueuedConversation conversation )
      {
         return OffsetByMediaServer( conversation, conversation.TimeOfferedToSystem );
      }

      public static TimeSpan GetDurationInQueue( this QueuedConversation conversation )
      {
         return OffsetByMediaServer( conversation, conversation.TimeOfferedToQueue );
      }

      public static TimeSpan GetDurationInState( this AcdConversation conversation )
      {
         // Time in the current state runs from the conversation's last transition.
         return OffsetByMediaServer( conversation, conversation.TimeOfLastTransition );
      }

      public static TimeSpan GetServiceLevelCountDown( this QueuedConversation conversation, bool negativeValuesAllowed = false )
      {
         if ( negativeValuesAllowed )
         {
            return CalculateServiceLevelCountDownIncludeNegative( conversation.TargetTimeForServiceLevel, OffsetByMediaServer( conversation, conversation.TimeOfferedToQueue ) );
         }
         // GetDurationInQueue also offsets TimeOfferedToQueue, so the elapsed value matches the
         // negative branch and only the clamping differs.
         return CalculateServiceLevelCountDown( conversation.TargetTimeForServiceLevel, GetDurationInQueue( conversation ) );
      }

      public static TimeSpan GetServiceLevelCountDownInBusinessHours( this QueuedConversation conversation, BusinessSchedule schedule, bool negativeValuesAllowed = false )
      {
         return GetServiceLevelCountDownInBusinessHours( conversation.TimeOfferedToQueue, conversation.TargetTimeForServiceLevel, schedule, conversation.MediaServerId, negativeValuesAllowed );
      }

      public static TimeSpan GetServiceLevelCountDown( this AcdConversation conversation, bool negativeValuesAllowed = false )
      {
         if ( negativeValuesAllowed )
         {
            return CalculateServiceLevelCountDownIncludeNegative( conversation.TargetTimeForServiceLevel, OffsetByMediaServer( conversation, conversation.TimeOfferedToQueue ) );
         }
         return CalculateServiceLevelCountDown( conversation.TargetTimeForServiceLevel, OffsetByMediaServer( conversation, conversation.TimeOfferedToQueue ) );
      }

      public static TimeSpan GetServiceLevelCountDownInBusinessHours( this AcdConversation conversation, BusinessSchedule schedule, bool negativeValuesAllowed = false )
      {
         return GetServiceLevelCountDownInBusinessHours( conversation.TimeOfferedToQueue, conversation.TargetTimeForServiceLevel, schedule, conversation.MediaServerId, negativeValuesAllowed );
      }

      // Changed calculation to use service target in seconds rather than total hours
      public static TimeSpan GetServiceLevelCountDownInBusinessHours( DateTime timeOfferedToQueue, TimeSpan targetTimeForServiceLevel, BusinessSchedule schedule, Guid mediaServerId, bool negativeValuesAllowed = false )
      {
         var offeredTime = timeOfferedToQueue;
         // TimeProvider must be non-null here, because it is read before any check.
         var mediaServerTime = TimeProvider.GetTimeFor( mediaServerId );
         if ( offeredTime == DateTime.MinValue )
         {
            //if offered to queue hasn't happened yet, just return the service level countdown (no offset needed).
            return targetTimeForServiceLevel;
         }

         TimeSpan elapsedBusinessTime;
         DateTime dayStart, dayEnd;
         // Same-day example: schedule 9:00 to 17:00, offer at 8:30, server now 10:00. The offer is
         // moved to 9:00 and one hour counts as elapsed.
         if ( offeredTime.Date == mediaServerTime.Date )
         {
            //if these dates match, we can find the business hours elapsed for this one day.
            dayStart = offeredTime.Date + schedule.GetStartTimeForDay( offeredTime.Date );
            dayEnd = offeredTime.Date + schedule.GetEndTimeForDay( offeredTime.Date );
            if ( mediaServerTime <= dayStart || offeredTime >= dayEnd )
            {
               //If offered time is before business hours (or after), don't subtract off any time. (e.g., business day starts at 9am, and call offered at 6pm, nothing has elapsed yet, so return the full servicelevel landscape countdown)
               return targetTimeForServiceLevel;
            }

            if ( offeredTime < dayStart )
               offeredTime = dayStart;
            // Clamping the end to the window means an offer at 16:00 with server time 18:00 counts
            // 17:00 minus 16:00, one hour.
            if ( mediaServerTime > dayEnd )
               mediaServerTime = dayEnd;

            // Convert.ToInt32 rounds the seconds to a whole number, with ties going to even, and
            // Max turns any negative result into zero.
            elapsedBusinessTime = TimeSpan.FromSeconds( System.Math.Max( 0, Convert.ToInt32( ( mediaServerTime - offeredTime ).TotalSeconds ) ) );
         }
         else
         {
            // Multi-day case: the first day's remaining hours, the last day's elapsed hours and
            // every whole day between are summed.
            elapsedBusinessTime = TimeSpan.FromSeconds( 0 );

            dayStart = offeredTime.Date + schedule.GetStartTimeForDay( offeredTime.Date );
            dayEnd = offeredTime.Date + schedule.GetEndTimeForDay( offeredTime.Date );
            // An offer at or after the first day's end contributes nothing from that day.
            if ( offeredTime < dayEnd )
            {
               if ( offeredTime < dayStart )
                  offeredTime = dayStart;
               elapsedBusinessTime = dayEnd - offeredTime;
            }

            dayStart = mediaServerTime.Date + schedule.GetStartTimeForDay( mediaServerTime.Date );
            dayEnd = mediaServerTime.Date + schedule.GetEndTimeForDay( mediaServerTime.Date );
            // A server time at or before today's start adds nothing for today.
            if ( mediaServerTime > dayStart )
            {
               if ( mediaServerTime > dayEnd )
                  mediaServerTime = dayEnd;
               elapsedBusinessTime = elapsedBusinessTime + ( mediaServerTime - dayStart );
            }

            //add time for each business day
            double timeToIterate = ( mediaServerTime.Date - offeredTime.Date ).TotalDays - 1;
            var day = offeredTime.Date;
            // Example: offer Monday 16:00, server now Wednesday 10:00, hours 9:00 to 17:00 daily.
            // Monday adds 1 h and Wednesday adds 1 h. timeToIterate is 2 − 1 = 1, so the loop adds
            // Tuesday's 8 h, for 10 h in total.
            while ( timeToIterate-- > 0 )
            {
               day = day.AddDays( 1.0 );
               elapsedBusinessTime += ( schedule.GetEndTimeForDay( day ) - schedule.GetStartTimeForDay( day ) );
            }

            // If the server date is earlier than the offer date, timeToIterate is negative and the
            // loop is skipped. Rounding and clamping then work as in the same-day branch.
            elapsedBusinessTime = TimeSpan.FromSeconds( System.Math.Max( 0, Convert.ToInt32( elapsedBusinessTime.TotalSeconds ) ) );
         }

         if ( negativeValuesAllowed )
         {
            return CalculateServiceLevelCountDownIncludeNegative( targetTimeForServiceLevel, elapsedBusinessTime );
         }

         return CalculateServiceLevelCountDown( targetTimeForServiceLevel, elapsedBusinessTime );
      }

      /// <summary>
      /// Example: server time 10:05 and an event at 10:00 give five minutes. An event at 10:10
      /// gives zero rather than a negative span.
      /// </summary>
      public static TimeSpan OffsetByMediaServer( this Guid mediaServerId, DateTime timeOccurred )
      {
         if ( TimeProvider == null )
            return new TimeSpan( 0 );

         var mediaServerTime = TimeProvider.GetTimeFor( mediaServerId );
         return mediaServerTime < timeOccurred
                   ? new TimeSpan( 0 )
                   : mediaServerTime - timeOccurred;
      }

      #region Private Methods

      private static TimeSpan OffsetByMediaServer( Conversation conversation, DateTime timeOccurred )
      {
         return OffsetByMediaServer( conversation.MediaServerId, timeOccurred );
      }

      /// <summary>
      /// Example: a 20 s target with 25 s elapsed gives zero here.
      /// </summary>
      private static TimeSpan CalculateServiceLevelCountDown( TimeSpan targetTimeForServiceLevel, TimeSpan timeAgainstServiceLevel )
      {
         return ( TimeProvider != null )
                   ? MathUtil.Max( new TimeSpan( 0 ), targetTimeForServiceLevel - timeAgainstServiceLevel )
                   : new TimeSpan( 0 );
      }

      private static TimeSpan CalculateServiceLevelCountDownIncludeNegative( TimeSpan targetTimeForServiceLevel, TimeSpan timeAgainstServiceLevel )
      {
         // The same inputs give −5 s here. Both countdown helpers return zero when TimeProvider is
         // null.
         return TimeProvider != null ? targetTimeForServiceLevel - timeAgainstServiceLevel : new TimeSpan( 0 );
      }

      #endregion Private Methods
   }
}
