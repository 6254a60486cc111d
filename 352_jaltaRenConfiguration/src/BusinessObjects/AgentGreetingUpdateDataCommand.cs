/*
 * Reconciles one employee's stored PreAnnounce records with a supplied list, running on the
 * server. It loads every stored record for the employee and keeps those that equal an item in the
 * list. It deletes the rest and saves each list item that has no stored match. When a deleted
 * record's name equals the optional file name, the audio file at that record's path is also
 * removed from disk, and any failure there is logged rather than thrown. The action name is used
 * only in the trace log lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Csla;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class AgentGreetingUpdateDataCommand : Csla.CommandBase
    {
        /// <summary>
        /// Desired final set of greetings for the employee; items with no stored equal are treated
        /// as new and saved.
        /// </summary>
        readonly List<PreAnnounce> mUpdatedModel;
        readonly Guid mEmployeeGuid;
        readonly string mActionName;
        /// <summary>
        /// Stays null when the three-argument constructor is used.
        /// </summary>
        readonly string mFileToDelete;

        public AgentGreetingUpdateDataCommand(List<PreAnnounce> updatedModel, Guid employeeGuid, string actionName)
        {
            mUpdatedModel = updatedModel;
            mEmployeeGuid = employeeGuid;
            mActionName = actionName;
        }
        public AgentGreetingUpdateDataCommand(List<PreAnnounce> updatedModel, Guid employeeGuid, string actionName, string fileToDelete)
        : this (updatedModel, employeeGuid, actionName)
        {
            mFileToDelete = fileToDelete;
        }

        /// <summary>
        /// ForceRunServer makes the data portal run this on the server side, where the database and
        /// the audio files are reached.
        /// </summary>
        [Csla.ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Logger.Log(this, Level.Trace, "Updating agent greeting with action {0} for {1}", mActionName, mEmployeeGuid);

            PreAnnounceCollection existingPreAnnounces = new PreAnnounceCollection();
            var allExistingPreAnnounces = existingPreAnnounces
                .Where(PreAnnounce.Properties.EmployeeId, mEmployeeGuid)
                .Load();

            // A stored record is kept when any item of the updated list is Equals to it, so what
            // counts as "the same greeting" is decided by PreAnnounce.Equals.
            var recordingsToKeep = allExistingPreAnnounces.Where(a => mUpdatedModel.Any(n => n.Equals(a))).ToList();

            var deleteList = allExistingPreAnnounces.Where(a => !recordingsToKeep.Contains(a)).ToList();
            // Example: stored {A, B} and list {B, C} give keep {B}, delete {A} and add {C}.
            var additionalList = mUpdatedModel.Where(n => !recordingsToKeep.Any(n.Equals)).ToList();

            // Records are deleted through the collection that loaded them, before any audio file
            // is touched.
            existingPreAnnounces.Delete(deleteList);
            foreach (var preAnnounce in deleteList)
            {
                Logger.Log(this, Level.Trace, "Deleting agent greeting for employee [{0}] - {1}", mEmployeeGuid, preAnnounce);
                // Only the deleted record whose Name matches mFileToDelete has its file removed;
                // the other deleted records keep their files.
                if (mFileToDelete == preAnnounce.Name)
                {
                    // A file error is logged with the exception and the loop goes on, so the
                    // remaining deletions and the additions still run.
                    try
                    {
                        string fileNamePath = preAnnounce.GetFilePath();
                        if (File.Exists(fileNamePath))
                        {
                            Logger.Log(this, Level.Trace, "Deleting agent greeting audio file [{0}] for employee [{1}]", mFileToDelete, mEmployeeGuid);
                            File.Delete(fileNamePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Error while deleting agent greeting audio file [{0}] for employee [{1}] - {2}",
                            preAnnounce.Name, preAnnounce.EmployeeId, ex);
                    }
                }
            }

            foreach (var preAnnounce in additionalList)
            {
                Logger.Log(this, Level.Trace, "Adding agent greeting for employee [{0}] - {1}", mEmployeeGuid, preAnnounce);
                // Each new greeting is saved on its own; nothing here groups these saves with the
                // deletions above.
                preAnnounce.Save();
            }

            Logger.Log(this, Level.Trace, "Updated agent greeting with action {0} for {1}", mActionName, mEmployeeGuid);
        }
    }
}
