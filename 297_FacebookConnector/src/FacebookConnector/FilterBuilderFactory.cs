namespace FacebookConnector
{
    /// <summary>
    /// Defines the pathIO plugin for Facebook.
    /// </summary>
    internal sealed class FilterBuilderFactory : FilterBuilderFactoryBase
    {
        public override IFilterBuilder CreateFilterBuilder()
        {
            IFilterBuilder builder = new DelegatingFilterBuilder();
            return builder;
        }
    }
}
