using EvdeFen.Sql;
using EvdeFen.Sql.DataServices;
using Oz;
using Oz.Sql;
using System;
using System.Data.SqlClient;
using System.Xml.Schema;

namespace dno160F {
	internal class Npc {
		/// <summary>
		/// Keys are fully qualified operation names in upper case and values are the types
		/// registered for them; the constructor adds 17 entries.
		/// </summary>
		public static Lt<string, System.Type> j = new Lt<string, System.Type>();
		public static Lt<string, System.Type> q = null;
		public static EvdeFen.Sql.DbOptionBuilder ben = new EvdeFen.Sql.DbOptionBuilder();

		/// <summary>
		/// Builds a chain in which each wrapper takes the previous one as its inner IDataAccess: yg
		/// at the core, then yh, then JJ only when mode is BZ.C, with Av outermost. Every call
		/// returns a new chain.
		/// </summary>
		public static IDataAccess I(BZ mode) {
			IDataAccess source = null;
			if (mode == BZ.C) {
				source = new yg(null);
				IDataAccess cached = new yh(source);
				IDataAccess joined = new JJ(cached);
				IDataAccess access = new Av(joined);
				return access;
			} else {
				source = new yg(null);
				IDataAccess cached = new yh(source);
				IDataAccess access = new Av(cached);
				return access;
			}
		}

		static Npc() {
			ben.Config(EvdeFen.Sql.DbOptions.IsBulkModeSupport, true);
			ben.Config(EvdeFen.Sql.DbOptions.IsJoinSupport, true);
			ben.Config(EvdeFen.Sql.DbOptions.NormalizationOptions, EvdeFen.Sql.NormalizationOption.DEFAULT_NORMALIZATIONS);
			// There are two literal date patterns: a full timestamp with milliseconds and offset,
			// and a plain date.
			ben.Config(EvdeFen.Sql.DbOptions.LiteralDateFormats, new string[] {"yyyy-MM-dd'T'HH:mm:ss.fffzzz",
				"yyyy-MM-dd"});
			ben.Config(EvdeFen.Sql.DbOptions.TableValuedParameters, new string[] {"Filter",
				"QueryOptions",
				"InlineColumns",
				"InlineData",
				"DirectUrl"});
			ben.Config(EvdeFen.Sql.DbOptions.ADOOpsTableAliasAsPrefix, true);
			ben.Config(EvdeFen.Sql.DbOptions.UseUnconventionalAggregation, new string[] {"CreateSavedSearchSchema.RSB"});
			ben.Config(EvdeFen.Sql.DbOptions.QueryEvaluation, new NpB());
			ben.Config(EvdeFen.Sql.DbOptions.StatementOptions, new string[] {"COUNT"});
			// Both candidate column names are passed in one comma-separated string.
			ben.Config(EvdeFen.Sql.DbOptions.ReplicationTimeCheckColumn, "LastModifiedDate,LastModified");
			ben.Config(EvdeFen.Sql.DbOptions.ReplicationSupportDeleted, true);
			ben.Config(EvdeFen.Sql.DbOptions.CheckCacheUseParentId, true);
			ben.Config(EvdeFen.Sql.DbOptions.SourceResolvesAliases, true);
			ben.Config(EvdeFen.Sql.DbOptions.SupportsDateLiterals, true);
			j.E("MELMETRO.NETSUITEADOOPS.GETCONSOLIDATEDEXCHANGERATE", typeof(NcS));
			j.E("MELMETRO.NETSUITEADOOPS.CREATESAVEDSEARCHSCHEMA", typeof(NcF));
			j.E("MELMETRO.NETSUITEADOOPS.DELETE", typeof(Ncr));
			j.E("MELMETRO.NETSUITEADOOPS.EXECUTELOGOUT", typeof(Ncp));
			j.E("MELMETRO.NETSUITEADOOPS.EXECUTEOPERATION", typeof(Ncv));
			j.E("MELMETRO.NETSUITEADOOPS.EXECUTESAVEDSEARCH", typeof(Ncw));
			j.E("MELMETRO.NETSUITEADOOPS.GETCUSTOMFIELDINFORMATION", typeof(NcL));
			j.E("MELMETRO.NETSUITEADOOPS.GETCUSTOMRECORDINFORMATION", typeof(NcJ));
			j.E("MELMETRO.NETSUITEADOOPS.GETDELETED", typeof(Nck));
			j.E("MELMETRO.NETSUITEADOOPS.GETPOSTINGTRANSACTIONSUMMARY", typeof(Nct));
			j.E("MELMETRO.NETSUITEADOOPS.GETTRANSACTIONS", typeof(NcZ));
			j.E("MELMETRO.NETSUITEADOOPS.INSERT", typeof(Npq));
			j.E("MELMETRO.NETSUITEADOOPS.LISTCOLUMNS", typeof(NpN));
			j.E("MELMETRO.NETSUITEADOOPS.LISTTABLES", typeof(Nph));
			j.E("MELMETRO.NETSUITEADOOPS.SELECT", typeof(NpA));
			j.E("MELMETRO.NETSUITEADOOPS.UPDATE", typeof(Npr));
			j.E("COREOPS.CREATESCHEMA", typeof(BL));
		}
	}
}
