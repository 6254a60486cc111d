/*
 * Describes a queue on top of MediaGroupModel: dialable, business hours, service level goals, one
 * flag per media kind, site, agent groups, work timer settings and the extra settings in
 * QueueAttributesModel.
 */
using jaltaRen.BAL;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class QueueModel : MediaGroupModel
    {
        /// <summary>
        /// IsClassificationCodeEnabled and BusinessHoursRefId also appear in options, where they
        /// are nullable, and the two copies are separate values.
        /// </summary>
        public bool IsClassificationCodeEnabled { get; set; }
        public String Dialable { get; set; }
        public bool? GenerateStatsDuringBusinessHoursOnly { get; set; }
        public Guid BusinessHoursRefId { get; set; }
        public BusinessScheduleModel BusinessSchedule { get; set; }
        public TimeSpan? ServiceLevel { get; set; }
        /// <summary>
        /// Each media kind has its own bool, and nothing here stops more than one of them being
        /// true.
        /// </summary>
        public Boolean IsVoiceQueue { get; set; }
        public Boolean IsEmailQueue { get; set; }
        public Boolean IsChatQueue { get; set; }
        public Boolean IsSMSQueue { get; set; }
        public Boolean IsOpenMediaQueue { get; set; }
        public Boolean IsRingGroup { get; set; }
        public String Email { get; set; }
        public Guid SiteRefId { get; set; }
        public string[] AgentGroupIDs { get; set; }
        public int? ServiceLevelGoalPercentage { get; set; }
        public int? Priority { get; set; }
        public bool? IsWorkTimerIncluded { get; set; }
        public TimeSpan? ShortTalk { get; set; }
        public Boolean? UseQueueWorkTimer { get; set; }
        public TimeSpan? QueueWorkTimer { get; set; }
        public QueueAttributesModel options { get; set; }

        public bool IsRealTime { get; set; }
    }

}
