/*
 * Gives a wizard page a single Remove Page verb in the Windows Forms designer. Its handler does
 * all its changes inside one designer transaction, so the removal can be undone as one step.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace jaltaRen.CCS.Client.CustomControls.WizardControl
{
    public class WizardPageDesigner : ParentControlDesigner
    {
        public override DesignerVerbCollection Verbs
        {
            get
            {
                return new DesignerVerbCollection(
                    new DesignerVerb[] { new DesignerVerb("Remove Page", handleRemovePage) });
            }
        }

        private void handleRemovePage(Object sender, EventArgs e)
        {
            WizardPage wizardPage = Control as WizardPage;
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));

            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));

            DesignerTransaction designerTransaction = host.CreateTransaction("Remove Page");

            // A page inside a Wizard is taken out of both the Pages list and the control tree,
            // with change notices around the removal, and is then destroyed through the designer
            // host.
            if (wizardPage.Parent is Wizard)
            {
                Wizard wizard = wizardPage.Parent as Wizard;

                changeService.OnComponentChanging(wizard, null);

                wizard.Pages.Remove(wizardPage);
                wizard.Controls.Remove(wizardPage);

                changeService.OnComponentChanged(wizard, null, null, null);

                host.DestroyComponent(wizardPage);
            }
            else
            {
                // A page with no Wizard parent is only disposed.
                changeService.OnComponentChanging(wizardPage, null);

                wizardPage.Dispose();

                changeService.OnComponentChanged(wizardPage, null, null, null);
            }

            designerTransaction.Commit();
        }
    }
}
