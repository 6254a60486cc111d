/*
 * Adds SMS-related columns to chat rooms and chat messages, and Down drops them again in reverse
 * order. Entity Framework gets this migration's key and target model from the IMigrationMetadata
 * members, then calls Up or Down.
 */
namespace Ccmwa.Models.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class SmsUpdates : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SmsUpdates));

        string IMigrationMetadata.Id
        {
            get { return "201503301451516_SmsUpdates"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The target model is read as a string from this class's resources under the key
            // Target.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.ChatRooms", "SmsNumbers", c => c.String(maxLength: 100));
            // SmsInstance, WasJunked and WasNoReplied are non-nullable, so each existing room row
            // must end up with a value in them.
            AddColumn("dbo.ChatRooms", "SmsInstance", c => c.Int(nullable: false));
            AddColumn("dbo.ChatRooms", "WasJunked", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatRooms", "WasNoReplied", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatMessages", "SmsId", c => c.String(maxLength: 100));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatMessages", "SmsId");
            DropColumn("dbo.ChatRooms", "WasNoReplied");
            DropColumn("dbo.ChatRooms", "WasJunked");
            DropColumn("dbo.ChatRooms", "SmsInstance");
            DropColumn("dbo.ChatRooms", "SmsNumbers");
        }
    }
}
