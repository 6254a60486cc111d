using System;
using CloudLinkProxy.Models;
using JalreNo.Authentication.Generated.Model;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// When the proxy's cached tokens count as expired: a CloudLink token by its exp claim (Unix
    /// seconds), else its lifetime; a DraleLio token by exp counted in seconds from now.
    /// </summary>
    public class ProxyTokenTests
    {
        [Fact]
        public void ACloudLinkTokenExpiresAtItsExpClaimElseAfterItsLifetime()
        {
            var past = DateTimeOffset.UtcNow.AddMinutes(-5).ToUnixTimeSeconds().ToString();
            var future = DateTimeOffset.UtcNow.AddMinutes(5).ToUnixTimeSeconds().ToString();

            Assert.True(new ProxyToken(new Token(), Guid.NewGuid(), "agent", TokenType.User, new Claims { Exp = past }).IsExpired);
            var token = new ProxyToken(new Token(), Guid.NewGuid(), "agent", TokenType.User, new Claims { Exp = future });
            Assert.False(token.IsExpired);

            // no usable exp claim: the token's lifetime, in hours; neither: expired at once
            token.UpdateToken(new Token { ExpiresIn = 1 }, new Claims { Exp = "soon" });
            Assert.False(token.IsExpired);
            Assert.True(new ProxyToken(new Token(), Guid.NewGuid(), "client", TokenType.Client, new Claims()).IsExpired);
        }

        [Fact]
        public void ADralelioTokenCountsItsExpClaimInSecondsFromNow()
        {
            Assert.False(new ProxyToken(new Token(), Guid.NewGuid(), "dralelio", TokenType.Dralelio, new Claims { Exp = "3600" }).IsExpired);
            Assert.True(new ProxyToken(new Token(), Guid.NewGuid(), "dralelio", TokenType.Dralelio, new Claims { Exp = "-1" }).IsExpired);
        }
    }
}
