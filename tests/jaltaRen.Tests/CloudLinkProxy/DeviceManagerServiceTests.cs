using System;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.ProxyServices;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's in-memory register of contact-center devices (employees by device id and by
    /// CloudLink id, queues, media servers, the contact center) and the routing updates it sends
    /// for their interactions.
    /// </summary>
    public class DeviceManagerServiceTests
    {
        [Fact]
        public void RegisteredDevicesAreFoundByDeviceIdAndEmployeesAlsoByCloudlinkId()
        {
            var devices = new DeviceManagerService();
            var employee = new EmployeeModel { DeviceId = Guid.NewGuid(), CloudlinkId = "cl-7" };
            var queue = new QueueModel { DeviceId = Guid.NewGuid() };
            var contactCenter = new ContactCenterModel("group") { DeviceId = Guid.NewGuid() };
            devices.InsertUpdate(new MediaServerModel { DeviceId = Guid.NewGuid(), UseAgentNickname = true });
            devices.InsertUpdate(employee);
            devices.InsertUpdate(queue);
            devices.InsertUpdate(contactCenter);

            Assert.Same(employee, devices.GetEmployee("cl-7"));
            Assert.Same(employee, devices.GetDevice(employee.DeviceId));
            Assert.Same(queue, devices.GetQueue(queue.DeviceId));
            Assert.True(devices.DeviceExists(contactCenter.DeviceId));
            Assert.Null(devices.GetDevice(contactCenter.DeviceId));
            Assert.True(employee.UseAgentNickname);

            devices.Delete(employee);
            Assert.Null(devices.GetEmployee("cl-7"));
            Assert.Equal(0, devices.Employees);
        }

        [Fact]
        public void AnEmployeeWithoutACloudlinkIdIsNotRegistered()
        {
            var devices = new DeviceManagerService();
            var employee = new EmployeeModel { DeviceId = Guid.NewGuid() };

            devices.InsertUpdate(employee);

            Assert.False(devices.DeviceExists(employee.DeviceId));
        }

        [Fact]
        public void AGuidShapedCloudlinkIdIsStillFoundAsACloudlinkId()
        {
            var devices = new DeviceManagerService();
            var cloudlinkId = Guid.NewGuid().ToString();
            var employee = new EmployeeModel { DeviceId = Guid.NewGuid(), CloudlinkId = cloudlinkId };
            devices.InsertUpdate(employee);

            Assert.Same(employee, devices.GetEmployee(cloudlinkId));
            Assert.Same(employee, devices.GetEmployee(Guid.Parse(cloudlinkId)));
        }

        [Fact]
        public void AnEmployeeUpdatedWithANewCloudlinkIdIsNoLongerFoundByTheOldOne()
        {
            var devices = new DeviceManagerService();
            var deviceId = Guid.NewGuid();
            devices.InsertUpdate(new EmployeeModel { DeviceId = deviceId, CloudlinkId = "cl-old" });
            var updated = new EmployeeModel { DeviceId = deviceId, CloudlinkId = "cl-new" };

            devices.InsertUpdate(updated);

            Assert.Null(devices.GetEmployee("cl-old"));
            Assert.Same(updated, devices.GetEmployee("cl-new"));
            Assert.Same(updated, devices.GetEmployee(deviceId));
        }

        [Fact]
        public void ATranscriptUpdateSendsDefaultsForTheFieldsNotSet()
        {
            var body = JObject.Parse(new RouteTranscriptRequest { MediaType = "chat", TextTranscript = "hi" }.Body);

            Assert.Equal("hi", (string)body["textTranscript"]);
            Assert.Equal(string.Empty, (string)body["htmlTranscript"]);
            Assert.False((bool)body["isFinalTranscript"]);
            Assert.Equal(string.Empty, (string)body["reason"]);
        }
    }
}
