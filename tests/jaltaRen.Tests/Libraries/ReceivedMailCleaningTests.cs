using System.IO;
using System.Text;
using jaltaRen.MCC.Server.Common;
using Rebex.Mail;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    // The MCC server cleans a received mail's address fields (wrapping quotes, trailing periods,
    // control characters) before it is sent on; the mail stand-in reads the MIME and hands the
    // cleaned message to System.Net.Mail, which writes it through its pickup folder.
    public class ReceivedMailCleaningTests
    {
        [Fact]
        public void CleanedReceivedMailIsWrittenBySystemNetMail()
        {
            string received = "From: Ann <ann@example.com>\r\n" +
                              "To: 'bob@example.com', Carl <carl@example.com.>\r\n" +
                              "Subject: Order\u0001 shipped\r\n" +
                              "Content-Type: text/plain; charset=utf-8\r\n\r\n" +
                              "Your order has shipped.\r\n";
            var message = new MailMessage();
            message.Load(Encoding.UTF8.GetBytes(received));

            EmailHelper.CleanNonPrintableChars(message);
            EmailHelper.CleanToFields(message);

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".eml");
            try
            {
                message.Save(path, MailFormat.Mime);
                var written = new MailMessage();
                written.Load(path);
                Assert.Equal("bob@example.com", written.To[0].Address);
                Assert.Equal("carl@example.com", written.To[1].Address);
                Assert.Equal("Order shipped", written.Subject);
                Assert.Equal("Your order has shipped.", written.BodyText.TrimEnd());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AQuotedAddressLosesItsTrailingPeriodToo()
        {
            var message = new MailMessage();
            message.Load(Encoding.UTF8.GetBytes("From: Ann <ann@example.com>\r\n" +
                                                "To: 'dave@example.com.'\r\n" +
                                                "Cc: Eve <'eve@example.com.'>\r\n" +
                                                "Subject: Order\r\n\r\nShipped.\r\n"));

            EmailHelper.CleanToFields(message);

            Assert.Equal("dave@example.com", message.To[0].Address);
            Assert.Equal("eve@example.com", message.CC[0].Address);
            Assert.Equal("Eve", message.CC[0].DisplayName);
        }
    }
}
