/*
 * Does the host's part for one add-in, as Revit would: loads it at startup, then shuts it down,
 * and prints what the add-in built. Usage: RevitHost 2009|2010
 */
using System;
using Autodesk.Revit;

namespace RevitHost
{
    class Program
    {
        static int Main(string[] args)
        {
            // Only the exact argument "2009" or "2010" is accepted; anything else prints the usage
            // line and exits with 1.
            if (args.Length != 1 || (args[0] != "2009" && args[0] != "2010"))
            {
                Console.WriteLine("Usage: RevitHost 2009|2010");
                return 1;
            }
            ControlledApplication application = new ControlledApplication();
            // The cast on the first branch gives both branches of the conditional the common type
            // IExternalApplication.
            IExternalApplication addIn = args[0] == "2009"
                ? (IExternalApplication)new AddIndigoMenu2009.CsAddPanel()
                : new AddIndigoMenu2010.CsAddPanel();

            Console.WriteLine("OnStartup: " + addIn.OnStartup(application));
            // The 2010 add-in fills only RibbonPanels and the 2009 one only TopMenus, so one of
            // these two loops prints nothing, and after a failed startup both print nothing.
            foreach (RibbonPanel panel in application.RibbonPanels)
            {
                Console.WriteLine("Ribbon panel: " + panel.Name);
                // Null items are the separators that AddSeparator adds, so they print as a dash
                // line before any member is read.
                foreach (PushButton button in panel.Items)
                    Console.WriteLine(button == null ? "  ----" : "  " + button.Text + " -> " + button.ClassName + " in " + button.AssemblyName);
            }
            foreach (MenuItem menu in application.TopMenus)
            {
                Console.WriteLine("Top menu: " + menu.Text);
                foreach (MenuItem item in menu.Items)
                    Console.WriteLine("  " + item.Text + " -> " + item.ClassName + " in " + item.AssemblyName);
            }
            Console.WriteLine("OnShutdown: " + addIn.OnShutdown(application));
            // Exit code 0 follows every run with a valid argument, even when OnStartup returned
            // Failed.
            return 0;
        }
    }
}
