/*
 * Adds a non-nullable IsSupervisor flag to chat users, and Down drops it. Entity Framework reads
 * this migration's key and target model through the IMigrationMetadata members.
 */
namespace Ccmwa.Models.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class SupervisorUpdate : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SupervisorUpdate));

        string IMigrationMetadata.Id
        {
            // Key recorded in the migrations history table once Up has run; changing it makes the
            // migration look unapplied.
            get { return "201510291850318_SupervisorUpdate"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.ChatUsers", "IsSupervisor", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatUsers", "IsSupervisor");
        }
    }
}
