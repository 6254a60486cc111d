/*
 * Supplies an IDialogService implementation; ShowStatus takes a status string and returns nothing.
 */
namespace jaltaRen.CustomControls 

.CommonLogin.Services
{
    using jaltaRen.CustomControls.CommonLogin.Interfaces;

    public class DialogService : IDialogService
   {
      public DialogService()
      {
      }

      public void ShowStatus(string status)
      {
      }
   }
}
