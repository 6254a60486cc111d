/*
 * Names database roles, server roles and a Fill, Update or Both mode. All are numbered implicitly
 * from 0, so reordering members changes their values.
 */
namespace jaltaRen.DataAccess
{
	public enum DatabaseRoles
	{
		db_accessadmin,
		db_backupoperator,
		db_datareader,
		db_datawriter,
		db_ddladmin,
		db_denydatareader,
		db_denydatawriter,
		db_executor,
		db_owner,
		db_securityadmin,
		db_public
	}

	public enum Mode
	{
		Fill,
		Update,
		Both
	
	}
	
	public enum ServerRoles
	{
		bulkadmin,
		dbcreator,
		diskadmin,
		processadmin,
		publicRole,
		securityadmin,
		serveradmin,
		setupadmin,
		sysadmin
	}
}
