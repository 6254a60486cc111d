using jaltaRen.Framework.Common.Math.Expression;
using jaltaRen.Math.Expression;
using Xunit;

namespace jaltaRen.Tests.Framework.Math
{
    /// <summary>
    /// Routing rules are joined into one expression of TRUE/FALSE terms and "and"/"or", with
    /// brackets, and queue conditions compare numbers; Expression evaluates both.
    /// </summary>
    public class ExpressionTests
    {
        [Theory]
        [InlineData("TRUE and (FALSE or TRUE)", true)]
        [InlineData("TRUE AND FALSE or TRUE", true)]
        [InlineData("10 >= 9 and 3 != 4", true)]
        public void EvaluatesByPrecedenceAndBrackets(string expression, bool expected)
        {
            Assert.Equal(expected, (bool)new Expression(expression).Evaluate());
        }

        [Fact]
        public void UnmatchedBracketIsRejected()
        {
            Assert.Throws<System.ArgumentException>(() => new Expression("(TRUE and FALSE").Evaluate());
        }

        [Fact]
        public void StringComparisonTakesADotInTheRightSideLiterally()
        {
            var rhs = new StringOperand("'mel.rob'", "mel.rob");
            Assert.False((bool)((BoolOperand)new StringOperand("ani", "melirob").EqualTo(rhs)).Value);
            Assert.True((bool)((BoolOperand)new StringOperand("ani", "mel.rob").EqualTo(rhs)).Value);
            Assert.True((bool)((BoolOperand)new StringOperand("ani", "melirob").NotEqualTo(rhs)).Value);
        }
    }
}
