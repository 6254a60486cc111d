using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.UserAlarm;
using Xunit;
using static jaltaRen.Tests.Configuration.RootEntityRulesTests;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>Security lists, alarm configurations and user alarms (352), each broken and mended by its own rule.</summary>
    public class SecurityAndAlarmRulesTests
    {
        [Fact]
        public void Security_list_needs_a_description()
        {
            var list = DataPortal.Create<SecurityList>(Guid.NewGuid());
            list.Description = "Supervisors";
            list.Description = string.Empty;
            Assert.True(Broken(list, "Description"));
            list.Description = "Supervisors";
            Assert.False(Broken(list, "Description"));
        }

        [Fact]
        public void Alarm_that_mails_needs_a_business_hours_schedule()
        {
            var alarm = DataPortal.Create<AlarmConfig>(Guid.NewGuid());
            alarm.EmailActionEnabled = true;
            Assert.True(Broken(alarm, "BusinessHoursRefId"));
            alarm.BusinessHoursRefId = Guid.NewGuid();
            Assert.False(Broken(alarm, "BusinessHoursRefId"));
        }

        [Fact]
        public void User_alarm_threshold_is_at_least_ten_seconds()
        {
            var alarm = DataPortal.Create<Alarm>(Guid.NewGuid());
            alarm.Threshold = TimeSpan.FromSeconds(9);
            Assert.True(Broken(alarm, "Threshold"));
            alarm.Threshold = TimeSpan.FromSeconds(10);
            Assert.False(Broken(alarm, "Threshold"));
        }
    }
}
