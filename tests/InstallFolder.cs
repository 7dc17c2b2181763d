/*
 * Gives each test its own temporary install folder through the current user's InstallDirectory
 * registry value. SetUp saves the existing value, creates a new folder with a Program subfolder
 * and points the value at it. Tests may change or delete the value with SetInstallDirectory, and
 * TearDown restores the saved value and deletes the folder with everything in it.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

namespace Tests
{
    // Points the real registry value InstallDirectory at a new temporary folder, or removes it,
    // and puts the old value back afterwards.
    public abstract class InstallFolder
    {
        const string KeyName = @"Software\Glare Technologies\Belvoza";
        /// <summary>
        /// Kept as object because GetValue returns null when the value does not exist.
        /// </summary>
        object saved;
        protected string Folder;

        [SetUp]
        public void PointRegistryAtTemporaryFolder()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                saved = key.GetValue("InstallDirectory");
                // The "N" format gives 32 hex digits without hyphens, so each test gets a fresh
                // folder name.
                Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(Folder, "Program"));
                key.SetValue("InstallDirectory", Folder);
            }
        }

        protected static void SetInstallDirectory(string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                // The false argument keeps DeleteValue from throwing when the value is already
                // absent.
                if (value == null) key.DeleteValue("InstallDirectory", false);
                else key.SetValue("InstallDirectory", value);
            }
        }

        [TearDown]
        public void RestoreRegistry()
        {
            // When no value existed before SetUp, saved is null and the value is deleted again.
            SetInstallDirectory(saved as string);
            Directory.Delete(Folder, true);
        }
    }
}
