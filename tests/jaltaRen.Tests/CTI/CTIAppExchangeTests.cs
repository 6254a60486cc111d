using CTIAdapterSharpLib;
using Xunit;

namespace jaltaRen.Tests.CTI
{
    // 277 CTIAppExchange: the caller search by number. The search runs over the phone fields of the
    // objects that the call's layout maps (an outbound call: the outbound layout's), for the number
    // as given and without its first character.
    public class CTIAppExchangeTests
    {
        [Fact]
        public void PhoneSearchOfAnOutboundCallReturnsTheOutboundLayoutsObjects()
        {
            CTIAppExchange exchange = new CTIAppExchange(null);
            exchange.AddFieldToMap(exchange.GetMapForLayout(CTIConstants.OUTBOUND_LAYOUT), "Contact", "Phone");
            exchange.AddFieldToMap(exchange.GetMapForLayout(CTIConstants.INBOUND_LAYOUT), "Account", "Phone");

            string query = exchange.GeneratePhoneFieldsQuery(CTIConstants.OUTBOUND_LAYOUT, "+15551234");

            Assert.Equal("FIND {\\+15551234 or 15551234} IN PHONE FIELDS RETURNING CONTACT(Phone,Name,Id)", query);
        }

        [Fact]
        public void FieldListKeepsAFieldWhoseNameEndsAnEarlierField()
        {
            CTIAppExchange exchange = new CTIAppExchange(null);
            var map = exchange.GetMapForLayout(CTIConstants.INBOUND_LAYOUT);
            exchange.AddFieldToMap(map, "Contact", "HomePhone");
            exchange.AddFieldToMap(map, "Contact", "Phone");

            Assert.Equal("HomePhone,Phone,Name,Id", CTIAppExchange.GetFieldListForObject(map, "Contact"));
        }
    }
}
