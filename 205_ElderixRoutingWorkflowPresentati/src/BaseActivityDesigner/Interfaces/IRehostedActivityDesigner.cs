/*
 * Declares the contract for a designer that can be themed, accepts WPF keyboard and mouse input,
 * and is bound to a ModelItem, joining IThemedObject's ThemeContext and ApplyTheme with
 * IInputElement.
 */
using System.Windows;
using System.Activities;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Validation;

using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using WorkflowConsoleResources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Interfaces
{
	#region IRehostedActivityDesigner
	public interface IRehostedActivityDesigner : IThemedObject, IInputElement
	{
		/// <summary>
		/// Settable, so the bound model item can be changed after the designer exists.
		/// </summary>
		ModelItem ModelItem { get; set; }
	}
	#endregion
}
