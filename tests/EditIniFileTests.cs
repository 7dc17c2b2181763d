/*
 * Tests the EditIniFile program against a Revit.ini written into the temporary Program folder from
 * InstallFolder. Edit writes the given text, runs the program through its entry point with no
 * arguments, and reads the file back. The cases cover adding a new section, raising an existing
 * count, leaving a registered assembly alone, and doing nothing when no install directory is set.
 */
using System.IO;
using System.Reflection;
using NUnit.Framework;

namespace Tests
{
    public class EditIniFileTests : InstallFolder
    {
        string IniFile { get { return Path.Combine(Folder, "Program", "Revit.ini"); } }
        /// <summary>
        /// Expected EAAssembly value: the add-in's path under the temporary Folder.
        /// </summary>
        string AddIn { get { return Folder + @"\Program\PlugIns\Belvoza\AddIndigoPanel.dll"; } }

        // Runs the program as it is started, through its entry point, and returns the ini text.
        string Edit(string iniText)
        {
            File.WriteAllText(IniFile, iniText);
            // The entry point is static, so the target is null; the single argument is an empty
            // string array for args.
            Assembly.Load("EditIniFile").EntryPoint.Invoke(null, new object[] { new string[0] });
            return File.ReadAllText(IniFile);
        }

        [Test]
        public void AddsSectionWhenThereIsNoCount()
        {
            // The expected text pins the exact line endings the program produces, including
            // "\r\r\n" after the existing line and a final lone "\n".
            Assert.AreEqual("[Directories]\r\r\n[ExternalApplications]\r\nEACount = 1" +
                "\r\nEAClassName1 = AddIndigoPanel.CsAddPanel\r\nEAAssembly1 = " + AddIn + "\n",
                Edit("[Directories]\r\n"));
            // The .bak file must hold the text as it was before the edit.
            Assert.AreEqual("[Directories]\r\n", File.ReadAllText(IniFile + ".bak"));
        }

        [Test]
        public void RaisesCountFromNineToTen()
        {
            // "EACount=9" without spaces becomes "EACount = 10", and the new two-digit entries go
            // directly after the count line, ahead of the existing EAClassName9.
            Assert.AreEqual("[ExternalApplications]\r\nEACount = 10" +
                "\r\nEAClassName10 = AddIndigoPanel.CsAddPanel\r\nEAAssembly10 = " + AddIn +
                "\r\nEAClassName9 = Other.App\r\n",
                Edit("[ExternalApplications]\r\nEACount=9\r\nEAClassName9 = Other.App\r\n"));
        }

        [Test]
        public void LeavesRegisteredAddInAsItIs()
        {
            // The registered path differs in folder and letter case, yet counts as the same
            // add-in, so the file is unchanged.
            string registered = "EACount = 1\r\nEAAssembly1 = C:\\X\\addindigopanel.dll\r\n";
            Assert.AreEqual(registered, Edit(registered));
        }

        [Test]
        public void DoesNothingWithoutInstallDirectory()
        {
            // Removes the value SetUp has just set.
            SetInstallDirectory(null);
            Assert.AreEqual("EACount = 1\r\n", Edit("EACount = 1\r\n"));
            Assert.IsFalse(File.Exists(IniFile + ".bak"));
        }
    }
}
