/*
 * Saves pending Entity Framework changes and, after a concurrency conflict, reloads the
 * conflicting entry and tries again until a save completes. It returns the number of affected
 * rows; a result of zero only adds a warning.
 */
using IZenvafenDataContext = Elderix.DralelioConfig.Models.EntityFramework.IZenvafenDataContext;
using Elderix.RenvoVik.Models.EntityFramework;
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Web;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Infrastructure
{
  public static class EntityFrameworkExtensions
  {
    public static int SaveChangesSafe(this IZenvafenDataContext context)
    {
      Token methodToken = new Token("EntityFrameworkExtensions.SaveChangesSafe");

      int changes = 0;
      bool loop = false;

      do
      {
        try
        {
          Logger.Log(Level.DEBUG, methodToken, "Saving changes to EF database...");
          changes = context.SaveChanges();
          loop = false;
          Logger.Log(Level.DEBUG, methodToken, "Saved changes. {0} rows affected.", changes);

          if (changes == 0)
          {
            Logger.Log(Level.WARN, methodToken, "Zero rows affected while saving changes to EF database");
            loop = false;
          }
        }
        catch (DbUpdateConcurrencyException ex)
        {
          // Reload replaces the entry's values with the database values before the retry; Single
          // needs exactly one conflicting entry and throws otherwise.
          loop = true;
          Logger.Log(Level.WARN, methodToken, "Error saving changes due to a concurrency exception. Retrying...");
          ex.Entries.Single().Reload();
        }
      } while (loop == true);


      return changes;
    }
  }
}
