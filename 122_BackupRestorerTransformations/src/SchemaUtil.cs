/*
 * Finds the XSD schema file to use for a given schema version by listing the versioned .xsd files
 * in the schema directory and picking the highest one not above the requested version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration;

namespace BackupRestorer.Transformations
{
	public static class SchemaUtil
	{
		public static string Get5_5SchemaPath()
		{
			return GetSchemaPathFor( new Version( 5, 5, 0, 0 ) );
		}

		public static string GetCurrentSchemaPath()
		{
			return GetSchemaPathFor( GetCurrentVersion() );
		}

		public static string GetSchemaPathFor( Version aVersion )
		{
			return CreateSchemaPathWith( GetHighestLessThanOrEqual( aVersion ?? GetCurrentVersion() ) );
		}

		private static Version GetHighestLessThanOrEqual( Version aVersion )
		{
			IList<Version> schemas = GetAvailableSchemas();
			return schemas.TakeWhile( aCurrentVersion => aCurrentVersion <= aVersion ).LastOrDefault() ?? schemas[ 0 ];
		}

		private static string CreateSchemaPathWith( Version aVersion )
		{
			return Path.Combine( GetSchemaDir(), aVersion + ".xsd" );
		}

		private static string GetSchemaDir()
		{
			string installDir = SettingsWrapper.GetInstallDir();
			return Path.Combine( !String.IsNullOrEmpty( installDir ) ? installDir : Directory.GetCurrentDirectory(), "Database\\Schemas\\" );
		}

		private static IList<Version> GetAvailableSchemas()
		{
			List<Version> versions =
				Directory.GetFiles( GetSchemaDir(), "*.xsd" )
					.Select( Path.GetFileNameWithoutExtension )
					.Select( aVersion => new Version( aVersion ) )
					.ToList();
			versions.Sort();
			return versions;
		}

		private static Version GetCurrentVersion()
		{
			Version retVal = VersionUtil.GetCurrentSchemaVersion();
			return GetHighestLessThanOrEqual( retVal );
		}
	}
}
