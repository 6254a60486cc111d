/*
 * Declares an empty class with no members or behavior.
 */
namespace WorkflowConsoleApplication3
{
    using System.Windows;
    using System.Activities.Presentation.PropertyEditing;
    using System.Windows.Controls;

    public class ActivityDesigner1
    {
    }
}
