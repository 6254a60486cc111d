-- Lets the local system account create databases (SqlUtility.TryCreateLoginAndGrantDbCreatorRights,
-- "Grant created user for installation to create a database"): its Windows login is created when
-- missing and added to the dbcreator server role. {0} is the account name the code formats in.
IF NOT EXISTS (SELECT * FROM sys.server_principals WHERE name = N'{0}')
    CREATE LOGIN [{0}] FROM WINDOWS;
EXEC sp_addsrvrolemember N'{0}', N'dbcreator';
