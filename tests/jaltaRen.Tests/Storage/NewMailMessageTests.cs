using jaltaRen.Storage.Common.Models;
using Xunit;

namespace jaltaRen.Tests.Storage
{
    /// <summary>
    /// The service bus payload goes without the body; the mail it was made from keeps its own.
    /// </summary>
    public class NewMailMessageTests
    {
        [Fact]
        public void ConvertingKeepsTheMailsBody()
        {
            var mail = new NewMailMessage { MailItem = new MailItem { Body = "Hello" } };
            Assert.Equal(string.Empty, mail.ConvertToServiceBusMessage().MailItem.Body);
            Assert.Equal("Hello", mail.MailItem.Body);
        }
    }
}
