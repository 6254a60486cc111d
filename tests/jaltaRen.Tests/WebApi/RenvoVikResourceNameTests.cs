using System;
using Elderix.RenvoVik.Infrastructure;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    public class RenvoVikResourceNameTests
    {
        [Fact]
        public void AnEnumValueWithNoResourceStringFallsBackToItsName()
        {
            // The lookup reads the site's embedded Properties.Resources; a value with no
            // "Type_Value" string there is shown by its own name.
            Assert.Equal("Monday", DayOfWeek.Monday.ToResourceName());
        }
    }
}
