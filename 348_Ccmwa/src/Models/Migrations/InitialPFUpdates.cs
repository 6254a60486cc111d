/*
 * Adds a link table between chat rooms and chat users, adds flag, text and time columns to the
 * chat tables, and widens the room invite code. Entity Framework reads Id, Source and Target
 * through IMigrationMetadata, then calls Up to apply these changes or Down to undo them. Down
 * undoes the steps in reverse order, so each column drop mirrors one add in Up, and the link table
 * is dropped last.
 */
namespace Ccmwa.Models.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class InitialPFUpdates : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources by this type's full name; Target is the only entry read from it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialPFUpdates));

        string IMigrationMetadata.Id
        {
            // Key recorded in the migrations history table once Up has run; changing it makes the
            // migration look unapplied.
            get { return "201310111723221_InitialPFUpdates"; }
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
            // The primary key is the room and user pair, so a pair can appear at most once;
            // cascade delete removes a pair's row when either its room or its user is deleted.
            CreateTable(
                "dbo.ChatUserChatRoomsSilent",
                c => new
                    {
                        ChatRoom_Key = c.Int(nullable: false),
                        ChatUser_Key = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ChatRoom_Key, t.ChatUser_Key })
                .ForeignKey("dbo.ChatRooms", t => t.ChatRoom_Key, cascadeDelete: true)
                .ForeignKey("dbo.ChatUsers", t => t.ChatUser_Key, cascadeDelete: true)
                .Index(t => t.ChatRoom_Key)
                .Index(t => t.ChatUser_Key);
            
            AddColumn("dbo.ChatUsers", "IsInternal", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatUsers", "IsBot", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatUsers", "IsSmsUser", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatRooms", "Goodbye", c => c.String(maxLength: 400));
            AddColumn("dbo.ChatRooms", "Session", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatRooms", "IsSmsRoom", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatRooms", "Created", c => c.DateTimeOffset(nullable: false));
            // With no maxLength these are unbounded strings, nvarchar(max) on SQL Server.
            AddColumn("dbo.ChatMessages", "Queue", c => c.String());
            AddColumn("dbo.ChatMessages", "MessageSent", c => c.String());
            // Fixed length pads shorter values with spaces, so a 6-character code is stored in 128
            // characters; Down narrows the column back to 6, which cannot hold any longer code
            // stored in the meantime.
            AlterColumn("dbo.ChatRooms", "InviteCode", c => c.String(maxLength: 128, fixedLength: true));
        }
        
        public override void Down()
        {
            // The link table's indexes and foreign keys are removed before DropTable runs at the
            // end.
            DropIndex("dbo.ChatUserChatRoomsSilent", new[] { "ChatUser_Key" });
            DropIndex("dbo.ChatUserChatRoomsSilent", new[] { "ChatRoom_Key" });
            DropForeignKey("dbo.ChatUserChatRoomsSilent", "ChatUser_Key", "dbo.ChatUsers");
            DropForeignKey("dbo.ChatUserChatRoomsSilent", "ChatRoom_Key", "dbo.ChatRooms");
            AlterColumn("dbo.ChatRooms", "InviteCode", c => c.String(maxLength: 6, fixedLength: true));
            DropColumn("dbo.ChatMessages", "MessageSent");
            DropColumn("dbo.ChatMessages", "Queue");
            DropColumn("dbo.ChatRooms", "Created");
            DropColumn("dbo.ChatRooms", "IsSmsRoom");
            DropColumn("dbo.ChatRooms", "Session");
            DropColumn("dbo.ChatRooms", "Goodbye");
            DropColumn("dbo.ChatUsers", "IsSmsUser");
            DropColumn("dbo.ChatUsers", "IsBot");
            DropColumn("dbo.ChatUsers", "IsInternal");
            DropTable("dbo.ChatUserChatRoomsSilent");
        }
    }
}
