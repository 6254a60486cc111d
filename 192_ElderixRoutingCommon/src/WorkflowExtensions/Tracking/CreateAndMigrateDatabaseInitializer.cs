/*
 * Prepares the routing database the first time a context needs it. It applies any pending Code
 * First migrations through a DbMigrator built from the TConfiguration type, then runs the SQL
 * script loaded by RouterDbContext.CreateMonitorProcAsync. Only when the database did not exist
 * before the migrations ran does it apply a fixed set of SQL Server options. The connection-string
 * constructor builds the migrations configuration that InitializeDatabase later reads. Failures
 * during initialization are logged rather than thrown, so the caller still gets its context.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;

using Elderix.Routing.Common.Properties;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// Derives from CreateDatabaseIfNotExists but re-declares IDatabaseInitializer and implements
    /// InitializeDatabase explicitly, so calls made through the interface reach the method below
    /// rather than the base class's create-and-seed logic.
    /// </summary>
    public class CreateAndMigrateDatabaseInitializer<TContext, TConfiguration> : System.Data.Entity.CreateDatabaseIfNotExists<TContext>,
        System.Data.Entity.IDatabaseInitializer<TContext>
        where TContext : System.Data.Entity.DbContext
        where TConfiguration : System.Data.Entity.Migrations.DbMigrationsConfiguration<TContext>, new()
    {
        private readonly DbMigrationsConfiguration mConfiguration;
        
        public CreateAndMigrateDatabaseInitializer() { mConfiguration = new TConfiguration(); } 
        
        /// <summary>
        /// The data source is read only for the log message. A string that
        /// SqlConnectionStringBuilder cannot parse just produces an error log here, and the same
        /// string is still used as the migration target below.
        /// </summary>
        public CreateAndMigrateDatabaseInitializer(string connectionString)
        {
            try
            {
                var dataSource = new SqlConnectionStringBuilder(connectionString)["data source"];
                Logger.Log(this, Level.Info, "Initializing ZENVAFEN Routing Db with data source {0}", dataSource);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error trying to parse connection string {0}", e);
            }
            // Points the migrations at this exact connection with the SQL Server provider, so the
            // DbMigrator works on the database named by the string and not on a default one.
            mConfiguration = new TConfiguration {TargetDatabase = new System.Data.Entity.Infrastructure.DbConnectionInfo(connectionString, "System.Data.SqlClient")};
            
        }

        void System.Data.Entity.IDatabaseInitializer<TContext>.InitializeDatabase(TContext context)
        {
            try
            {
                Logger.Log(this, Level.Info, "Initializing ZENVAFENRouting DB ...");
                
                // We need to remember if the database exists, BEFORE we call pending migrations
                bool dbDidNotExistBeforeMigrations = !context.Database.Exists();

                // DbMigrator.Update creates a missing database before it applies migrations, so
                // Exists() would report true from here on; that is why the check has to come
                // first.
                var migrator = new DbMigrator(mConfiguration);
                if (migrator.GetPendingMigrations().Any())
                {
                    migrator.Update();
                }

                (context as RouterDbContext).CreateMonitorProcAsync(context);
                
                // Database options are applied only to a database that these migrations just
                // created; an existing database keeps its own settings.
                if (dbDidNotExistBeforeMigrations)
                {
                    Logger.Log(this, Level.Info, "Creating ZENVAFENRouting DB ...");
                    
                    GoFaster(context);

                    context.SaveChanges();
                }

                // Passing false means missing model metadata does not throw; a mismatch is only
                // logged, and initialization carries on.
                if (!context.Database.CompatibleWithModel(false))
                {
                    Logger.Log(this, Level.Error, "The ZENVAFENRouting DB is not compatible with the Model!");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error creating ZENVAFENRouting DB");
                Logger.Log(this, e);
            }
        }

        protected override void Seed(TContext context)
        {
        }

        /// <summary>
        /// Sends each option as its own ALTER DATABASE batch in its own try block, so a rejected
        /// option is logged and the rest still run. Closing brackets in the name are doubled for
        /// use inside [..], and single quotes for use inside '..' literals; a null name becomes
        /// empty.
        /// </summary>
        private static void GoFaster(TContext context)
        {
            
            string dbName = context.Database.Connection.Database;
            string quotedDbName = (dbName ?? string.Empty).Replace("]", "]]");
            string literalDbName = (dbName ?? string.Empty).Replace("'", "''");
            
            // READ_COMMITTED_SNAPSHOT MODE ( a MUST do !)
            try
            {
                var sqlCmd = string.Format(@"alter database [{0}] set read_committed_snapshot on", quotedDbName);
                context.Database.ExecuteSqlCommand(sqlCmd);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Configure database {0} Transaction Model error : {1}", dbName, ex);
            }

            // RECOVERY MODE 
            try
            {
                var sqlCmd = string.Format(@"ALTER DATABASE [{0}] SET RECOVERY SIMPLE", quotedDbName);
                context.Database.ExecuteSqlCommand(sqlCmd);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Configure database {0} Set Recovery error : {1}", dbName, ex);
            }

            // INITIAL SIZE 
            try
            {
                // The size column in sys.database_files counts 8 KB pages, so @size * 8 is
                // kilobytes. For example, 40000 pages give 320000 KB, which is under 512000, so
                // the file is resized to 512 MB. If no file's logical name equals the database
                // name, @size stays NULL, the IF is not true and nothing changes.
                var sqlCmd = string.Format(@"DECLARE @size BIGINT
                            SELECT  @size = size from sys.database_files where name = '{1}' 
                            SET @size = @size * 8
                            --ONLY IF THE SIZE IS LESS THAN 512
                            IF @size  < 512000
                            BEGIN
                            ALTER DATABASE [{0}] MODIFY FILE (NAME = N'{1}', SIZE = 512MB)
                            END", quotedDbName, literalDbName);
                context.Database.ExecuteSqlCommand(sqlCmd);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Configure database {0} Initial Size error : {1}", dbName, ex);
            }

            // DB AUTO GROWTH 
            try
            {
                // The growth column uses the same page-to-KB conversion. For example, 8192 pages
                // give 65536 KB, under 256000, so growth becomes 250 MB with no size cap; larger
                // settings are left alone.
                var sqlCmd = string.Format(@"DECLARE @growthRate BIGINT
                                SELECT  @growthRate = growth from sys.database_files where name = '{1}' 
                                SET @growthRate = @growthRate * 8
                                --ONLY IF THE GROWTH IS LESS THAN 250MB
                                IF @growthRate < 256000
                                BEGIN
                                ALTER DATABASE [{0}] 
                                MODIFY FILE(NAME = N'{1}', FILEGROWTH = 250MB, MAXSIZE = UNLIMITED)
                                END", quotedDbName, literalDbName);
                context.Database.ExecuteSqlCommand(sqlCmd);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Configure database {0} AutoGrowth error : {1}", dbName, ex);
            }

            try
            {
                // Both statistics options share one try block, so if the first fails the async
                // option is not attempted.
                var sqlCmd = string.Format(@"ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS ON", quotedDbName);
                context.Database.ExecuteSqlCommand(sqlCmd);

                var sqlCmdAsyncOn = string.Format(@"ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS_ASYNC ON", quotedDbName);
                context.Database.ExecuteSqlCommand(sqlCmdAsyncOn);
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Error, "Configure database {0} auto update statistics: {1}", dbName, ex);
            }
        }
    }

}
