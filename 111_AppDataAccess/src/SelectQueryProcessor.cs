/*
 * Runs SELECT and data-change statements and manages auto caching for them. ApplyColumnMetadata
 * attaches column information taken from the first cK found in the access chain. CheckJoinSupport
 * rejects joins unless the provider allows them. ConfigureAutoCache chooses between the base
 * behaviour, replication through CacheDisabled, or an error. ApplyCaching wraps the result for the
 * cache and records it in a bm. NormalizeStatement simplifies constant criteria, normalizes and
 * expands asterisks, and returns true when the statement was replaced.
 */
namespace App.DataAccess
{
	using System;
	using EvdeFen.Sql;

	internal class SelectQueryProcessor : QueryProcessorBase
	{

		protected internal override void ApplyColumnMetadata()
		{
			base.ApplyColumnMetadata();
			if (this.P.GetSelect() != null || this.P.GetInsert() != null || this.P.GetUpdate() != null || this.P.GetDelete() != null || this.P.GetUpsert() != null || this.P.GetGetDeleted() != null)
			{
				new dv(this.h).Modify(this.P);

				ColumnInfo[] columns = null;
				IDataAccess access = this.h.gr();
				// The chain is walked through GetNext only until the first cK; a lookup failure is
				// swallowed and db.Modify still runs with null columns.
				while (access != null)
				{
					if (access is cK)
					{
						try
						{
							cK columnSource = new cK(null);
							columnSource.SetConnection(this.h);

							SqlTable tableInfo = this.P.GetStatement().GetTable();
							if (null != tableInfo)
							{
								columns = columnSource.GetColumns(tableInfo.GetCatalog(), tableInfo.GetSchema(), tableInfo.GetName());
							}
						}
						catch (Exception)
						{
						}
						break;
					}
					access = access.GetNext();
				}

				new db(columns).Modify(this.P);
			}
		}

		protected internal override void CheckJoinSupport()
		{
			base.CheckJoinSupport();
			// The result of ry.uk is thrown here, so a join without IsJoinSupport does not
			// execute.
			if (this.P.GetSelect() != null && this.P.GetSelect().GetJoins().Size() > 0 && false == ConfigAccess.A.GetConfigAsBoolean(EvdeFen.Sql.DbOptions.IsJoinSupport))
			{
				throw ry.uk(402);
			}
		}

		protected internal override void ConfigureAutoCache()
		{
			// With a ReplicationTimeCheckColumn and a select, CacheQueryResult keeps the base path
			// and its absence sets CacheDisabled. Without that column, CacheQueryResult is
			// required or the call logs and throws.
			if (this.h.D("autocache") && AutoCache && null == this.P.GetGetDeleted())
			{
				if (false == StringUtil.Sc(ConfigAccess.A.GetConfigAsString(EvdeFen.Sql.DbOptions.ReplicationTimeCheckColumn))
				   && null != this.P.GetSelect())
				{
					if (this.h.D("CacheQueryResult"))
					{
						base.ConfigureAutoCache();
					}
					else
					{
						CacheDisabled = true;
					}
				}
				else
				{
					if (false == this.h.D("CacheQueryResult"))
					{
						this.h.x(ReplicationErrors.D("Auto Cache is not supported in this provider unless you also set CacheQueryResult. This is because incremental updates are not possible.", new object[0]), 1);
						throw new ReplicationException("SelectStatement", "Auto Cache is not supported in this provider unless you also set CacheQueryResult. This is because incremental updates are not possible.");
					}
					else
					{
						base.ConfigureAutoCache();
					}
				}
			} 
			else
			{
				base.ConfigureAutoCache();
			}
		}

		protected internal override IResultSet ApplyCaching(IResultSet result)
		{
			result = base.ApplyCaching(result);

			HostSettings cacheConnection = this.h.gM();

			if (this.h.D("autocache") && AutoCache && null == this.P.GetGetDeleted())
            {                
                bool skipCache = this.P.GetStatement() is SqlSelectStatement && sT.P((SqlSelectStatement)this.P.GetSelect());

                // Wrapping is skipped when sT.P flags the select or when replication was chosen
                // through CacheDisabled.
                if (skipCache == false && CacheDisabled == false)
                {
                    result = WrapWithCache(cacheConnection.e, result);
                }
            }

            // End of automatic caching
            bm rs = this.h.h();
            // An existing bm from this.h.h() is reused; otherwise one is created with the table
            // name, null when ajx is null, and registered.
            if (null == rs)
			{
				string tableName = null == ajx ? null : ajx.GetName();
				rs = new bm(this.h, tableName, this.P);
				this.h.dN(rs);
			}
			rs.n(result);
			return result;
		}

		protected internal override IResultSet FetchResult()
		{
			IDataAccess access = this.h.gr();
			SQLQuery query = new SQLQuery(this.P, this.GetCommandType());

			int behavior = this.GetBehavior();
			IResultSet result = access.ExecuteQuery(query, ajw, behavior);
			return result;
		}

		public override bool NormalizeStatement()
		{
			// The base result is ignored; ret reports only replacements made below.
			base.NormalizeStatement();
			bool ret = false;

			//  Check criteria for evaluation
			if (null != this.P.GetSelect())
			{
				sm.K(P.GetSelect());
	        }
	        
	        if(null != this.P.GetSelect())
	        {
				sm.W(this.P.GetSelect().GetColumns());
			}

			if ( this.P.GetSelect() != null && ConfigAccess.A.GetConfigAsBoolean(EvdeFen.Sql.DbOptions.AllowEvaluateCriteria, true)
				  && this.P.GetSelect().GetCriteria() != null
				  && this.P.GetSelect().GetCriteria().IsEvaluatable())
			{
				SqlValue result = this.P.GetSelect().GetCriteria().Evaluate();
				// A criterion evaluating to boolean false sets this.s to 2; one equal to true is
				// removed by rebuilding the select without criteria.
				if (result.GetValueType() == EvdeFen.Sql.SqlValueType.BOOLEAN && !result.GetValueAsBool(true))
				{
					this.s = 2; // Change request type.
				}
				else if (result.Equals(true))
				{
					SqlBuilder builder = EvdeFen.Sql.SqlBuilder.CreateBuilder();
					builder.SetStatement(this.P.GetSelect());
					builder.SetCriteria(null);
					L(SqlParser.Parse(builder.Build()));
					ret = true;
				}
			}

			EvdeFen.Sql.NormalizationOption option = QueryCommand.A();
			if (null != option)
			{
				EvdeFen.Sql.SqlStatement originalStatement = P.GetStatement();
				try
				{
					this.P.Normalize(option);
				}
				catch (Exception ex)
				{
					this.h.x(MessageFormatter.h("Warning: {0}", StringUtil.hK(ex)), 2);
				}
				// A change is detected by comparing statement references; a normalization
				// exception is only logged, leaving ret unchanged unless the statement was
				// swapped.
				if (object.ReferenceEquals(originalStatement, P.GetStatement()) == false)
				{
					ret = true;
				}
			}

			// Check star
			if (ConfigAccess.A.GetConfigAsBoolean(EvdeFen.Sql.DbOptions.ExpandAsteriskColumn) && null != ajx && false == StringUtil.Sc(ajx.GetName()))
			{
				SqlParser replaceParser = dK.L(this.P, this);
				// The statement is replaced only when the expanded parser differs by Equals.
				if (replaceParser.Equals(this.P) == false)
				{
					ret = true;
					L(replaceParser);
				}
			}

			return ret;
		}
	}

}
