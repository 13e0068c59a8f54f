/*
 * Keeps a most-recent-first list of file names in memory and under the current user's registry
 * key, as values File1, File2 and so on. It mirrors the list as numbered menu items placed right
 * after the placeholder. Every change saves to the registry and then rebuilds the items. Each
 * item's click passes its 1-based number and name to the handler, and RemoveFile takes that same
 * number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

internal static class Handlers
{
    /// <summary>
    /// Called when a recent file is chosen: its place in the list (from 1) and its name.
    /// </summary>
    public delegate void RecentFileHandler(int number, string fileName);
}

/// <summary>
/// The recent files, inserted in a menu where its placeholder item stands and kept in the registry.
/// The placeholder shows, disabled, while the list is empty.
/// </summary>
internal sealed class MenuBinding
{
    private readonly ToolStripMenuItem ownerMenu;
    private readonly ToolStripMenuItem placeholder;
    private readonly Handlers.RecentFileHandler handler;
    private readonly string registryKeyName;
    private readonly int maxEntries;
    private readonly List<string> files = new List<string>();
    private readonly List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

    public MenuBinding(ToolStripMenuItem ownerMenu, ToolStripMenuItem placeholder, Handlers.RecentFileHandler handler, string registryKeyName, bool loadFromRegistry, int maxEntries)
    {
        this.ownerMenu = ownerMenu;
        this.placeholder = placeholder;
        this.handler = handler;
        this.registryKeyName = registryKeyName;
        this.maxEntries = maxEntries;
        if (loadFromRegistry)
        {
            this.LoadFromRegistry();
        }
        this.Rebuild();
    }

    /// <summary>
    /// Puts the file at the top of the list.
    /// </summary>
    public void AddFile(string fileName)
    {
        // Names match without regard to case, so re-adding a file moves it to the top instead of
        // listing it twice. With maxEntries 3, AddFile("B") on [a, b, c] gives [B, a, c], and
        // AddFile("d") then gives [d, B, a].
        this.files.RemoveAll(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
        this.files.Insert(0, fileName);
        if (this.files.Count > this.maxEntries)
        {
            this.files.RemoveRange(this.maxEntries, this.files.Count - this.maxEntries);
        }
        this.SaveToRegistry();
        this.Rebuild();
    }

    public void RemoveFile(int number)
    {
        // A number of 0 or one above the count makes RemoveAt throw ArgumentOutOfRangeException.
        this.files.RemoveAt(number - 1);
        this.SaveToRegistry();
        this.Rebuild();
    }

    private void LoadFromRegistry()
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(this.registryKeyName))
        {
            if (key == null)
            {
                return;
            }
            for (int i = 1; i <= this.maxEntries; i++)
            {
                string fileName = key.GetValue("File" + i) as string;
                // Missing or empty values are skipped, so a gap closes up: if only File1 and File3
                // are set, they load as entries 1 and 2.
                if (!string.IsNullOrEmpty(fileName))
                {
                    this.files.Add(fileName);
                }
            }
        }
    }

    private void SaveToRegistry()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(this.registryKeyName))
        {
            // Slots past the list's end are deleted, with no error if they are absent, so names
            // that have dropped off are not loaded again; values above maxEntries are neither
            // written nor deleted.
            for (int i = 1; i <= this.maxEntries; i++)
            {
                if (i <= this.files.Count)
                {
                    key.SetValue("File" + i, this.files[i - 1]);
                }
                else
                {
                    key.DeleteValue("File" + i, false);
                }
            }
        }
    }

    private void Rebuild()
    {
        foreach (ToolStripMenuItem item in this.items)
        {
            this.ownerMenu.DropDownItems.Remove(item);
            item.Dispose();
        }
        this.items.Clear();
        // If the placeholder is not in this menu, IndexOf gives -1 and the items start at the top.
        int index = this.ownerMenu.DropDownItems.IndexOf(this.placeholder);
        for (int i = 0; i < this.files.Count; i++)
        {
            // Declared inside the loop, so each click handler keeps its own number and name rather
            // than the last pass's values.
            int number = i + 1;
            string fileName = this.files[i];
            ToolStripMenuItem item = new ToolStripMenuItem(number + " " + fileName);
            item.Click += (sender, e) => this.handler(number, fileName);
            this.ownerMenu.DropDownItems.Insert(index + 1 + i, item);
            this.items.Add(item);
        }
        this.placeholder.Enabled = false;
        this.placeholder.Visible = this.files.Count == 0;
    }
}
