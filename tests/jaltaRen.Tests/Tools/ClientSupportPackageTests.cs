using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.Tests.Controls;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace jaltaRen.Tests.Tools
{
    // 325's support package wizard builds its package as Form1 hands it over: the user's files are
    // copied by their task, the HTML report is written, the zip task packs both into the chosen
    // folder, and the FTP task is skipped when the user did not ask for an upload. Form1's wizard
    // gets there as the user does: Next through its pages, and the create page builds the package.
    public class ClientSupportPackageTests
    {
        static readonly Assembly Library = typeof(global::ClientSupportPackage.Form1).Assembly;

        static object Create(string typeName, params object[] args)
        {
            return Activator.CreateInstance(Library.GetType("ClientSupportPackage." + typeName), args);
        }

        static object Get(object target, string property)
        {
            return target.GetType().GetProperty(property).GetValue(target);
        }

        [Fact]
        public void CreatePackageZipsTheUsersFilesWithTheReport()
        {
            string folder = Path.Combine(Path.GetTempPath(), "csp-" + Guid.NewGuid().ToString("N"));
            string userFile = Path.Combine(Path.GetTempPath(), "csp-notes-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(userFile, "user notes");
            object package = Create("ClientSupportPackage");
            try
            {
                IList tasks = (IList)Get(Get(package, "PackageTaskManager"), "TaskList");
                object copyTask = Create("Task_CopyAnyFiles", "Copy the user's files", "", true, false, false);
                copyTask.GetType().GetMethod("AddFile").Invoke(copyTask, new object[] { userFile });
                tasks.Add(copyTask);
                string zipName = Path.Combine(folder, "package.zip");
                tasks.Add(Create("Task_ZipPackage", "Zip", "", false, true, zipName, true));
                string ftpName = (string)Library.GetType("ClientSupportPackage.Properties.Resources")
                    .GetProperty("TaskFTPPackageName", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                object ftpTask = Create("Task_FTPPackage", ftpName, "", true, true, zipName, "upload.zip", true);
                tasks.Add(ftpTask);
                package.GetType().GetProperty("FTPPackage").SetValue(package, false);

                var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                package.GetType().GetMethod("CreatePackage").Invoke(package, new object[] { folder, "package.zip", worker });

                Assert.Equal("PASS", Get(Get(package, "Results"), "PackageCreationResult").ToString());
                Assert.Equal("SKIPPED", Get(ftpTask, "State").ToString());
                using (var zip = new ZipFile(zipName))
                {
                    var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
                    Assert.Contains(Path.GetFileName(userFile), names);
                    Assert.Contains("ClientSupportPackageReport.html", names);
                }
                string report = File.ReadAllText((string)Get(package, "ReportFileName"));
                Assert.Contains("Task: Copy the user's files", report);
                Assert.Contains("Result: PASSED", report);
                Assert.Contains("Passed: 1, Warnings: 0, Failed: 0, Skipped: 0", report);
            }
            finally
            {
                ((IDisposable)package).Dispose();
                File.Delete(userFile);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void NextToTheCreatePageBuildsThePackageInTheChosenFolder()
        {
            // As in the program, the package's worker reports back on the form's thread, which DoEvents below pumps.
            using (new FormThreadContext())
            {
                BuildThePackageThroughTheWizard();
            }
        }

        private void BuildThePackageThroughTheWizard()
        {
            string folder = Path.Combine(Path.GetTempPath(), "csp-" + Guid.NewGuid().ToString("N"));
            var form = new global::ClientSupportPackage.Form1();
            // the "processing complete" message is answered as soon as it shows
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) => { foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) box.Close(); };
            try
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                var wizard = (WizardControl)form.Controls.Find("wizControl", true).Single();
                Assert.Equal("wizPage1", wizard.SelectedWizardPage.Name);
                for (int i = 0; i < 3; i++) wizard.NextButton.PerformClick();
                Assert.Equal("wizPageOutputOptions", wizard.SelectedWizardPage.Name);
                Assert.True(wizard.SelectedWizardPage.Visible);

                form.Controls.Find("txtPackageFolder", true).Single().Text = folder;
                ((CheckBox)form.Controls.Find("chkFTP", true).Single()).Checked = false;
                answer.Start();
                wizard.NextButton.PerformClick();
                Assert.Equal("wizPageCreatePackage", wizard.SelectedWizardPage.Name);
                Assert.False(wizard.NextButton.Enabled);
                var until = DateTime.Now.AddSeconds(60);
                while (!wizard.NextButton.Enabled && DateTime.Now < until) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(50); }

                Assert.True(wizard.NextButton.Enabled);
                using (var zip = new ZipFile(Path.Combine(folder, "ClientSupportPackage.zip")))
                    Assert.Contains("ClientSupportPackageReport.html", zip.Cast<ZipEntry>().Select(e => e.Name));
            }
            finally
            {
                answer.Dispose();
                form.Close();
                form.Dispose();
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
