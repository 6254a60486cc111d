/*
 * Bulk-creates configuration entities for a numeric range and reports how many were saved and
 * which failed. Run makes one new entity for each number from Info.Start to Info.End, and a
 * subclass's PopulateEntity fills it in. DataPortal_Execute then saves every collection and calls
 * SavePostOp. Known save exceptions are turned into FailedRecord entries on Result. The finally
 * block always merges each collection's own FailedRecords and derives InsertedRecordCount from the
 * range size.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using jaltaRen.Configuration.BusinessObjects.Messages;
	using jaltaRen.Configuration.BusinessObjects.MediaSync;
	using jaltaRen.Configuration.BusinessObjects.QuickSetup;
	
	using jaltaRen.Framework.Common.Collections;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.Framework.Common.Utils;

	using Csla;
	using Csla.Validation;

	[Serializable]
	abstract class QuickSetUpCommand<I, T, C> : CommandBase
		where I : QuickSetupInfoBase<I>
		where T : EntityCollection<T, C>, IEntityCollection, new()
		where C : Entity<C>
	{
		#region Fields

		/// <summary>
		/// Property names that FindReportingNumber looks for, by exact match, on a failed entity to
		/// read its reporting number.
		/// </summary>
		private static readonly System.Collections.Generic.List<string> mReportingFieldNames = new System.Collections.Generic.List<string>{
			"Reporting", "Dialable"
		};

		#endregion

		/// <summary>
		/// Populate entity properties
		/// </summary>
		protected abstract void PopulateEntity(int aEntityNumber, C aEntity);

		/// <summary>
		/// Result is created here so the catch blocks and the finally block in DataPortal_Execute
		/// can add to it.
		/// </summary>
		internal QuickSetUpCommand(I aInfo)
		{
			this.Info = aInfo;
			this.Result = new QuickSetUpResponse();
		}

		#region Properties

		/// <summary>
		/// Result of quick setup
		/// </summary>
		public QuickSetUpResponse Result
		{
			get;
			private set;
		}

		/// <summary>
		/// Information required to create entities
		/// </summary>
		public I Info
		{
			get;
			private set;
		}

		#endregion

		/// <summary>
		/// Run calls this overload when the range bounds are long at runtime. It does nothing here,
		/// so only subclasses that override it populate entities for long ranges.
		/// </summary>
		protected virtual void PopulateEntity(long aEntityNumber, C aEntity)
		{ }

		/// <summary>
		/// Runs only after every collection has saved without throwing. An exception it throws is
		/// handled by the same catch blocks as the save.
		/// </summary>
		protected virtual void SavePostOp(List<IEntityCollection> aEntityCollections)
		{ }

		/// <summary>
		/// Because i is dynamic, the PopulateEntity overload is picked at runtime from the type of
		/// Info.Start: int goes to the abstract overload, long to the virtual one. The range is
		/// inclusive, so Start 1 and End 3 give three entities. Overrides may return more than one
		/// collection.
		/// </summary>
		protected virtual List<IEntityCollection> Run()
		{
			var lEntityCollection = new T();

			for (dynamic i = Info.Start; i <= Info.End; i++)
			{
				var lEntity = Entity<C>.New();
				this.PopulateEntity(i, lEntity);
				lEntityCollection.Add(lEntity);
			}

			return new List<IEntityCollection> { lEntityCollection };
		}

		#region DataPortal_Execute
		/// <summary>
		/// Entry Point into the save process.
		/// Builds the entities and saves all collections
		/// </summary>
		protected sealed override void DataPortal_Execute()
		{
			// Run is called inside this timing block but before the try. An exception while
			// building entities therefore escapes without reaching the finally block that sets
			// InsertedRecordCount.
			using (new DebugStopWatch(String.Format("Saving quick collection {0} took:", this.GetType()), Level.Debug))
			{
				var lEntityCollections = this.Run();
				var lUnexpectedError = false;

				try
				{
					// Collections save in list order. The first throw skips the remaining
					// collections and SavePostOp.
					lEntityCollections.ForEach(col => col.SaveCollection());
					this.SavePostOp(lEntityCollections);
				}
				catch (ValidationException lVException)
				{
					Logger.Log(Level.Error, "{0} {1}", "Validation Errors", lVException);
					var lBuilder = new StringBuilder();
					
					foreach (IEntityCollection lEntityCollection in lEntityCollections)
					{
						foreach (IEntity lEntity in lEntityCollection)
						{
							if (!lEntity.IsValid)
							{
								// Only the first prioritized broken rule is reported. This relies
								// on an invalid entity having at least one broken rule.
								var lRuleDescription = lEntity.PrioritizedBrokenRules[0].Description;
								this.Result.FailedRecord.Add(
									new FailedRecord(lEntity.ID, lEntity.GetType().Name, lEntity.Name,
									                 QuickSetUpCommand<I, T, C>.FindReportingNumber(lEntity),
									                 new ValidationException(lRuleDescription, lVException))
									);

								lBuilder.AppendLine(lEntity.Name + " - " + lRuleDescription);
							}
						}
					}

					Logger.Log(Level.Error, "{0} {1}", "Validation Errors - " + lBuilder, lVException);
				}
				catch (MediaServerUniquenessException lMediaServerUniquenessEx )
				{
					Logger.Log(Level.Error, "{0} {1}", "MediaServerUniquenessException Errors", lMediaServerUniquenessEx);
					// Failed records are carried in the exception's Data dictionary; values that
					// are not FailedRecord are ignored.
					this.Result.FailedRecord.AddRange(lMediaServerUniquenessEx.Data.Values.OfType<FailedRecord>());
				}
				catch (UniqueConstraintException lUcEx)
				{
					Logger.Log(Level.Error, "UniqueConstraint Errors {0}", lUcEx);
					this.Result.FailedRecord.AddRange(lUcEx.Data.Values.OfType<FailedRecord>());
				}
				catch (ConfigException cfEx)
				{
                    Logger.Log(Level.Error, "ConfigException Errors {0}", cfEx);
                    // Each carried record is copied, with its error replaced by one holding the
                    // exception's friendly message.
                    cfEx.Data.Values.OfType<FailedRecord>().ForEach(fr => this.Result.FailedRecord.Add(new FailedRecord(
						fr.ID,
                        fr.DeviceName,
                        fr.Name,
                        fr.Reporting,
                        new ConfigException(cfEx.GetFriendlyErrorMessage())
					)));
				}
				catch (Exception lEx)
				{
					Logger.Log(Level.Error, "Error during Quick Setup {0}", lEx);
					// Any other exception is only logged; the flag forces InsertedRecordCount to
					// zero in the finally block.
					lUnexpectedError = true;
				}
				finally
				{
					// The size of the inclusive range is computed with dynamic arithmetic so int
					// and long bounds both work; it is cast to int below.
					var lInsertedRecords = (((dynamic)Info.End - Info.Start) + 1);

					// Per-collection failures are added even after an exception, so the count
					// below subtracts both kinds.
					foreach (
						var lFailedRecord in
							lEntityCollections.SelectMany(lEntityCollection => lEntityCollection.FailedRecords))
					{
						this.Result.FailedRecord.Add(lFailedRecord);
					}

					// Inserted is the range size minus all collected failures, e.g. 5 - 2 gives 3,
					// or none when an unexpected error stopped the save.
					this.Result.InsertedRecordCount = lUnexpectedError ? 0 : (int)lInsertedRecords - this.Result.FailedRecord.Count;
				}
			}
		}

		/// <summary>
		/// Reads the public Reporting or Dialable property through reflection, whichever is matched
		/// first, and returns an empty string when neither exists. The cast assumes the property
		/// holds a string.
		/// </summary>
		private static string FindReportingNumber(IEntity aEntity)
		{
			var lType = aEntity.GetType();
			var lMatched = lType.FindMembers(System.Reflection.MemberTypes.Property,
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy, 
				(aMemberInfo, aFilterCriteria) => mReportingFieldNames.Contains(aMemberInfo.Name), 
				string.Empty);
			
			if (lMatched.Length > 0)
			{
				return (string)lType.InvokeMember(lMatched[0].Name,
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.GetProperty,
					null, aEntity, null);
			}
			
			return string.Empty;
		}
		#endregion
	}
}
