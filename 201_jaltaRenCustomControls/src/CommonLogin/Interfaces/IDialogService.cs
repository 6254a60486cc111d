/*
 * Contract for showing a status text to the user.
 */
namespace jaltaRen.CustomControls.CommonLogin.Interfaces
{
    public interface IDialogService
    {
        void ShowStatus(string status);
    }
}
