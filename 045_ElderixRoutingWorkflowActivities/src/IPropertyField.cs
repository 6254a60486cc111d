namespace Elderix.Routing.Workflow.Activities
{
    /// <summary>
    /// A value edited as one field of an activity's property grid (a collected-digits setting, a
    /// schedule condition, a process to run, query settings), which shows each of its properties
    /// as text.
    /// </summary>
    public interface IPropertyField
    {
        string ConvertToPropertyText(string aPropertyName);
    }
}
