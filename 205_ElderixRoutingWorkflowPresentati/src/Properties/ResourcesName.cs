namespace Elderix.Routing.Workflow.Presentation
{
    /// <summary>
    /// In the one-assembly build the global namespace Resources (199_Resources) is found before a
    /// using-imported Properties.Resources; this class, in the namespace that encloses the designer,
    /// is found first and hands the callers on to Properties.Resources.
    /// </summary>
    public class Resources : Properties.Resources
    {
        internal Resources()
        {
        }
    }
}
