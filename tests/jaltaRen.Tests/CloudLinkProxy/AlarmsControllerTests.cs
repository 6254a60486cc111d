using System;
using System.Collections.Generic;
using System.Web.Http.Results;
using CloudLinkProxy.Controllers;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.ProxyServices;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's alarm routes (api/v1/alarms, api/v1/alarms/byname) over the alarm manager that
    /// the CloudLink login raises and clears its alarm through.
    /// </summary>
    public class AlarmsControllerTests
    {
        [Fact]
        public void ARaisedAlarmIsListedByIdAndByNameUntilItIsCleared()
        {
            var manager = new AlarmManagerService();
            var controller = new AlarmsController(manager);
            manager.AddAlarm(new ClientLoginFailedAlarm());

            var byId = Assert.IsType<JsonResult<IDictionary<Guid, Alarm>>>(controller.GetAlarms()).Content;
            var byName = Assert.IsType<JsonResult<IDictionary<string, Alarm>>>(controller.GetAllAlarms()).Content;
            Assert.IsType<ClientLoginFailedAlarm>(Assert.Single(byId).Value);
            Assert.Equal("ClientLoginFailedAlarm", Assert.Single(byName).Key);

            manager.ClearAlarm(new ClientLoginFailedAlarm());
            Assert.Empty(Assert.IsType<JsonResult<IDictionary<Guid, Alarm>>>(controller.GetAlarms()).Content);
        }
    }
}
