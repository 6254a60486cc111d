using System.Data.Entity.Migrations;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// The migrations configuration of the routing tracking database (RouterDbContext): the schema
    /// follows the model through automatic migrations.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<RouterDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
        }
    }
}
