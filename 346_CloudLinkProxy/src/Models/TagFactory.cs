/*
 * Builds three kinds of tag: an admin user tag for an employee, a conversation state tag, and a
 * display-name tag holding a JSON map from device id to display name.
 */
using System;
using System.Collections.Generic;
using static JalreNo.Admin.AdminService;
using JalreNo.Chat.Generated.Model;
using Newtonsoft.Json;

namespace CloudLinkProxy.Models
{
    public static class TagFactory
    {
		/// <summary>
		/// Extension on EmployeeModel; the value map carries the DeviceId as text and the
		/// ChatEnabled flag as a boolean.
		/// </summary>
		public static AdminTag CreateUserTag(this EmployeeModel employee)
        {
            return new AdminTag
            {
				TagId = "DraleLioBusiness",
				Value = new Dictionary<string, object>
                {
					{ "EmployeeId", employee.DeviceId.ToString() },
					{ "ChatEnabled", employee.IsChatEnabled }
				}
			};
        }

		public static Tag CreateChatStateTag(Guid interactionId, ConversationRouteState conversationState)
        {
            // The tag value is the string that ToEnumMember returns for the state.
            return new Tag
            {
                ConversationId = interactionId.ToString(),
                Id = "ConversationState",
                Value = conversationState.ToEnumMember()
            };
        }

        public static Tag CreateChatDisplayNameTag(Tag tag, Guid interactionId, DeviceModel device)
		{
            Dictionary<string,string> tagData;

            // With no tag or an empty value, a new one-entry map is started; otherwise the
            // existing map is extended, so {"a":"Ann"} plus device b named Bob gives
            // {"a":"Ann","b":"Bob"}.
            if (tag == null || string.IsNullOrEmpty(tag.Value))
			{
                tagData = new Dictionary<string, string>()
                {
                    { device.DeviceId.ToString(), device.GetDisplayName() }
                };
			}
            else
			{
                // An existing entry for this device id is replaced; malformed JSON throws.
                tagData = JsonConvert.DeserializeObject<Dictionary<string,string>>(tag.Value) ?? new Dictionary<string, string>();
                tagData[device.DeviceId.ToString()] = device.GetDisplayName();
            }


            return new Tag
            {
                ConversationId = interactionId.ToString(),
                Id = "DisplayName",
                Value = JsonConvert.SerializeObject(tagData)
            };
        }
    }
}
