using System;
using System.Collections.Generic;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>Call accounting's number matcher (352) puts a dialled number into the form its location tree holds.</summary>
    public class PhoneNumberMatcherTests
    {
        [Fact]
        public void An_E164_number_loses_only_its_plus_when_two_international_prefixes_are_set()
        {
            Type type = typeof(PhoneNumber).Assembly.GetType("jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching.PhoneNumberMatcher");
            object matcher = Activator.CreateInstance(type, new List<string> { "011", "00" }, new List<string> { "1" }, "1", "613", 7, 11, Guid.Empty);

            object normalized = type.GetMethod("Normalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(matcher, new object[] { "+441234567890" });

            Assert.Equal("441234567890", normalized);
        }
    }
}
