/*
 * Adds a MediaServerId string of up to 100 characters to both chat users and chat rooms, and Down
 * drops both in reverse order. Entity Framework reads the key and target model through
 * IMigrationMetadata.
 */
namespace Ccmwa.Models.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class TenantingUpdates : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TenantingUpdates));

        string IMigrationMetadata.Id
        {
            get { return "201505131833325_TenantingUpdates"; }
        }

        string IMigrationMetadata.Source
        {
            // Source is null, so no source model is supplied here; Target is the only model read
            // from resources.
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // No nullable argument is given, so the column allows null and existing rows keep no
            // value.
            AddColumn("dbo.ChatUsers", "MediaServerId", c => c.String(maxLength: 100));
            AddColumn("dbo.ChatRooms", "MediaServerId", c => c.String(maxLength: 100));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatRooms", "MediaServerId");
            DropColumn("dbo.ChatUsers", "MediaServerId");
        }
    }
}
