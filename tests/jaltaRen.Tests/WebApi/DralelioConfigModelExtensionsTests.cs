using Elderix.DralelioConfig.Models;
using jaltaRen.Lookup;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    public class DralelioConfigModelExtensionsTests
    {
        [Fact]
        public void AnAuthenticationModelChangeIsReadFromItsNamesAndAnUnknownOneIsRefused()
        {
            var windows = new AuthModelUpdateRequest { NewDralelioAuthModel = "Windows", NewSqlAuthModel = "WINDOWS" };
            Assert.True(windows.DralelioAuthModelIsValid());
            Assert.True(windows.SqlAuthModelIsValid());
            Assert.Equal(DralelioAuthModel.Windows, windows.ToDralelioAuthModel());
            Assert.Equal(SqlAuthModel.Windows, windows.ToSqlAuthModel());

            var unknown = new AuthModelUpdateRequest { NewDralelioAuthModel = "kerberos", NewSqlAuthModel = "" };
            Assert.False(unknown.DralelioAuthModelIsValid());
            Assert.False(unknown.SqlAuthModelIsValid());
            Assert.Equal(DralelioAuthModel.Basic, unknown.ToDralelioAuthModel());
            Assert.Equal(SqlAuthModel.Sql, unknown.ToSqlAuthModel());
        }

        [Fact]
        public void AQueuesMediaTypeComesFromItsMediaServerAndAnyOtherServerIsVoice()
        {
            Assert.Equal(MediaType.Sms, NodeTypes.SMS.ToMediaType());
            Assert.Equal(MediaType.Email, NodeTypes.Email.ToMediaType());
            Assert.Equal(MediaType.Voice, NodeTypes.Unknown.ToMediaType());
            Assert.Equal(MediaType.Email, "email".ToMediaType());
        }
    }
}
