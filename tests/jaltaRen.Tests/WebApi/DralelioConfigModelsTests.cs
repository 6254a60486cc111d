using System;
using System.Collections.Generic;
using Elderix.DralelioConfig.Models;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// DralelioConfig (282) models built from plain values.
    /// </summary>
    public class DralelioConfigModelsTests
    {
        [Fact]
        public void A_backup_failed_by_its_status_has_no_backup_date()
        {
            var model = BackupStatusModel.ToModel(new BackupResponse(), "Failed");
            Assert.Equal("Failed", model.Status);
            Assert.Equal(string.Empty, model.LastBackupDate);
        }

        [Fact]
        public void An_object_with_a_non_string_property_turns_dynamic()
        {
            var expando = (IDictionary<string, object>)new BackupStatusModel { Status = "Complete" }.ToDynamic();
            Assert.Equal("Complete", expando["status"]);
            Assert.Equal(Guid.Empty, expando["id"]);
        }
    }
}
