/*
 * Ensures five scheduling categories (holidays, overtime, time off, skills and employees) exist in
 * App.Categories and registers them with the application at fixed positions 0 to 4. All of the
 * work happens during construction: the constructor runs initialize once. For each category,
 * initialize looks it up by identifier, builds an empty one with a status message when it is
 * missing, and passes it to App.AddNewCategory. A shared isNew flag decides whether each of the
 * first four categories is added, while the employee category is added every time and under the
 * CCS section.
 */
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common.Logging;
using System;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.ObjectModel.Handlers
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Builds the first-time cache of server-side objects
    /// </summary>
    public class CCSDataHandler
    {
        /// <summary>
        /// Only the side effects matter here; the instance holds no state, and every lookup and add
        /// happens inside this call.
        /// </summary>
        public CCSDataHandler()
        {
            initialize();
        }

        private void initialize()
        {
            // Any failure is logged, and later categories are skipped.
            try
            {
                // Shared by all the blocks below. A block sets it when it had to build a category
                // and clears it after the add, so each block adds only what it just created.
                var isNew = false;

                var HolidayCategory = App.Categories.FindByID(App.HolidayCategoryIdentifier);
                
                if (HolidayCategory == null)
                {
                    App.ShowStatusMessage(null, Resources.Creating + " " + Resources.Holiday);
                    // The new category starts with an empty HolidayCollection. Its name uses the
                    // plural resource, while the status message above uses the singular one.
                    HolidayCategory = new Category(Resources.Holidays, App.HolidayCategoryIdentifier, new HolidayCollection(), Resources.holidayIcon16x16);
                    isNew = true;
                }
                

                // Only a newly built category is added; one already found in App.Categories is not
                // passed to AddNewCategory. Position 0 puts holidays first among these five.
                if (isNew)
                {
                    var args = new AddCategoryEventArgs(HolidayCategory);
                    args.Position = 0;
                    App.AddNewCategory(null, args);
                    // The reset is required because the flag carries into the next block; without
                    // it, an overtime category found by FindByID would be added again.
                    isNew = false;
                }

                var OvertimeCategory = App.Categories.FindByID(App.OvertimeCategoryIdentifier);
                if (OvertimeCategory == null)
                {
                    App.ShowStatusMessage(null, Resources.Creating + " " + Resources.Overtime);
                    OvertimeCategory = new Category(Resources.Overtimes, App.OvertimeCategoryIdentifier, new OvertimeCollection(), Resources.overtimeIcon16x16);
                    isNew = true;
                }

                if (isNew)
                {
                    var args = new AddCategoryEventArgs(OvertimeCategory);
                    args.Position = 1;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                var TimeOffCategory = App.Categories.FindByID(App.TimeOffCategoryIdentifier);
                if (TimeOffCategory == null)
                {
                    App.ShowStatusMessage(null, Resources.Creating + " " + Resources.TimeOff);
                    TimeOffCategory = new Category(Resources.TimeOffs, App.TimeOffCategoryIdentifier, new TimeOffCollection(), Resources.timeOffIcon16x16);
                    isNew = true;
                }

                if (isNew)
                {
                    var args = new AddCategoryEventArgs(TimeOffCategory);
                    args.Position = 2;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                var SkillCategory = App.Categories.FindByID(App.SkillCategoryIdentifier);
                if (SkillCategory == null)
                {
                    App.ShowStatusMessage(null, Resources.Creating + " " + Resources.Skill);
                    SkillCategory = new Category(Resources.Skills, App.SkillCategoryIdentifier, new SkillCollection(), Resources.skillIcon16x16);
                    isNew = true;
                }

                if (isNew)
                {
                    var args = new AddCategoryEventArgs(SkillCategory);
                    args.Position = 3;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                var EmployeeCategory = App.Categories.FindByID(App.EmployeeCategoryIdentifier);
                if (EmployeeCategory == null)
                {
                    App.ShowStatusMessage(null, Resources.Creating + " " + Resources.Employee);
                    EmployeeCategory = new Category(Resources.Employees, App.EmployeeCategoryIdentifier, new jaltaRen.Configuration.BusinessObjects.EmployeeCollection(), Resources.employeeIcon16x16);
                }
                // Unlike the four blocks above, this add runs whether the employee category was
                // found or built, and its args also carry App.CCSSectionIdentifier. Position 4
                // places it after skills.
                AddCategoryEventArgs e = new AddCategoryEventArgs(EmployeeCategory, App.CCSSectionIdentifier);
                    e.Position = 4;
                    App.AddNewCategory(null, e);

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller learns of the failure
                // only through the log entry.
                Logger.Log(Level.Exception, "Error in CCS Data Handler {0}", ex);
            }
        }
    }
}
