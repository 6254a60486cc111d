using System;
using System.Linq;
using Csla;
using System.Linq.Expressions;
using System.Windows.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// This class implements a standard value converter to convert from Guids
    /// to entity names.
    /// </summary>
    public class GuidToEntityNameConverter : IValueConverter
    {
        #region Constructor
        /// <summary>
        /// Constructor for the converter.
        /// </summary>
        public GuidToEntityNameConverter() { }
        #endregion

        #region IValueConverter Member

        /// <summary>
        /// Method to convert a Guid to an entity name.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">conversion parameter</param>
        /// <param name="culture">culture to use</param>
        /// <returns>entity name</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Accepts either a Guid or a string that parses as one; anything else passes through
            // unchanged.
            if (value is Guid)
            {
                return GetEntityNameFromGuid((Guid)value);
            }

            Guid entity;
            if (value is String && Guid.TryParse(value.ToString(), out entity))
            {
                return GetEntityNameFromGuid(entity);
            }

            // not a guid, so just return the original.
            return value;
        }
        /// <summary>
        /// Not converting back.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type to convert</param>
        /// <param name="parameter">Conversion parameter</param>
        /// <param name="culture">Culture to use</param>
        /// <returns>the original value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Not supported
            return value;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Method to get the entity name from globally unique identifier.
        /// </summary>
        /// <param name="entityId">the entity id to use.</param>
        /// <returns>name of entity, or an empty string if it cannot be determined</returns>
        private static String GetEntityNameFromGuid(Guid entityId)
        {
            // Lookup order is employees, then call variables, then make-busy codes. The first
            // match wins when IDs collide.
            IEntity entity = null;
            try
            {
                // check the employees, and confirm is the guid matches an employee ID.
                entity = LookUpManager.EmployeeAll.FirstOrDefault(e => e.ID == entityId);

                if (entity == null)
                {

                    entity = LookUpManager.CallVariableAll.FirstOrDefault(c => c.ID == entityId);
                }

                if (entity == null)
                {
                    entity = LookUpManager.MakeBusyCodeAll.FirstOrDefault(m => m.ID == entityId);
                }


            }

            catch (Exception e)
            {
                // Lookup failures are logged and swallowed, so the binding shows an empty name
                // instead of throwing.
                string message = "GuidToEntityConverter - Failed to get entity from Guid [{0}] - {1}";
                Logger.Log(Level.Error, message, entityId, e);
            }

            // An unknown ID shows as an empty string, not as the Guid text.
            if (entity == null)
            {
                return String.Empty;
            }
            return entity.Name;

        }
        #endregion
    }
}
// EOF
