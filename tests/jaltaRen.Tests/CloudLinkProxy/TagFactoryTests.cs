using System;
using System.Collections.Generic;
using CloudLinkProxy.Models;
using JalreNo.Chat.Generated.Model;
using Newtonsoft.Json;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The conversation's DisplayName tag, a JSON map of device id to display name.
    /// </summary>
    public class TagFactoryTests
    {
        [Fact]
        public void ADeviceAlreadyInTheDisplayNameTagGetsItsCurrentName()
        {
            var queue = new QueueModel { DeviceId = Guid.NewGuid(), Name = "Sales" };
            var stored = new Tag { Id = "DisplayName", Value = JsonConvert.SerializeObject(new Dictionary<string, string> { { queue.DeviceId.ToString(), "Old" } }) };

            var tag = TagFactory.CreateChatDisplayNameTag(stored, Guid.NewGuid(), queue);

            Assert.Equal("Sales", JsonConvert.DeserializeObject<Dictionary<string, string>>(tag.Value)[queue.DeviceId.ToString()]);
        }
    }
}
