using System;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The root-level configuration business objects (352), each made through the data portal and checked by a rule it
    /// registers itself: broken by a bad value, mended by a good one.
    /// </summary>
    public class RootEntityRulesTests
    {
        internal static bool Broken(Csla.Core.BusinessBase entity, string property) =>
            entity.BrokenRulesCollection.Any(rule => rule.Property == property);

        [Fact]
        public void Employee_needs_a_first_name()
        {
            var employee = DataPortal.Create<Employee>(Guid.NewGuid());
            employee.FirstName = "Ann";
            employee.FirstName = string.Empty;
            Assert.True(Broken(employee, "FirstName"));
            employee.FirstName = "Ann";
            Assert.False(Broken(employee, "FirstName"));
        }

        [Fact]
        public void Extension_ip_address_must_be_an_address_or_host_name()
        {
            var extension = DataPortal.Create<Extension>(Guid.NewGuid());
            extension.IPAddress = "10.1.2.300";
            Assert.True(Broken(extension, "IPAddress"));
            extension.IPAddress = "10.1.2.30";
            Assert.False(Broken(extension, "IPAddress"));
        }

        [Fact]
        public void Trunk_needs_a_reporting_number()
        {
            var trunk = DataPortal.Create<Trunk>(Guid.NewGuid());
            trunk.Reporting = "T1";
            trunk.Reporting = string.Empty;
            Assert.True(Broken(trunk, "Reporting"));
            trunk.Reporting = "T1";
            Assert.False(Broken(trunk, "Reporting"));
        }

        [Fact]
        public void Dnis_costs_with_carrier_plan_call_type_and_rate_together_or_none()
        {
            var dnis = DataPortal.Create<DNIS>(Guid.NewGuid());
            dnis.CallTypeRefId = Guid.NewGuid();
            dnis.CarrierPlanRefId = Guid.NewGuid();
            Assert.True(Broken(dnis, "CarrierPlanRefId"));
            dnis.RateRefId = Guid.NewGuid();
            dnis.Validate();
            Assert.False(Broken(dnis, "CarrierPlanRefId"));
        }

        [Fact]
        public void Site_speech_recognition_address_is_optional_but_must_be_an_ip_address()
        {
            var site = DataPortal.Create<Sites>(Guid.NewGuid());
            site.IpAddressASR = "asr";
            Assert.True(Broken(site, "IpAddressASR"));
            site.IpAddressASR = string.Empty;
            Assert.False(Broken(site, "IpAddressASR"));
        }

        [Fact]
        public void Cos_takes_hot_desk_login_or_recorded_announcements_not_both()
        {
            var cos = DataPortal.Create<COS>(Guid.NewGuid());
            cos.RecordedAnnouncementDevice = true;
            cos.AcceptHotDeskLogin = true;
            Assert.True(Broken(cos, "RecordedAnnouncementDevice"));
            cos.AcceptHotDeskLogin = false;
            Assert.False(Broken(cos, "RecordedAnnouncementDevice"));
        }

        [Fact]
        public void Cor_group_is_a_set_of_numbers_from_1_to_110()
        {
            var cor = DataPortal.Create<COR>(Guid.NewGuid());
            cor.CORGroup = "5,111";
            Assert.True(Broken(cor, "CORGroup"));
            cor.CORGroup = "5,110";
            Assert.False(Broken(cor, "CORGroup"));
        }

        [Fact]
        public void Business_schedule_day_may_not_end_before_it_starts()
        {
            var schedule = DataPortal.Create<BusinessSchedule>(Guid.NewGuid());
            schedule.Name = "Office";
            schedule.MonStartTime = 36;
            schedule.MonEndTime = 20;
            schedule.Validate();
            Assert.True(Broken(schedule, BusinessSchedule.Properties.MonEndTime.FieldName));
            schedule.MonEndTime = 68;
            schedule.Validate();
            Assert.False(Broken(schedule, BusinessSchedule.Properties.MonEndTime.FieldName));
        }
    }
}
