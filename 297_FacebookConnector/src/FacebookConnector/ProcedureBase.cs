/*
 * Drives one connector operation in four steps. PrepareRequest builds the settings row from
 * connection and request values, and CreateOperation maps an operation name to an IApiCommand.
 * LoadColumns runs a QueryRunner and records column names and writable columns. ReadPage then
 * turns the fetched rows into output records, with date filtering, column renaming and paging. The
 * fields carry state between these calls, so PrepareRequest must run first to set connection,
 * connectionSettings, limit, target and searchTerms. Paging state travels in the request value
 * rows@next as token|count; ReadPage writes it, and PrepareRequest and ReadPage both split it on
 * "|".
 */
using System;

namespace FacebookConnector
{
	class ProcedureBase
	{
		/// <summary>
		/// Rows read by LoadColumns and ReadPage; each entry is cast to IValueRecord.
		/// </summary>
		protected internal ItemList rows = new ItemList();
		/// <summary>
		/// Flat list of name pairs built by LoadColumns: the internal column name sits at even
		/// index 2j and the display name at 2j + 1.
		/// </summary>
		protected internal ItemList columns = new ItemList();
		/// <summary>
		/// Maps a writable column's name to its position in pendingRows.
		/// </summary>
		protected internal ParamCollection columnIndexes = new ParamCollection();
		/// <summary>
		/// Column records that are neither read-only nor named target or id.
		/// </summary>
		protected internal ItemList pendingRows = new ItemList();
		protected internal IOperationContext connection = null;
		protected internal IDataRow connectionSettings = null;
		protected internal string operationName = "";
		protected internal string target = "";
		protected internal string searchTerms = "";
		/// <summary>
		/// Row cap for ReadPage; 0 means no cap, since every limit check also requires limit &gt;
		/// 0.
		/// </summary>
		protected internal int limit = 0;
		/// <summary>
		/// Request parameter names that ParameterBinder.CopyRequestParameters copies into settings.
		/// </summary>
		protected internal static string[] QueryParameterNames ={ "OpeningBalance", "OpeningDate", "ActiveStatus", "StartModifiedDate", "EndModifiedDate", "StartTxnDate", "EndTxnDate" };
		/// <summary>
		/// ReadPage calls EC on this for every row, so it must be assigned before ReadPage runs.
		/// </summary>
		protected internal IDataRow parameters;

		/// <summary>
		/// Order matters here. Settings come from EI, then JM and ApplyConnectionSettings fill in
		/// connection-level values, and only then are request values such as include_entities and
		/// page written on top.
		/// </summary>
		protected internal void PrepareRequest(IOperationContext context)
		{
			connection = context;
			connectionSettings = context.EI();
			ConnectorHelpers.JM(context.EJ(), connectionSettings, false);
			ParameterBinder.ApplyConnectionSettings(context, connectionSettings, true);
			string value;
			if (!ConnectorHelpers.HM(context.Jd("include_entities")))
			{
				value = context.Jd("include_entities").ToLower();
				// After lower-casing, the accepted spellings are true, t and 1. Any other value
				// leaves include_entities unset rather than setting it to false.
				if (value.Equals("true") || value.Equals("t") || value.Equals("1"))
				{
					connectionSettings.EM("include_entities", "true");
				}
			}
			if (!ConnectorHelpers.HM(context.Jd("include_retweets")))
			{
				value = context.Jd("include_retweets").ToLower();
				if (value.Equals("true") || value.Equals("t") || value.Equals("1"))
				{
					connectionSettings.EM("include_retweets", "true");
				}
			}

			if (!ConnectorHelpers.HM(context.Jd("limit")))
			{
				// int.Parse throws on a non-numeric limit. When the request gives no usable limit,
				// the cap resets to 0, meaning unlimited.
				limit = int.Parse(context.Jd("limit"));
			}
			else
			{
				limit = 0;
			}

			// target and searchTerms are only overwritten when the request supplies them, so a
			// reused instance otherwise keeps its earlier values.
			if(!ConnectorHelpers.HM(context.Jd("target")))
			{
				target = context.Jd("target");
			}
			if (!ConnectorHelpers.HM(context.Jd("searchterms")))
			{
				searchTerms = context.Jd("searchterms");
			}

			operationName = context.Jd("operationname");
			if(!ConnectorHelpers.HM(connection.Jd("nextpagetoken")))
			{
				connectionSettings.EM("page", connection.Jd("nextpagetoken"));
			}
			if (!ConnectorHelpers.HM(connection.Jd("rows@next")))
			{
				// rows@next holds token|count, and only the token part becomes the url setting;
				// for example, "abc|20" sets url to "abc".
				connectionSettings.EM("url", ConnectorHelpers.EO(connection.Jd("rows@next"), "|")[0]);
			}

			// Checked after all settings are written, so a missing operation name throws
			// ApiException but leaves connectionSettings populated.
			if (ConnectorHelpers.HM(operationName))
			{
				throw new ApiException("The OperationName must be specified.");
			}
		}

		/// <summary>
		/// Matches the operation name exactly and case-sensitively. An unknown name, or one that
		/// passes HM, returns null, so callers must check the result. facebookUpdateEntity maps to
		/// PostToWall.
		/// </summary>
		public IApiCommand CreateOperation(string name)
		{
			IApiCommand command = null;
			if (!ConnectorHelpers.HM(name))
			{
				if (name.Equals("facebookDeleteEntity"))
				{
					command = new DeleteObjectAction();
				}
				else
				{
					if (name.Equals("facebookDeleteLike"))
					{
						command = new UnlikeAction();
					}
					else
					{
						if (name.Equals("facebookGetAccessToken"))
						{
							command = new AuthorizeAction();
						}
						else
						{
							if (name.Equals("facebookGetInsight"))
							{
								command = new InsightQuery();
							}
							else
							{
								if (name.Equals("facebookGetPermissions"))
								{
									command = new PermissionsQuery();
								}
								else
								{
									if (name.Equals("facebookGetRelationship"))
									{
										command = new RelationshipQuery();
									}
									else
									{
										if (name.Equals("facebookGetUserAuthorizationURL"))
										{
											command = new AuthorizationUrl();
										}
										else
										{
											if (name.Equals("facebookInsertComment"))
											{
												command = new CommentInsert();
											}
											else
											{
												if (name.Equals("facebookInsertEntity"))
												{
													command = new GenericInsert();
												}
												else
												{
													if (name.Equals("facebookInsertEvent"))
													{
														command = new EventInsert();
													}
													else
													{
														if (name.Equals("facebookInsertLike"))
														{
															command = new LikeInsert();
														}
														else
														{
															if (name.Equals("facebookInsertPost"))
															{
																command = new PostInsert();
															}
															else
															{
																if (name.Equals("facebookSearch"))
																{
																	command = new SearchQuery();
																}
																else
																{
																	if (name.Equals("facebookUpdateEntity"))
																	{
																		command = new PostToWall();
																	}
																	else
																	{
																		if (name.Equals("facebookUpdateEvent"))
																		{
																			command = new EventUpdater();
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			IApiCommand result = command;
			return result;
		}

		/// <summary>
		/// Runs a QueryRunner through G with the settings and sink, then builds columns,
		/// columnIndexes and pendingRows from rows. rows is cleared just before G runs, and the
		/// loop reads it only after G returns.
		/// </summary>
		public void LoadColumns(IRowSink sink)
		{
			ConnectionService service = (ConnectionService)connection.JR("language.service");
			IDataRow query = service.JJ("_query");
			connectionSettings.EM("connectionobject", ParameterBinder.GetConnectionObject(connection));
			connectionSettings.EM("query:table", query.Jz("table"));
			rows.Clear();

			((IOperationHost)connection).G(new QueryRunner(), connectionSettings, sink);
			columns.Clear();
			int index = 0;
			for (int i = 0; i < rows.Ed(); i++)
			{
				IValueRecord column = (IValueRecord)rows.EX(i);
				// Two entries per row keep the pair layout: with two rows, indexes 0 and 1 hold
				// the first row's internal and display names, and 2 and 3 hold the second's.
				columns.Eb(column.EE("other:internalcolumnname"), index++);
				columns.Eb(column.EE("columnname"), index++);
				bool readOnly = ConnectorHelpers.El(column.EE("isreadonly"), false);
				// Read-only columns, and columns named target or id in any letter case, are left
				// out of pendingRows.
				if (!(readOnly || column.EE("columnname").ToLower().Equals("target") || column.EE("columnname").ToLower().Equals("id")))
				{
					// The index stored is pendingRows' count before the Add, which is the position
					// the column is about to take.
					columnIndexes.Eb(column.EE("columnname"), pendingRows.Ed());
					pendingRows.Add(column);
				}
			}
		}

		/// <summary>
		/// Emits rows as output records and continues the count from the previous page, so the
		/// limit applies across pages.
		/// </summary>
		public void ReadPage()
		{
			int count = 0;

			if (!ConnectorHelpers.HM(connection.Jd("rows@next")))
			{
				// With rows@next = "abc|20", count starts at 20; with limit 25 the loop then stops
				// after 5 more emitted rows.
				count = int.Parse(ConnectorHelpers.EO(connection.Jd("rows@next"), "|")[1]);
			}

			// A date bound from the request takes priority; the settings value is used only when
			// Jd returns null.
			string time1 =  connection.Jd("fromdatetime") == null ? connectionSettings.Jz("fromdatetime") : connection.Jd("fromdatetime");
			string time2 = connection.Jd("todatetime") == null ? connectionSettings.Jz("todatetime") : connection.Jd("todatetime");

			DateTimeValue startRD = null;
			DateTimeValue endRD = null;
			if (!ConnectorHelpers.HM(time1))
			{
				startRD = ConnectorHelpers.Ef(time1, null);
			}
			if (!ConnectorHelpers.HM(time2))
			{
				endRD = ConnectorHelpers.Ef(time2, null);
			}

			for (int i = 0; i < rows.Ed(); i++)
			{
				IValueRecord row = (IValueRecord)rows.EX(i);

				//filtering
				string datetime = row.EE("facebook:created_time");
				// A row without a created time falls back to its updated time, and a row where
				// both pass HM bypasses the date filter.
				if (ConnectorHelpers.HM(datetime))
				{
					datetime = row.EE("facebook:updated_time");
				}
					
				if (!ConnectorHelpers.HM(datetime))
				{
					if (startRD != null)
					{
						DateTimeValue item_rd = ConnectorHelpers.Ef(datetime, null);
						// A row is skipped when startRD.ET(item_rd) is positive, or when
						// endRD.ET(item_rd) is zero or negative; skipped rows are not counted.
						if (startRD.ET(item_rd) > 0)
						{
							continue;
						}
					}
					if (endRD != null)
					{
						DateTimeValue item_rd = ConnectorHelpers.Ef(datetime, null);
						if (endRD.ET(item_rd) <= 0)
						{
							continue;
						}
					}

				}

				// Walks the pairs built by LoadColumns at indexes 2j and 2j + 1. For each pair it
				// calls JO with the display name and the internal value, then JQ with the internal
				// name. Pairs where either name passes HM are skipped.
				for (int j = 0; j < columns.Ed() / 2; j++)
				{
					string internalName = (string)columns.EG(j * 2);
					string columnName = (string)columns.EG((j * 2) + 1);
					if (!ConnectorHelpers.HM(internalName) && !ConnectorHelpers.HM(columnName))//if not empty
					{
						row.JO(columnName, row.EE(internalName));
						row.JQ(internalName);
					}
				}
				
				// Every parameter is passed to connection.Js again for each row, before the record
				// is built.
				string[] names = parameters.EC();
				for (int j = 0; j < names.Length; j++)
				{
					connection.Js(names[j], parameters.Jz(names[j]));
				}

				if (!ConnectorHelpers.HM(target))
				{
					row.JO("target", target);
				}
				if (!ConnectorHelpers.HM(searchTerms))
				{
					row.JO("searchterms", searchTerms);
				}
				// The record is filled from the row via Es before count increments, so count
				// includes this row when the next-page checks run.
				IValueRecord record = ((IRecordSource)connection.EE()).EX();
				record.EM(row.Es());
				count++;
				if (!ConnectorHelpers.HM(record.EI("nextpage", 1)))
				{
					connection.Js("nextpagetoken", record.EI("nextpage", 1));
					bool showNext = true;
					// rows@next is withheld once the cap is reached. For example, with limit 10
					// and count 10, nextpagetoken is still set but no rows@next is written.
					if (limit > 0 && limit - count <= 0)
					{
						showNext = false;
					}

					if (showNext)
					{
						// Uses the same token|count form that PrepareRequest and the start of this
						// method split.
						connection.Js("rows@next", record.EI("nextpage", 1) + "|" + count);
					}
				}

				connection.EM();
				// Stops once count reaches a positive limit; the comparison uses the carried-over
				// count, not just the rows emitted on this page.
				if (count >= limit && limit > 0)
				{
					break;
				}
			}
		}
	}
}
