/*
 * Registers a category with the application and asks it to be added. An existing category with the
 * same identifier is reused; otherwise a new one is built from the given source factory. The add
 * request carries a position, a tree-visibility flag, a large image and, optionally, a section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using loc = YourSiteExplorer.Properties.Resources;
using drawing = System.Drawing;

namespace YourSiteExplorer.ObjectModel.Handlers
{
    public static class CategoryDataHandlerFactory
    {
        public static void CreateCategory(object sender, Guid aIdentifier, string aName, drawing.Image aImage,
                                          int aPosition, bool aShowInTree, Func<IList> aCategorySourceCreator, Guid sectionIdentifier)
        {
            // The large image is passed as null, so the add request sets the category's LargeImage
            // to null.
            CreateCategory(sender,aIdentifier, aName, aImage, aPosition, aShowInTree, null, aCategorySourceCreator, sectionIdentifier);
        }

        /// <summary>
        /// Creates a new category
        /// </summary>
        public static void CreateCategory(object sender, Guid aIdentifier, string aName, drawing.Image aImage, int aPosition, bool aShowInTree, drawing.Image aLargeImage, Func<IList> aCategorySourceCreator, Guid sectionIdentifier)
        {
            // check to see if this category has been created previously
            var category = App.Categories.FindByID(aIdentifier);
            // The source factory is invoked, and the status message shown, only when no category
            // with this identifier is registered yet.
            if (category == null)
            {
                App.ShowStatusMessage(sender, loc.Creating + " " + aName);
                category = new Category(aName, aIdentifier, aCategorySourceCreator(), aImage);
            }

            // Create the addCatEvent
            if (sectionIdentifier == Guid.Empty)
            {
                // Guid.Empty means no section was given, so the args are built without a section
                // identifier; the nested initializer sets LargeImage on the args' Category.
                App.AddNewCategory(sender, new AddCategoryEventArgs(category) { Position = aPosition, ShowInTree = aShowInTree, Category = { LargeImage = aLargeImage } });
            }
            else
            {
                App.AddNewCategory(sender, new AddCategoryEventArgs(category, sectionIdentifier) { Position = aPosition, ShowInTree = aShowInTree, Category = { LargeImage = aLargeImage } });
            }
        }
    }
}
