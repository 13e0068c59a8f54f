/*
 * Builds maps end to end and checks how they are registered with MapSource. The constructor
 * creates a MapSource registry key and sets the map settings. Each test builds maps from copies of
 * sample.gpx, and the helpers parse the written files to compare their byte layouts. The overview
 * index is read as a chain of id, length and payload blocks. Its tile blocks must carry the same
 * subfile sizes as the headers inside the tile image. Settings.Default and the registry key are
 * shared by the whole machine, so these tests rely on the assembly-wide setting in Ui.cs that
 * turns parallel runs off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using gpx2img;
using gpx2img.Properties;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Map creation with a MapSource registry key standing for an installed MapSource.
/// </summary>
public class MapTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test writes its maps into a fresh folder
    /// of its own.
    /// </summary>
    private readonly string target = Path.Combine(Path.GetTempPath(), "gpx2img-map-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// On a 64-bit system the 32-bit program's registry entries live in the WOW6432Node view, so
    /// the test key has to be created where the installer will look.
    /// </summary>
    private readonly string mapSourceKey = AppHelper.Is64BitOperatingSystem() ? "SOFTWARE\\WOW6432Node\\Garmin\\MapSource" : "SOFTWARE\\Garmin\\MapSource";

    public MapTests()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(this.mapSourceKey))
        {
            key.SetValue("InstallDir", Path.GetTempPath());
            // Removing MapInstall stops maps registered by an earlier test from changing the
            // 00000001 entry checked below. Passing false makes this a no-op when the subtree is
            // absent.
            key.DeleteSubKeyTree("MapInstall", false);
        }
        // These settings are process-wide, so each test starts from the same target folder and
        // install options.
        Settings.Default.targetDirectory = this.target;
        Settings.Default.installInMapsource = true;
        Settings.Default.blankOverview = true;
        Settings.Default.pathType = "relative";
    }

    public void Dispose()
    {
        Registry.LocalMachine.DeleteSubKeyTree(this.mapSourceKey, false);
    }

    /// <summary>
    /// The TDB file's blocks: id byte, 16-bit length, payload.
    /// </summary>
    private static List<KeyValuePair<byte, byte[]>> ReadBlocks(string file)
    {
        byte[] data = File.ReadAllBytes(file);
        List<KeyValuePair<byte, byte[]>> blocks = new List<KeyValuePair<byte, byte[]>>();
        // Each block takes 3 header bytes plus its payload length. A block with id 0x50 and length
        // 16 therefore puts the next block at offset 19. The loop ends once the offset reaches the
        // end of the file.
        for (int at = 0; at < data.Length; at += 3 + BitConverter.ToUInt16(data, at + 1))
        {
            blocks.Add(new KeyValuePair<byte, byte[]>(data[at], data.Skip(at + 3).Take(BitConverter.ToUInt16(data, at + 1)).ToArray()));
        }
        return blocks;
    }

    /// <summary>
    /// The subfile sizes of a tile block (0x4C): after the name, 4 0 3 0 and the three sizes.
    /// </summary>
    private static int[] TileSizes(byte[] payload)
    {
        // The zero after offset 24 ends the tile name. Adding 1 skips that zero and adding 4 skips
        // the 4 0 3 0 bytes, so a zero at 30 puts the three sizes at 35, 39 and 43.
        int end = Array.IndexOf(payload, (byte)0, 24) + 5;
        return new[] { BitConverter.ToInt32(payload, end), BitConverter.ToInt32(payload, end + 4), BitConverter.ToInt32(payload, end + 8) };
    }

    private Dictionary<string, int> Subfiles(MapInstaller installer, int map)
    {
        // Ui.Call invokes the installer's non-public ReadSubfileInfo through reflection. The first
        // method whose name and argument count match is the one that runs.
        return (Dictionary<string, int>)Ui.Call(installer, "ReadSubfileInfo", map);
    }

    [Fact]
    public void CreateMapWritesTheTileTheOverviewAndTheIndexAndRegistersTheMap()
    {
        using (MainForm form = Ui.StartMainForm())
        {
            form.OpenFile(Ui.CopyOfData("sample.gpx"));
            // The menu handler is called directly, and its closing modal box must carry the
            // caption "gpx2img" for the map to count as created.
            Assert.Equal("gpx2img", Ui.Answer(DialogResult.OK, () => Ui.Call(form, "CreateMapMenuItem_Click", null, EventArgs.Empty)));
        }

        byte[] tile = File.ReadAllBytes(Path.Combine(this.target, "13976001.img"));
        Assert.True(File.Exists(Path.Combine(this.target, "OverviewMap.img")));
        // RGN: 3 tracks of 11 points, 4 waypoints and, while unlicensed, the warning point
        Assert.Equal(3 * 12 + 11 * 8 + 5 * 20, BitConverter.ToInt32(tile, 0x600 + 12));
        Assert.Contains("WarningMapPoint", Encoding.ASCII.GetString(tile));

        List<KeyValuePair<byte, byte[]>> blocks = ReadBlocks(Path.Combine(this.target, "overviewmap_demo.img"));
        Assert.Equal(new byte[] { 0x50, 0x44, 0x42, 0x4C }, blocks.Select(b => b.Key));
        // The tile's three subfile headers are 512 bytes apart, with each size at offset 12. This
        // order, starting with RGN, must match the order in the index's tile block.
        int[] imgSizes = Enumerable.Range(0, 3).Select(i => BitConverter.ToInt32(tile, 0x600 + i * 512 + 12)).ToArray();
        Assert.Equal(imgSizes, TileSizes(blocks[3].Value));
        // A tile block begins with the map number, and offset 8 holds a coordinate in
        // Converter.FloatToInt's integer form.
        Assert.Equal(13976001, BitConverter.ToInt32(blocks[3].Value, 0));
        Assert.Equal(Converter.FloatToInt(47.08f), BitConverter.ToInt32(blocks[3].Value, 8));

        using (RegistryKey entry = Registry.LocalMachine.OpenSubKey(this.mapSourceKey + "\\MapInstall\\00000001\\GarminDevice.xml"))
        {
            // The first registered map's KeyName must point at the overview image in the target
            // folder.
            Assert.Equal(Path.Combine(this.target, "OverviewMap.img"), entry.GetValue("KeyName"));
        }
    }

    [Fact]
    public void EachFileOfOneInstallGetsItsTileAndItsOverviewPolygon()
    {
        List<GpxFile> files = new List<GpxFile> { new GpxFile(Ui.CopyOfData("sample.gpx")), new GpxFile(Ui.CopyOfData("sample.gpx")) };
        MapInstaller installer = new MapInstaller(files);
        // without the MapSource key the install creates it
        Registry.LocalMachine.DeleteSubKeyTree(this.mapSourceKey, false);

        Assert.True(installer.Install(true), installer.ErrorMessage);

        List<KeyValuePair<byte, byte[]>> tiles = ReadBlocks(Path.Combine(this.target, "overviewmap_demo.img")).Where(b => b.Key == 0x4C).ToList();
        // Two copies of the same file get consecutive map numbers, one tile block each, in file
        // order.
        Assert.Equal(new[] { 13976001, 13976002 }, tiles.Select(b => BitConverter.ToInt32(b.Value, 0)));
        Dictionary<string, int> second = this.Subfiles(installer, 13976002);
        // The index has to list the second tile's RGN, TRE and LBL sizes exactly as the installer
        // reads them back.
        Assert.Equal(new[] { second["RGN"], second["TRE"], second["LBL"] }, TileSizes(tiles[1].Value));
        // blank overview: one polygon of 4 points a file
        Assert.Equal(2 * (12 + 4 * 8), BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(this.target, "OverviewMap.img")), 0x600 + 12));
    }

    [Fact]
    public void AFailureOfTheMapCompilerBecomesTheInstallersMessage()
    {
        // A directory standing at the tile's path makes writing the tile fail.
        Directory.CreateDirectory(Path.Combine(this.target, "13976001.img"));
        MapInstaller installer = new MapInstaller(new List<GpxFile> { new GpxFile(Ui.CopyOfData("sample.gpx")) });

        Assert.False(installer.Install(true));
        Assert.Equal("GX02", installer.StatusCode);
        // The failure reaches the caller as status GX02, with a message that names the tile file.
        Assert.Contains("13976001.img", installer.ErrorMessage);
    }

    [Fact]
    public void MapSettingsRefuseATargetDirectoryThatIsNotAFullPath()
    {
        using (MainForm form = Ui.StartMainForm())
        using (ExportSettingsForm settings = new ExportSettingsForm(form))
        {
            settings.Show();
            TextBox directory = Ui.Get<TextBox>(settings, "textBoxDirectory");
            Button ok = Ui.Get<Button>(settings, "buttonOk");

            directory.Text = "maps";
            // A relative path raises the error box and leaves the setting at the constructor's
            // value.
            Assert.Equal(gpx2img.Resources.error, Ui.Answer(DialogResult.OK, ok.PerformClick));
            Assert.Equal(this.target, Settings.Default.targetDirectory);

            string other = this.target + "-other";
            directory.Text = other;
            // A rooted path closes with no box (Answer returns null) and is saved.
            Assert.Null(Ui.Answer(DialogResult.OK, ok.PerformClick));
            Assert.Equal(other, Settings.Default.targetDirectory);
        }
    }
}
