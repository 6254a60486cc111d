/*
 * Holds a shared namespace URI as a compile-time string constant.
 */
namespace Elderix.Routing.Workflow.Common
{
    public static class Globals
    {
        public const string Namespace = "http://www.ivrvendor.example/ivr";
    }
}
