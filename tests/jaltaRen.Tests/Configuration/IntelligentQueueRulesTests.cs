using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Lookup;
using Xunit;
using static jaltaRen.Tests.Configuration.RootEntityRulesTests;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// Intelligent queue callbacks, prompts and databases, and the CCS workforce objects (352), each broken and mended by its own rule.
    /// </summary>
    public class IntelligentQueueRulesTests
    {
        [Fact]
        public void Callback_prioritization_rule_needs_a_positive_priority()
        {
            var rule = DataPortal.Create<CallbackPrioritizationRule>(Guid.NewGuid());
            rule.Priority = 2;
            rule.Priority = 0;
            Assert.True(Broken(rule, "Priority"));
            rule.Priority = 1;
            Assert.False(Broken(rule, "Priority"));
        }

        [Fact]
        public void Prompt_recording_needs_a_language()
        {
            var recording = DataPortal.Create<PromptRecording>(Guid.NewGuid());
            recording.Name = "welcome.wav";
            recording.Language = Languages.None;
            recording.Validate();
            Assert.True(Broken(recording, "Language"));
            recording.Language = Languages.English_UnitedStates;
            recording.Validate();
            Assert.False(Broken(recording, "Language"));
        }

        [Fact]
        public void Ldap_database_needs_its_domain()
        {
            var database = DataPortal.Create<LDAPDatabase>(Guid.NewGuid());
            database.ServerName = "corp.local";
            database.ServerName = string.Empty;
            Assert.True(Broken(database, "ServerName"));
            database.ServerName = "corp.local";
            Assert.False(Broken(database, "ServerName"));
        }

        [Fact]
        public void Ccs_holiday_needs_a_type()
        {
            var holiday = DataPortal.Create<Holiday>(Guid.NewGuid());
            holiday.Type = "Statutory";
            holiday.Type = string.Empty;
            Assert.True(Broken(holiday, "Type"));
            holiday.Type = "Statutory";
            Assert.False(Broken(holiday, "Type"));
        }
    }
}
