/*
 * Registers a Revit external application that reads an install folder from the current user's
 * registry, then stops startup if that folder is missing or the time-limited beta has ended.
 * Otherwise it adds a top menu whose three items each point to a command class in a DLL in that
 * folder. The path lookup runs first because the menu entries are built from it.
 */
using System;
using Microsoft.Win32;
using System.IO;

using System.Windows.Forms;

using Autodesk.Revit;
using MenuItem = Autodesk.Revit.MenuItem;

namespace AddIndigoMenu2009
{
	public class CsAddPanel : IExternalApplication
	{
		public IExternalApplication.Result OnShutdown(ControlledApplication application)
		{
			return IExternalApplication.Result.Succeeded;
		}

		public IExternalApplication.Result OnStartup(ControlledApplication application)
		{
				String belvoza_path;
				if (!GetBelvozaPath(out belvoza_path)) // Return dir with last slash appended :)
					return IExternalApplication.Result.Failed; // cancel

				//test for valid beta
				if (!this.CheckIfBetaIsValid())
					return IExternalApplication.Result.Failed;

				MenuItem indigoMenu = application.CreateTopMenu("Indigo Renderer");
				// Each entry names the assembly by full path plus a command class inside it; the
				// trailing separator from GetBelvozaPath lets plain concatenation form that path.
				indigoMenu.Append(MenuItem.MenuType.BasicMenu,
					"Edit Indigo Materials",
					belvoza_path + "belvoza2009.dll",
					"Glare.Revit.IndigoExporter.Commands.MaterialsCommand");
				indigoMenu.Append(MenuItem.MenuType.BasicMenu,
					"Edit Indigo Render Settings",
					belvoza_path + "belvoza2009.dll",
					"Glare.Revit.IndigoExporter.Commands.SettingsCommand");
				indigoMenu.Append(MenuItem.MenuType.BasicMenu,
					"Render with Indigo",
					belvoza_path + "belvoza2009.dll",
					"Glare.Revit.IndigoExporter.Commands.RenderCommand");

				return IExternalApplication.Result.Succeeded;
		}

		private bool CheckIfBetaIsValid()
		{
			//first get date now
			DateTime dt_now = System.DateTime.Now;
			//get expiring date
			DateTime dt_expire = new DateTime(2010, 04, 01); 

			// Positive while expiry lies ahead: 10.5 days left passes silently, 3.2 days left
			// warns with the whole-day count 3, and zero or less fails.
			TimeSpan diff = dt_expire.Subtract(dt_now);
			if (diff.TotalDays > 7)
			{
				//do nothing, continue
				return true;
			}
			if (diff.TotalDays <= 7 && diff.TotalDays > 0)
			{
				MessageBox.Show("Your beta version of Belvoza expires in " + diff.Days.ToString() + " days.", "Belvoza beta expires on the first of april");
				return true;
			}
			else
			{
				//beta has expired, show message
				MessageBox.Show("Your beta version of Belvoza is expired. Please contact support@vendor.example.", "Your Belvoza beta is expired");
				return false;
			}            
		}

		private bool GetBelvozaPath(out string path)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Glare Technologies\\Belvoza");
			String s = "";
			if (key != null)
			{
				s = key.GetValue("InstallDirectory", "").ToString();
				key.Close();
			}

			// Appending before the check means an absent key or empty value leaves only the
			// separator, which is rejected like a missing folder.
			s += "\\";
			if (s == "\\" || !Directory.Exists(s)) // Is it a dir?
			{
				MessageBox.Show("The Belvoza installation directory was not found, please reinstall.", "Belvoza not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				path = "";
				return false;
			}
			path = s;
			return true;
		}
    }
}
