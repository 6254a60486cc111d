-- Adds the local system account to the db_owner role in the ZENVAFENData and ZENVAFENStatisticalData
-- databases (SqlUtility.TryGrantUserDbOwnerRightsToZENVAFENDataAndZENVAFENStatisticalData), a user for
-- its login being created in each when missing. {{0}} is the account name the code formats in as a literal
-- (quotes doubled), {{1}} the same name as an identifier (closing brackets doubled).
USE [ZENVAFENData];
IF NOT EXISTS (SELECT * FROM sys.database_principals WHERE name = N'{0}')
    CREATE USER [{1}] FOR LOGIN [{1}];
EXEC sp_addrolemember N'db_owner', N'{0}';
USE [ZENVAFENStatisticalData];
IF NOT EXISTS (SELECT * FROM sys.database_principals WHERE name = N'{0}')
    CREATE USER [{1}] FOR LOGIN [{1}];
EXEC sp_addrolemember N'db_owner', N'{0}';
