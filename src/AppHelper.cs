using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Layout;
using Microsoft.Win32;

/// <summary>
/// Start-up, logging and the Garmin programs around the map.
/// </summary>
internal static class AppHelper
{
    /// <summary>
    /// Processes are looked up by these names without the ".exe".
    /// </summary>
    private static readonly string[] MapApplications = { "MapSource", "BaseCamp" };

    /// <summary>
    /// Sends the log to gpx2img.log in the user's application data folder.
    /// </summary>
    public static void Initialize()
    {
        // A second call would add a second file appender, and every line would then be written
        // twice.
        if (LogManager.GetRepository().Configured)
        {
            return;
        }
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "gpx2img");
        Directory.CreateDirectory(folder);
        PatternLayout layout = new PatternLayout("%date %-5level %logger - %message%newline");
        layout.ActivateOptions();
        FileAppender appender = new FileAppender();
        appender.File = Path.Combine(folder, "gpx2img.log");
        // Keeps the lines of earlier runs instead of starting a new file.
        appender.AppendToFile = true;
        appender.Layout = layout;
        appender.ActivateOptions();
        log4net.Config.BasicConfigurator.Configure(appender);
    }

    /// <summary>
    /// An update replaces the program's files, so it can only run where the program's folder is writable.
    /// </summary>
    public static bool CanUpdate()
    {
        try
        {
            // A random name cannot clash with one of the program's own files. Any failure to write
            // or delete the probe returns false, not only a denied access.
            string probe = Path.Combine(Application.StartupPath, Path.GetRandomFileName());
            File.WriteAllText(probe, string.Empty);
            File.Delete(probe);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Closes MapSource and BaseCamp, which keep the map files open.
    /// </summary>
    public static void CloseMapApplications()
    {
        foreach (string name in MapApplications)
        {
            foreach (Process process in Process.GetProcessesByName(name))
            {
                // Asks the program to close first, so it can shut down as usual. It then gets
                // 10000 ms (10 seconds) before it is killed. A process without a main window still
                // waits the full time.
                process.CloseMainWindow();
                if (!process.WaitForExit(10000))
                {
                    process.Kill();
                }
                process.Dispose();
            }
        }
    }

    /// <summary>
    /// Clears BaseCamp's tile cache when the settings ask for it, so that the new map is drawn.
    /// </summary>
    public static void PrepareMapApplication()
    {
        if (!gpx2img.Properties.Settings.Default.clearTileCache)
        {
            return;
        }
        string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Garmin", "BaseCamp", "TileCache");
        if (Directory.Exists(cache))
        {
            // Deletes the folder and everything in it. A file held open makes this call throw.
            Directory.Delete(cache, true);
        }
    }

    public static bool Is64BitOperatingSystem()
    {
        return Environment.Is64BitOperatingSystem;
    }

    /// <summary>
    /// Makes a name safe inside a quoted XPath string literal of concat('...', ''):
    /// each apostrophe becomes a separate argument.
    /// </summary>
    public static string xmlfix(string text)
    {
        // Example: "O'Brien" becomes "O', \"'\", 'Brien", so the query reads concat('O', "'",
        // 'Brien'). Text without an apostrophe comes back unchanged.
        return text.Replace("'", "', \"'\", '");
    }

    /// <summary>
    /// MapSource's folder from the registry, or an empty string where MapSource is not installed.
    /// </summary>
    public static string GetBaseDirectory()
    {
        // The key is chosen by the operating system's bitness, not the process's. On 64-bit
        // Windows, MapSource's entry is read under WOW6432Node.
        string path = Is64BitOperatingSystem() ? "SOFTWARE\\WOW6432Node\\Garmin\\MapSource" : "SOFTWARE\\Garmin\\MapSource";
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
        {
            // A missing key or a missing InstallDir value both give the empty string, and callers
            // test for it.
            object folder = key == null ? null : key.GetValue("InstallDir");
            return folder == null ? string.Empty : folder.ToString();
        }
    }
}
