/*
 * Tests the 2009 add-in's startup when it should fail, with the registry's InstallDirectory value
 * prepared by the InstallFolder base class before each test. StartUp runs OnStartup on the test
 * thread while a Windows Forms timer closes each message box the add-in shows and records its
 * caption. Each test then checks the captions, a Failed result and that no top menu was created.
 */
using System.Windows.Forms;
using Autodesk.Revit;
using AddIndigoMenu2009;
using NUnit.Framework;

namespace Tests
{
    public class AddInTests : InstallFolder
    {
        // Runs OnStartup while a timer on the same thread closes each message box it shows,
        // and returns the captions of those boxes.
        static string StartUp(ControlledApplication application, out IExternalApplication.Result result)
        {
            string captions = "";
            // A Windows Forms timer ticks only while a message loop runs on this thread, which a
            // modal message box provides, so no tick happens unless a box is shown.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    captions += form.Text + ";";
                    form.Close();
                    // Closing a form changes Application.OpenForms, so the loop stops after the
                    // first one; each tick closes at most one box and adds one "caption;" entry.
                    break;
                }
            };
            timer.Start();
            result = new CsAddPanel().OnStartup(application);
            // Disposing stops the timer, so no tick from this call reaches a later test.
            timer.Dispose();
            return captions;
        }

        /// <summary>
        /// Both cases expect the same caption: null deletes the registry value, and the other
        /// points it at a folder that does not exist.
        /// </summary>
        [TestCase(null)]
        [TestCase("/no/such/folder")]
        public void StartupWithoutInstallFolderFails(string installDirectory)
        {
            SetInstallDirectory(installDirectory);
            ControlledApplication application = new ControlledApplication();
            IExternalApplication.Result result;
            Assert.AreEqual("Belvoza not found;", StartUp(application, out result));
            Assert.AreEqual(IExternalApplication.Result.Failed, result);
            Assert.IsEmpty(application.TopMenus);
        }

        [Test]
        public void StartupAfterBetaEndDateFailsWithoutMenu()
        {
            ControlledApplication application = new ControlledApplication();
            IExternalApplication.Result result;
            // Here the install folder from SetUp exists, so the expected caption is the
            // expired-beta one rather than the not-found one.
            Assert.AreEqual("Your Belvoza beta is expired;", StartUp(application, out result));
            Assert.AreEqual(IExternalApplication.Result.Failed, result);
            Assert.IsEmpty(application.TopMenus);
            // OnShutdown on a new CsAddPanel still returns Succeeded after the failed startup.
            Assert.AreEqual(IExternalApplication.Result.Succeeded, new CsAddPanel().OnShutdown(application));
        }
    }
}
