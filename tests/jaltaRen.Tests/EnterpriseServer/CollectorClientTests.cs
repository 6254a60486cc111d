using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using jaltaRen.Services.EnterpriseServer;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// The collector link splits its receive buffer on ';'. An empty message (two delimiters in a
    /// row, or a buffer that starts with one) must be passed over, not end the parse for good.
    /// </summary>
    public class CollectorClientTests
    {
        [Theory]
        [InlineData(";;")]
        [InlineData(";")]
        public void EmptyMessagesAreConsumed(string data)
        {
            var client = (CollectorClient)FormatterServices.GetUninitializedObject(typeof(CollectorClient));
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            MethodInfo parse = typeof(CollectorClient).GetMethod("ParseBuffer", BindingFlags.Instance | BindingFlags.NonPublic);

            int offset = (int)parse.Invoke(client, new object[] { buffer, buffer.Length });

            Assert.Equal(buffer.Length, offset);
        }
    }
}
