/*
 * A user control with a single parameterless Initialize step.
 */
namespace jaltaRen.WinForms.Management
{
    public interface IDynamicUserControl
    {
        void Initialize();
    }
}
