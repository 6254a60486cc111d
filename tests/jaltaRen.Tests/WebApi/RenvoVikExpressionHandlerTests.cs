using System.Collections.Generic;
using Elderix.RenvoVik.Services;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    public class RenvoVikExpressionHandlerTests
    {
        [Fact]
        public void AVariableMappedToADotNetBooleanGoesIntoTheScriptAsAScriptBoolean()
        {
            // UserAlarmService maps alarm variables to values such as bool.ToString() gives ("True").
            var result = ExpressionHandler.EvaluateExpression("agentsIdle and queueOpen",
                new Dictionary<string, string> { { "agentsIdle", "True" }, { "queueOpen", "False" } });

            Assert.Equal("true && false", result.Item2);
        }
    }
}
