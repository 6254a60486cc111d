using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Validation;
using System.Linq;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Interfaces;

namespace Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates
{
    /// <summary>
    /// Wraps one validation error with the model item it belongs to, for display in the validation
    /// overview.
    /// </summary>
    public class ValidationItem : IDisposable
    {
        /// <summary>
        /// Gets the source of the validation message.
        /// </summary>
        /// <value>Source of the validation message.</value>
        public ModelItem Source { get; private set; }

        /// <summary>
        /// Gets the validation error information.
        /// </summary>
        /// <value>The validation error information.</value>
        public ValidationErrorInfo Error { get; private set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>Error message.</value>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets the designer in which the error is occurred.
        /// </summary>
        /// <value>Designer contains the error.</value>
        public IRehostedActivityDesigner Designer
        {
            // Null when there is no source, no view, or the view is not an
            // IRehostedActivityDesigner.
            get
            {
                if (Source != null)
                {
                    if (Source.View != null)
                        return Source.View as IRehostedActivityDesigner;
                    else return null;
                }
                else return null;
            }
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        /// <value>Name of the activity.</value>
        public string ActivityName
        {
            // Reads DisplayName from the source model item, so a null Source throws here.
            get { return Source.Properties["DisplayName"].ComputedValue as string; }
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <value>Name of the property.</value>
        public string PropertyName
        {
            get { return Error.PropertyName; }
        }

        /// <summary>
        /// Gets a value indicating whether the message is a warning.
        /// </summary>
        /// <value><c>true</c> if the message is a warning; if not, the <c>false</c>.</value>
        public bool IsWarning
        {
            get { return Error.IsWarning; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationItem"/> class with the specified source (<see cref="ModelItem"/>) and error (<see cref="ValidationErrorInfo"/>) messages.
        /// </summary>
        /// <param name="source"><see cref="ModelItem"/> as ValidationErrorInfo source.</param>
        /// <param name="error"><see cref="ValidationErrorInfo"/> instance.</param>
        public ValidationItem(ModelItem source, ValidationErrorInfo error)
        {
            Source = source;
            Error = error;
            ErrorMessage = GetMessage(error);
        }

        /// <summary>
        /// Gets the message from the <see cref="ValidationErrorInfo"/> message.
        /// </summary>
        /// <param name="error">The <see cref="ValidationErrorInfo"/> instance.</param>
        /// <returns>Error message without message arguments.</returns>
        public static string GetMessage(ValidationErrorInfo error)
        {
            string[] split = error.Message.Split(new char[] { '\t' });
            // A message containing exactly one tab is cut at the tab, e.g. "Value missing\tX"
            // gives "Value missing"; with no tab or with two or more tabs the whole message is
            // kept.
            if (split.Count() == 2) return split[0];
            else return error.Message;
        }

        /// <summary>
        /// Disposes all resources used.
        /// </summary>
        public void Dispose()
        {
            // Dropping the references releases the model item and error info; the properties that
            // read them will fail afterwards.
            Source = null;
            Error = null;
            ErrorMessage = null;
        }
    }
}
