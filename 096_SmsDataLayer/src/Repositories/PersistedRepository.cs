/*
 * Stores inbound messages in a SQLite file named Sms.sqlite under the application's base
 * directory, and creates the file and the InboundMessages table on first run. The constructor
 * calls Connect, which opens one connection kept in mConnection, and every query method then
 * reuses it until Dispose. Add inserts with INSERT OR IGNORE keyed on Id. The read methods build
 * their objects through LoadInboundRow, which maps columns by position. The configuration methods
 * read and write a text file at a path the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Sms.DataLayer.Models;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Sms.DataLayer.Repositories
{
    public class PersistedRepository : ISmsRepository
    {
        private const string DbName = "Sms.sqlite";
        private const string DataSourceString = @"Data Source=";
        /// <summary>
        /// Opened by Connect and shared by every command in this class; Dispose releases it.
        /// </summary>
        private SQLiteConnection mConnection;

        public PersistedRepository()
        {
            // Because the constructor connects, a new instance already has the database open, with
            // the file created if needed, and any failure throws from the constructor.
            Connect();
        }

        public bool Connect()
        {
            var createDb = false;
            // The path comes from the application's base directory, not the working directory, so
            // it does not depend on where the process was started.
            var dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DbName);

            Logger.Log(this, Level.Info, $"Database path set as [{dbPath}]");

            // The path is wrapped in double quotes, for example Data Source="…\Sms.sqlite", so
            // spaces in the path do not break the connection string.
            var connString = $@"{DataSourceString}""{dbPath}""";
            Logger.Log(this, Level.Info, $"Connection string is set to [{connString}]");

            mConnection = new SQLiteConnection(connString);

            // Existence is checked before Open; createDb records that the file was new, so the
            // table is created only on that run.
            if (!File.Exists(dbPath))
            {
                Logger.Log(this, Level.Info, $"Database did not exists! Creating Database file [{dbPath}]");
                SQLiteConnection.CreateFile(dbPath);

                createDb = true;
            }

            Logger.Log(this, Level.Info, $"Attempting to open the database [{dbPath}]");
            // The connection must be open before the CREATE TABLE command below can run.
            mConnection.Open();

            if (createDb)
            {
                Logger.Log(this, Level.Info, $"Executing table creation scripts for new Database.");
                // The column order here sets the ordinals that LoadInboundRow relies on. Id is the
                // primary key, which is what makes INSERT OR IGNORE skip duplicates.
                var cmd = new SQLiteCommand(@"CREATE TABLE 'InboundMessages' (
	                                        'Id'	NVARCHAR NOT NULL,
	                                        'DateSent' DATETIME NOT NULL,
	                                        'Body'	NVARCHAR,
	                                        'To'	NVARCHAR NOT NULL,
	                                        'From'	NVARCHAR NOT NULL,
	                                        'Read'	BIT NOT NULL,
	                                        PRIMARY KEY(Id));
                                            ", mConnection);

                cmd.ExecuteNonQuery();
            }

            Logger.Log(this, Level.Info, $"Successfully opened the database [{dbPath}]");
            return true;
        }

        public bool Add(InboundMessageData message)
        {
            // A null or empty Id throws before any SQL runs.
            if (string.IsNullOrEmpty(message.Id))
            {
                throw new ArgumentException("Message Id value is null or empty.");
            }

            // INSERT OR IGNORE turns a duplicate Id into a no-op that affects 0 rows instead of
            // raising an error, so adding an existing message returns false.
            var cmd = new SQLiteCommand(@"INSERT OR IGNORE INTO InboundMessages (Id, DateSent, Body, [To], [From], [Read]) 
                                           VALUES (@paramId, @paramDateSent, @paramBody, @paramTo, @paramFrom, @paramRead)", mConnection);

            cmd.Parameters.AddWithValue("@paramId", message.Id);
            cmd.Parameters.AddWithValue("@paramDateSent", message.DateSent);
            cmd.Parameters.AddWithValue("@paramBody", message.Body);
            cmd.Parameters.AddWithValue("@paramTo", message.To);
            cmd.Parameters.AddWithValue("@paramFrom", message.From);
            // Every new row is stored as unread, whatever message.Read holds.
            cmd.Parameters.AddWithValue("@paramRead", 0);

            var rowsAffected = cmd.ExecuteNonQuery();

            // 1 means the row was inserted; 0 means a row with that Id was already there and was
            // left unchanged.
            if (rowsAffected == 1)
            {
                Logger.Log(this, Level.Debug, $"[{message.To}] Successfully Inserted/Updated message [{message}]");
                return true;
            }
            else
            {
                Logger.Log(this, Level.Error, $"[{message.To}] FAILED to inserted/Updated message Return Value [{rowsAffected}] [{message}]");
                return false;
            }
        }

        /// <summary>
        /// This overload is outside the interface. It runs the single-message Add for each item and
        /// discards the results, so duplicates are not reported to the caller.
        /// </summary>
        public void Add(ICollection<InboundMessageData> messageList)
        {
            messageList.ForEach(m => Add(m));
        }

        public ICollection<InboundMessageData> GetAllMessages(DateTime startTime, DateTime endTime, int maxMessages, bool onlyUnread)
        {
            var list = new List<InboundMessageData>();

            // BETWEEN includes both the start time and the end time.
            var sql = @"   SELECT * FROM InboundMessages
                                    WHERE [DateSent] BETWEEN @paramStartTime AND @paramEndTime ";

            if (onlyUnread)
            {
                sql += "AND [Read] = @paramRead ";
            }

            // Rows come back oldest first, at most maxMessages of them; in SQLite a negative LIMIT
            // means no limit.
            sql += "ORDER BY [DateSent] ASC LIMIT @maxMessages";


            var cmd = new SQLiteCommand(sql, mConnection);

            cmd.Parameters.AddWithValue("@paramStartTime", startTime);
            cmd.Parameters.AddWithValue("@paramEndTime", endTime);
            cmd.Parameters.AddWithValue("@maxMessages", maxMessages);
            // The parameter is always bound but only referenced when onlyUnread is true, and then
            // !onlyUnread is false, which gives the filter Read = 0.
            cmd.Parameters.AddWithValue("@paramRead", !onlyUnread);


            // The using blocks dispose the reader and the command once the rows have been copied
            // into list.
            using (cmd)
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(LoadInboundRow(reader));
                }
            }

            return list;
        }

        public ICollection<InboundMessageData> GetLatestMessages(string phoneNumber)
        {
            var list = new List<InboundMessageData>();

            // The subquery finds the newest DateSent for the number. The outer query returns every
            // message to that number with exactly that timestamp, so a tie yields several rows and
            // an unknown number yields an empty list.
            var cmd = new SQLiteCommand(@"SELECT * FROM InboundMessages
                                        WHERE [To] = @paramNumber
                                        AND [DateSent] = (SELECT [DateSent] FROM InboundMessages WHERE [To] = @paramNumber ORDER BY [DateSent] DESC LIMIT 1)", mConnection);


            cmd.Parameters.AddWithValue("@paramNumber", phoneNumber);

            using (cmd)
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(LoadInboundRow(reader));
                }
            }

            return list;
        }

        public bool SetMessageRead(string id)
        {
            // The result is true even when no row has this Id; the affected-row count is only
            // logged.
            var cmd = new SQLiteCommand(@"UPDATE InboundMessages SET Read = 1 WHERE Id = @paramId", mConnection);
            cmd.Parameters.AddWithValue("@paramId", id);

            var rows = cmd.ExecuteNonQuery();
            Logger.Log(this, Level.Debug, $"[{id}] Updated Read value. Modified Rows [{rows}].");

            return true;
        }

        public bool SaveConfiguration(string configuration, string filePath)
        {
            // WriteAllText creates or overwrites the file. An exception from it propagates, so
            // true is returned only after the write succeeds.
            File.WriteAllText(filePath, configuration);
            Logger.Log(this, Level.Info, $"Successfully updated the local config file [{filePath}]");

            return true;
        }

        public string GetConfiguration(string filePath)
        {
            // A missing file gives null, whereas the in-memory repository returns an empty string.
            if (!File.Exists(filePath))
            {
                return null;
            }

            return File.ReadAllText(filePath);
        }

        public void Dispose()
        {
            // After this call the shared connection is released, so any later query on this
            // instance fails.
            mConnection?.Dispose();
        }

        /// <summary>
        /// Columns are read by position to match SELECT *, and a null Body is returned as null.
        /// </summary>
        private InboundMessageData LoadInboundRow(SQLiteDataReader reader)
        {
            return new InboundMessageData()
            {
                Id = reader.GetString(InboundMessageData.ColId),
                Body = reader.IsDBNull(InboundMessageData.ColBody) ? null : reader.GetString(InboundMessageData.ColBody),
                From = reader.GetString(InboundMessageData.ColFrom),
                To = reader.GetString(InboundMessageData.ColTo),
                DateSent = reader.GetDateTime(InboundMessageData.ColDateSent),
                Read = reader.GetBoolean(InboundMessageData.ColRead)
            };
        }
    }
}
