using AutoMapper;
using Sms.Common.Attributes;
using Sms.Common.AutoMapper;
using Sms.Common.Models;
using TwilioMessageResource = Twilio.Rest.Api.V2010.Account.MessageResource;

namespace Sms.Providers.Twilio
{
    [AutoMapper(TwilioConnection.TwilioProviderType)]
    public class AutoMapperConfig : IAutoMapperMapping
    {
        public void RegisterMappings()
        {
            // Registered on every gateway start: the static mapper may be set up once only.
            Mapper.Reset();
            Mapper.Initialize(cfg => cfg.CreateMap<TwilioMessageResource, MessageEntity>()
                .ForMember(me => me.Id, m => m.MapFrom(twilioMsg => twilioMsg.Sid)));
        }
    }
}
