/*
 * Stand-in for Revit's API, the host program that can't be had here. It holds only the members
 * the two add-ins call, and keeps what an add-in built (ribbon panels with their buttons, top menus
 * with their entries) so a host can show it. It draws nothing and runs no command.
 */
using System.Collections.Generic;

namespace Autodesk.Revit
{
    public interface IExternalApplication
    {
        enum Result { Succeeded, Failed, Cancelled }

        Result OnStartup(ControlledApplication application);

        Result OnShutdown(ControlledApplication application);
    }

    public class ControlledApplication
    {
        public List<RibbonPanel> RibbonPanels { get; } = new List<RibbonPanel>();
        public List<MenuItem> TopMenus { get; } = new List<MenuItem>();

        public RibbonPanel CreateRibbonPanel(string name)
        {
            RibbonPanel panel = new RibbonPanel { Name = name };
            RibbonPanels.Add(panel);
            return panel;
        }

        public MenuItem CreateTopMenu(string name)
        {
            MenuItem menu = new MenuItem { Text = name };
            TopMenus.Add(menu);
            return menu;
        }
    }

    public class RibbonPanel
    {
        public string Name { get; set; }
        // A null entry stands for a separator.
        public List<PushButton> Items { get; } = new List<PushButton>();

        public PushButton AddPushButton(string name, string text, string assemblyPath, string className)
        {
            PushButton button = new PushButton { Name = name, Text = text, AssemblyName = assemblyPath, ClassName = className };
            Items.Add(button);
            return button;
        }

        public void AddSeparator()
        {
            Items.Add(null);
        }
    }

    public class PushButton
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string ToolTip { get; set; }
        // Revit takes a WPF image here; object keeps this stand-in free of WPF.
        public object LargeImage { get; set; }
    }

    public class MenuItem
    {
        public enum MenuType { BasicMenu }

        public string Text { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public List<MenuItem> Items { get; } = new List<MenuItem>();

        public MenuItem Append(MenuType type, string text, string assemblyPath, string className)
        {
            MenuItem item = new MenuItem { Text = text, AssemblyName = assemblyPath, ClassName = className };
            Items.Add(item);
            return item;
        }
    }
}
