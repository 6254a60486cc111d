using System.Reflection;
using Xunit;
using ExecutableProcess = jaltaRen.Ivr.Workflow.Activities.ExecuteProcessExecutable;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR's executable process (240 ExecuteProcessExecutable): how one argument value is
    /// written on the command line.
    /// </summary>
    public class IvrExecuteProcessExecutableTests
    {
        private static string Quote(string value)
        {
            var quote = typeof(ExecutableProcess).GetMethod("QuoteArgument", BindingFlags.Instance | BindingFlags.NonPublic);
            return (string)quote.Invoke(new ExecutableProcess(), new object[] { value });
        }

        [Fact]
        public void An_empty_value_is_written_as_an_empty_quoted_argument_so_later_arguments_keep_their_place()
        {
            Assert.Equal("\"\"", Quote(string.Empty));
            Assert.Equal("abc", Quote("abc"));
        }
    }
}
