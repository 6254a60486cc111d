using System.Collections.ObjectModel;
using AgentControlExtension.Models;
using AgentControlExtension.ViewModels;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;

namespace AgentControlExtension
{
    /// <summary>
    /// The agent control feature's set-account-code and request-help actions (part of the Feature
    /// written from its callers), apart because their popover view models do not build yet.
    /// </summary>
    public partial class Feature
    {
        partial void AddSetAccountCodeAction(IExtensionHost host, ObservableCollection<IContentInformation> actions)
        {
            SetAccountCodeAction = AgentSidebarFactory.CreateCommandAction(ActionName.SetAccountCode, Properties.Resources.SetAccountCode, ActionGlyph,
                () => new AccountCodesViewModel(host, Extension.Instance.EmployeeAssistant), () => Properties.Resources.SetAccountCodeInfo, OpenPopover);
            actions.Add(SetAccountCodeAction);
        }

        partial void AddRequestHelpAction(IExtensionHost host, ObservableCollection<IContentInformation> actions)
        {
            actions.Add(AgentSidebarFactory.CreateCommandAction(ActionName.RequestHelp, Properties.Resources.RequestHelp, ActionGlyph,
                () => new RequestHelpViewModel(host, Extension.Instance.EmployeeAssistant), () => Properties.Resources.RequestHelpInfo, OpenPopover));
        }
    }
}
