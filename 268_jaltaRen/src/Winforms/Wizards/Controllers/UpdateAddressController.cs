/*
 * Wizard controller that forwards address update, server info and cleanup requests to its
 * UpdateAddressState.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.States;

namespace jaltaRen.WinForms.Wizards.Controllers
{
    public class UpdateAddressController : ControllerBase
    {
        public UpdateAddressController(Navigator navigator) : base(navigator) {}
        /// <summary>
        /// Unlike the other wizard controllers shown, this State is public, so code outside the
        /// class can reach the UpdateAddressState; a state of another type gives null.
        /// </summary>
        public UpdateAddressState State
        {
            get
            {
                return (base.State as UpdateAddressState);
            }
        }

        /// <summary>
        /// All six arguments, the password included, go to the state unchanged.
        /// </summary>
        public void StartUpdateAddress(string newEnterpriseAddress, string newSqlServerAddress, bool isDefault, 
			    bool intefratedSecurity, string userName, string password)
        {
            State.StartUpdateAddress(newEnterpriseAddress, newSqlServerAddress, isDefault, intefratedSecurity, userName, password);
        }

        public void StartGetServerInfo()
        {
            State.StartGetServerInfo();
        }
        /// <summary>
        /// Do the finish stuff that we have to do.
        /// </summary>
        public void FinishUpdateAddress()
        {
            State.CleanUpState();
        }
    }
}
