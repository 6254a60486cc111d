using Elderix.DralelioConfig.Models.EntityFramework;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Elderix.DralelioConfig.Models
{
	/// <summary>
	/// These extension methods are specific to EF6 and will only work with the IccmDataContext interface defintion
	/// </summary>
	public static class EntityFrameworkExtensions
	{
		/// <summary>
		/// Saves EF6 data context changes to the database, using a retry if an concurrency error is encountered
		/// </summary>
		/// <param name="context"></param>
		/// <returns>The number of rows affected by the save</returns>
		public static int SaveChangesSafe(this IZenvafenDataContext context)
		{
			var logToken = new Token("EntityFrameworkExtensions.SaveChangesSafe");
			int rows = 0;
			bool rerun = false;

			do
			{
				try
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, logToken, "Saving changes to EF database...");

					rows = context.SaveChanges();
					rerun = false;

					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, logToken, "Saved changes. {0} rows affected.", rows);

					if (rows == 0)
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, logToken, "Zero rows affected while saving changes to EF database");
						rerun = false;
					}
				}
				catch (DbUpdateConcurrencyException ex)
				{
					rerun = true;
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, logToken, "Error saving changes due to a concurrency exception. Retrying...");

					var entry = ex.Entries.Single();
					entry.Reload();
				}

			} while (rerun);

			return rows;
		}
	}
}
