/*
 * Wizard controller that hands support package settings to its CreateSupportPackageState and asks
 * that state to start or clean up the work.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.States;

namespace jaltaRen.WinForms.Wizards.Controllers
{
    public class CreateSupportPackageController : ControllerBase
    {
        public CreateSupportPackageController(Navigator navigator)
            : base(navigator) { }
        #region Protected Properties

        /// <summary>
        /// The as cast gives null if the navigator's state is of another type, and each method here
        /// would then throw NullReferenceException.
        /// </summary>
        protected new CreateSupportPackageState State
        {
            get
            {
                return base.State as CreateSupportPackageState;
            }
        }
        #endregion

        /// <summary>
        /// All five values are stored on the state before StartCreateSupportPackage is called, so
        /// they are in place when it runs.
        /// </summary>
        public void StartCreateSupportPackage(string packageName, string pathontheLocalMachine, DateTime[] selectedDate, bool keepPackageAtServer, string[] additionalFilesPath)
        {
            State.SupportPackageName = packageName;
            State.KeepPackageAtServer = keepPackageAtServer;
            State.SupportPackagePathonLocalMachine = pathontheLocalMachine;
            State.SelectedDate = selectedDate;
            State.AdditionalFilesPath = additionalFilesPath;
            State.StartCreateSupportPackage();
        }

        public void FinshCreateSupportPackage()
        {
            State.CleanUpState();
        }
    }
}
