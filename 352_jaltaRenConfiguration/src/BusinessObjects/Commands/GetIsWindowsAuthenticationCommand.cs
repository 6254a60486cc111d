/*
 * Reports whether the enterprise is set to Windows authentication, read from LookUpManager when
 * the command executes.
 */
using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class GetIsWindowsAuthenticationCommand : CommandBase
    {
        public bool IsWindowsAuthentication { get; private set; }

        protected override void DataPortal_Execute()
        {
            try
            {
                // Any exception is logged and swallowed, so IsWindowsAuthentication keeps its
                // default false when the lookup fails.
                IsWindowsAuthentication = LookUpManager.Enterprise.AuthenticationType == jaltaRen.Common.AuthenticationType.Windows;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Exception, "Exception caught while attempting to determined whether the system was configured using Windows Authentication: {0}",e);
            }
        }
    }
}
