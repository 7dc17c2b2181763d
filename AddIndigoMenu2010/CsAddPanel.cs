/*
 * At startup, the add-in reads the plug-in's install directory from the current user's registry,
 * then checks a fixed beta end date. Only if both succeed does it build a ribbon panel with three
 * buttons. Each button names a command class in a DLL inside that directory and shows the same
 * icon from it. If either check fails, OnStartup returns Failed before any panel is created.
 * Shutdown does no work.
 */
using System;
using Autodesk.Revit;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace AddIndigoMenu2010
{
    public class CsAddPanel : IExternalApplication
    {

        #region Implement IExternalApplication Members

        /// <summary>
        /// Add your code here for startup functionality.
        /// </summary>
        /// <param name="application">The Revit Application object.</param>
        /// <returns>Return Succeeded for completion.</returns>
        public IExternalApplication.Result OnStartup(ControlledApplication application)
        {
            string belvozaPath;
            // The path must be resolved first, because the assembly paths and icon URIs below are
            // built by appending to it; it already ends with a backslash.
            if (!GetBelvozaPath(out belvozaPath)) return IExternalApplication.Result.Failed;

            // An expired beta returns Failed here, so Revit gets no ribbon panel at all.
            bool isBetaOK = CheckIfBetaIsValid();
            if (!isBetaOK) return IExternalApplication.Result.Failed;

            // add ribbon
            RibbonPanel panel = application.CreateRibbonPanel("Indigo Renderer");

            // Create button 1
            PushButton pushButton1 = panel.AddPushButton("Edit Materials", "Edit Materials", belvozaPath + "belvoza2010.dll", "Glare.Revit.IndigoExporter.Commands.MaterialsCommand");
            pushButton1.ToolTip = "Edit the materials in the scene.";
            // The absolute file path becomes a Uri from which BitmapImage loads the icon; each
            // button builds its own image from the same file.
            Uri uriImage1 = new Uri(belvozaPath + "BelvozaFiles\\IndigoLogo24.png");
            BitmapImage largeImage1 = new BitmapImage(uriImage1);
            pushButton1.LargeImage = largeImage1;

            // Create button 2
            PushButton pushButton2 = panel.AddPushButton("Edit Render Settings", "Edit Render Settings", belvozaPath + "belvoza2010.dll", "Glare.Revit.IndigoExporter.Commands.SettingsCommand");
            pushButton2.ToolTip = "Edit the render settings.";
            Uri uriImage2 = new Uri(belvozaPath + "BelvozaFiles\\IndigoLogo24.png");
            BitmapImage largeImage2 = new BitmapImage(uriImage2);
            pushButton2.LargeImage = largeImage2;

            // The separator sets the two editing buttons apart from the render button.
            panel.AddSeparator();

            // Create button 3
            PushButton pushButton3 = panel.AddPushButton("Render with Indigo", "Render with Indigo", belvozaPath + "belvoza2010.dll", "Glare.Revit.IndigoExporter.Commands.RenderCommand");
            pushButton3.ToolTip = "Render the current Project with Indigo Renderer.";
            Uri uriImage3 = new Uri(belvozaPath + "BelvozaFiles\\IndigoLogo24.png");
            BitmapImage largeImage3 = new BitmapImage(uriImage3);
            pushButton3.LargeImage = largeImage3;

            return IExternalApplication.Result.Succeeded;
        }

        /// <summary>
        /// More than 7 days left returns true silently. From 7 days down to just above 0, it warns
        /// and still returns true. Zero or fewer days shows the expired message and returns false.
        /// The warning uses diff.Days, which truncates, so 3.6 days left is shown as 3 days.
        /// </summary>
        private bool CheckIfBetaIsValid()
        {
            DateTime now = DateTime.Now;
            DateTime endDate = new DateTime(2010, 4, 1);
            TimeSpan diff = endDate.Subtract(now);
            if (diff.TotalDays > 7.0)
            {
                return true;
            }
            if (diff.TotalDays <= 7.0 && diff.TotalDays > 0.0)
            {
                MessageBox.Show("Your beta version of Belvoza expires in " + diff.Days.ToString() + " days.", "Belvoza beta expires on the first of april");
                return true;
            }
            MessageBox.Show("Your beta version of Belvoza is expired. Please contact support@vendor.example.", "Your Belvoza beta is expired");
            return false;
        }

        /// <summary>
        /// A missing key or value leaves the string empty. After the backslash is appended it is
        /// just "\", which the check below rejects. For example, "C:\X" becomes "C:\X\".
        /// </summary>
        private bool GetBelvozaPath(out string path)
        {
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Glare Technologies\Belvoza");
            string installDirectory = "";
            if (regKey != null)
            {
                installDirectory = regKey.GetValue("InstallDirectory", "").ToString();
                regKey.Close();
            }
            installDirectory = installDirectory + @"\";
            if (installDirectory == @"\" || !Directory.Exists(installDirectory))
            {
                MessageBox.Show("The Belvoza installation directory was not found, please reinstall.", "Belvoza not found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The out parameter has to be assigned on every return path, so failure sets it to
                // an empty string.
                path = "";
                return false;
            }
            path = installDirectory;
            return true;
        }

        /// <summary>
        /// Add your code here for shutdown functionality.
        /// </summary>
        /// <param name="application">The Revit Application object.</param>
        /// <returns>Return Succeeded for completion.</returns>
        public IExternalApplication.Result OnShutdown(ControlledApplication application)
        {
            return IExternalApplication.Result.Succeeded;
        }

        #endregion
    }
}
