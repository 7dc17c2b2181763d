/*
 * Registers the plug-in in the host's ini file: GetRevitPath supplies the install folder, Main
 * backs up the ini, stops if the DLL is already named, otherwise raises or creates EACount and
 * adds class and assembly lines numbered with the new count.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Microsoft.Win32;

namespace EditIniFile
{
    class Program
    {
        static void Main(string[] args)
        {

            string iniFile = Program.GetRevitPath() + "\\Program\\Revit.ini";
            string AddInPath = Program.GetRevitPath() + "\\Program\\PlugIns\\Belvoza\\";


            if (iniFile.Length == 0 || AddInPath.Length == 0 ||!File.Exists(iniFile)) return;
         
            string iniText = File.ReadAllText(iniFile, Encoding.ASCII);

            // The backup is taken before the duplicate check, so it happens even when nothing
            // changes.
            File.Copy(iniFile, iniFile + ".bak", true);
          
            if ((iniText.IndexOf("AddIndigoPanel.dll", StringComparison.OrdinalIgnoreCase) != -1)) return;

            int index     = iniText.IndexOf("EACount", StringComparison.OrdinalIgnoreCase);
            int EAcounter = 1;
            int EAend     = -1;
            if (index == -1)
            {
                iniText = iniText.Insert(iniText.Length - 1, "\r\n[ExternalApplications]\r\nEACount = 1");
                EAend = iniText.Length - 1;
            }
            else 
            {
                 int pos1 = iniText.IndexOf("=", index, StringComparison.OrdinalIgnoreCase);
                 EAend = iniText.IndexOf("\r\n", pos1, StringComparison.OrdinalIgnoreCase);
                 // The substring runs up to the carriage return, which the integer parse skips as
                 // whitespace; for example, "EACount = 2" gives 2, then 3.
                 EAcounter = Convert.ToInt32(iniText.Substring(pos1+1, EAend-pos1));                
                 EAcounter++;
                 iniText = iniText.Remove(index, EAend-index);
                 iniText = iniText.Insert(index, "EACount = " + EAcounter.ToString());
                 EAend = index + ("EACount = " + EAcounter.ToString()).Length;

 
            }
            iniText = iniText.Insert(EAend, "\r\nEAAssembly" + EAcounter.ToString() + " = " + AddInPath + "AddIndigoPanel.dll");
            // Inserting at the same EAend puts this class line ahead of the assembly line added
            // just before.
            iniText = iniText.Insert(EAend, "\r\nEAClassName" + EAcounter.ToString() + " = AddIndigoPanel.CsAddPanel");          

            File.Delete(iniFile);
            File.WriteAllText(iniFile, iniText); 
        }
        private static string GetRevitPath()
        {

            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Glare Technologies\Belvoza");
            string str = "";
            if (regKey != null)
            {
                str = regKey.GetValue("InstallDirectory", "").ToString();
                regKey.Close();
            }

            // A missing key, missing value or missing folder all yield an empty string.
            if (!Directory.Exists(str)) return "";
            else return str;
            
        }

    }
}
