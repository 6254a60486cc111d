-- Lets the local system account create databases (SqlUtility.TryCreateLoginAndGrantDbCreatorRights,
-- "Grant created user for installation to create a database"): its Windows login is created when
-- missing and added to the dbcreator server role. {{0}} is the account name the code formats in as a
-- literal (quotes doubled), {{1}} the same name as an identifier (closing brackets doubled).
IF NOT EXISTS (SELECT * FROM sys.server_principals WHERE name = N'{0}')
    CREATE LOGIN [{1}] FROM WINDOWS;
EXEC sp_addsrvrolemember N'{0}', N'dbcreator';
