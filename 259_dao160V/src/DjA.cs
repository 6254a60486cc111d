namespace dao160V {
	using System;
	using EvdeFen.Sql;

	/// <summary>
	/// This is a marker class to allow correct searching of assembly.
	/// </summary>
	internal class DjA {
		#region Public Static Final Fields
		/// <summary>
		/// Mapping between custom configurations and their associated types.
		/// </summary>
		public static wn<string, System.Type> j = new wn<string, System.Type>();

		/// <summary>
		/// Reverse mapping between type and configuration string.
		/// </summary>
		public static wn<string, System.Type> N = null;

		/// <summary>
		/// Default configuration options passed into the DBAccess service for initialization.
		/// </summary>
		public static DbOptionBuilder l = new DbOptionBuilder();
		#endregion

		#region Static Constructor
		static DjA() {
			// OAuth is enabled for every operation through "*". The token is taken from the
			// connection itself.
			l.Config(DbOptions.UseOAuth, "*");
			l.Config(DbOptions.HasEmbeddedOAuthToken, true);

			l.Config(DbOptions.NormalizationOptions, NormalizationOption.DEFAULT_NORMALIZATIONS);
			// Date-times are read in ISO form without a time zone, for example
			// "2013-01-01T00:00:00".
			l.Config(DbOptions.DateTimeFormats, new string[] { "yyyy-MM-dd'T'HH:mm:ss" });
			l.Config(DbOptions.ADOOpsTableAliasAsPrefix, false);
			l.Config(DbOptions.CustomCreateSchemaProcedure, new string[] { "CreateCustomSchema.RSB" });
			l.Config(DbOptions.SupportsDateLiterals, true);

			// Procedure names map to handler types. The keys are upper case and are matched as
			// written here.
			DjA.j.j("MELMETRO.GOOGLEANALYTICSADOOPS.CREATESCHEMA", typeof(DjD));
			DjA.j.j("MELMETRO.GOOGLEANALYTICSADOOPS.GETANALYTICSDATA", typeof(Djb));
			DjA.j.j("MELMETRO.GOOGLEANALYTICSADOOPS.OAUTH", typeof(Djt));
			DjA.j.j("MELMETRO.GOOGLEANALYTICSADOOPS.TESTCONNECTION", typeof(Djy));
			DjA.j.j("MELMETRO.GOOGLEANALYTICSOPS.CLOSEHTTPCONNECTION", typeof(DK));
		}
		#endregion

		#region Set up DataAccess object
		public static IDataAccess a(sK settings) {
			// Each layer wraps the previous one; the last one built is the outermost and is
			// returned. settings is not used.
			IDataAccess baseAccess = new Rq(null);
			IDataAccess firstLayer = new Rj(baseAccess);
			IDataAccess secondLayer = new sq(firstLayer);
			IDataAccess thirdLayer = new GX(secondLayer);
			IDataAccess result = thirdLayer;
			return result;
		}
		#endregion
	}
}
