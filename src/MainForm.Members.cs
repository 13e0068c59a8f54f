using BrightIdeasSoftware;
using gpx2img;
using gpx2img.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using wyDay.Controls;

public sealed partial class MainForm
{
	private MapView mapView;

	private bool addingWaypoint;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.currentScale = 1f;
		this.menuStrip1 = new System.Windows.Forms.MenuStrip();
		this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.recentFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
		this.toolStrip1 = new System.Windows.Forms.ToolStrip();
		this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
		this.CloseButton = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
		this.toolStrip2 = new System.Windows.Forms.ToolStrip();
		this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
		this.toolStrip3 = new System.Windows.Forms.ToolStrip();
		this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
		this.ClearFilterButton = new System.Windows.Forms.ToolStripButton();
		this.mapPanel = new System.Windows.Forms.Panel();
		this.mapSurface = new MapSurface();
		this.panel3 = new System.Windows.Forms.Panel();
		this.mapView = new MapView(this);
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.objectListView1 = new ObjectListView();
		this.olvColumn1 = new OLVColumn();
		this.olvColumn2 = new OLVColumn();
		this.olvColumn3 = new OLVColumn();
		this.panel1 = new System.Windows.Forms.Panel();
		this.label1 = new System.Windows.Forms.Label();
		this.textBox1 = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.symbolComboBox = new System.Windows.Forms.ComboBox();
		this.button1 = new System.Windows.Forms.Button();
		this.button2 = new System.Windows.Forms.Button();
		this.tabPage2 = new System.Windows.Forms.TabPage();
		this.objectListView2 = new ObjectListView();
		this.olvColumn5 = new OLVColumn();
		this.olvColumn6 = new OLVColumn();
		this.olvColumn7 = new OLVColumn();
		this.panel2 = new System.Windows.Forms.Panel();
		this.label3 = new System.Windows.Forms.Label();
		this.textBox3 = new System.Windows.Forms.TextBox();
		this.label4 = new System.Windows.Forms.Label();
		this.comboBox1 = new System.Windows.Forms.ComboBox();
		this.label5 = new System.Windows.Forms.Label();
		this.textBox4 = new System.Windows.Forms.TextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.textBox5 = new System.Windows.Forms.TextBox();
		this.label7 = new System.Windows.Forms.Label();
		this.textBox6 = new System.Windows.Forms.TextBox();
		this.checkBox1 = new System.Windows.Forms.CheckBox();
		this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
		this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
		this.button3 = new System.Windows.Forms.Button();
		this.button4 = new System.Windows.Forms.Button();
		this.button5 = new System.Windows.Forms.Button();
		this.label9 = new System.Windows.Forms.Label();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.automaticUpdater1 = new AutomaticUpdater();
		this.menuStrip1.SuspendLayout();
		this.toolStripContainer1.SuspendLayout();
		this.mapPanel.SuspendLayout();
		this.panel3.SuspendLayout();
		this.tabControl1.SuspendLayout();
		this.SuspendLayout();
		// 
		// menuStrip1
		// 
		this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileMenuItem, this.toolStripMenuItem9, this.toolStripMenuItem6, this.toolStripMenuItem13 });
		this.menuStrip1.Name = "menuStrip1";
		this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1, this.toolStripMenuItem2, this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripSeparator1, this.recentFilesMenuItem, this.toolStripSeparator2, this.toolStripMenuItem5 });
		this.fileMenuItem.Text = "&File";
		this.toolStripMenuItem1.Text = "&Open...";
		this.toolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
		this.toolStripMenuItem1.Click += new System.EventHandler(this.OpenMenuItem_Click);
		this.toolStripMenuItem2.Text = "&Save";
		this.toolStripMenuItem2.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
		this.toolStripMenuItem2.Click += new System.EventHandler(this.SaveMenuItem_Click);
		this.toolStripMenuItem3.Text = "Save &as...";
		this.toolStripMenuItem3.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
		this.toolStripMenuItem4.Text = "&Close";
		this.toolStripMenuItem4.Click += new System.EventHandler(this.CloseMenuItem_Click);
		this.recentFilesMenuItem.Text = "Recent files";
		this.toolStripMenuItem5.Text = "E&xit";
		this.toolStripMenuItem5.Click += new System.EventHandler(this.ExitMenuItem_Click);
		this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem7, this.toolStripMenuItem8 });
		this.toolStripMenuItem6.Text = "&Map";
		this.toolStripMenuItem7.Text = "&Create map";
		this.toolStripMenuItem7.Click += new System.EventHandler(this.CreateMapMenuItem_Click);
		this.toolStripMenuItem8.Text = "Map &settings...";
		this.toolStripMenuItem8.Click += new System.EventHandler(this.MapSettingsMenuItem_Click);
		this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem10, this.toolStripMenuItem11, this.toolStripMenuItem12 });
		this.toolStripMenuItem9.Text = "&View";
		this.toolStripMenuItem10.Text = "Zoom &in";
		this.toolStripMenuItem10.Click += new System.EventHandler(this.ZoomInMenuItem_Click);
		this.toolStripMenuItem11.Text = "Zoom &out";
		this.toolStripMenuItem11.Click += new System.EventHandler(this.ZoomOutMenuItem_Click);
		this.toolStripMenuItem12.Text = "&100 %";
		this.toolStripMenuItem12.Click += new System.EventHandler(this.ZoomResetMenuItem_Click);
		this.toolStripMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem14, this.toolStripSeparator5, this.toolStripMenuItem21 });
		this.toolStripMenuItem13.Text = "&Help";
		this.toolStripMenuItem14.Text = "&Readme";
		this.toolStripMenuItem14.Click += new System.EventHandler(this.ReadmeMenuItem_Click);
		this.toolStripMenuItem21.Text = "Check for &updates";
		this.toolStripMenuItem21.Click += new System.EventHandler(this.CheckForUpdatesMenuItem_Click);
		// 
		// toolStrip1, toolStrip2, toolStrip3
		// 
		this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButton1, this.toolStripButton2, this.CloseButton, this.toolStripButton3 });
		this.toolStrip1.Location = new System.Drawing.Point(3, 0);
		this.toolStrip1.Name = "toolStrip1";
		this.toolStripButton1.Text = "Open";
		this.toolStripButton1.Click += new System.EventHandler(this.OpenMenuItem_Click);
		this.toolStripButton2.Text = "Save";
		this.toolStripButton2.Click += new System.EventHandler(this.SaveMenuItem_Click);
		this.CloseButton.Text = "Close";
		this.CloseButton.Click += new System.EventHandler(this.CloseMenuItem_Click);
		this.toolStripButton3.Text = "Create map";
		this.toolStripButton3.Click += new System.EventHandler(this.CreateMapMenuItem_Click);
		this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButton4, this.toolStripButton5, this.toolStripButton6 });
		this.toolStrip2.Location = new System.Drawing.Point(300, 0);
		this.toolStrip2.Name = "toolStrip2";
		this.toolStripButton4.Text = "Zoom in";
		this.toolStripButton4.Click += new System.EventHandler(this.ZoomInMenuItem_Click);
		this.toolStripButton5.Text = "Zoom out";
		this.toolStripButton5.Click += new System.EventHandler(this.ZoomOutMenuItem_Click);
		this.toolStripButton6.Text = "100 %";
		this.toolStripButton6.Click += new System.EventHandler(this.ZoomResetMenuItem_Click);
		this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripTextBox1, this.ClearFilterButton });
		this.toolStrip3.Location = new System.Drawing.Point(520, 0);
		this.toolStrip3.Name = "toolStrip3";
		this.toolStripTextBox1.Size = new System.Drawing.Size(160, 25);
		this.toolStripTextBox1.TextBox.MinimumSize = new System.Drawing.Size(160, 0);
		this.toolStripTextBox1.ToolTipText = "Filter the lists by name";
		this.toolStripTextBox1.TextChanged += new System.EventHandler(this.FilterTextBox_TextChanged);
		this.ClearFilterButton.Text = "Clear filter";
		this.ClearFilterButton.Click += new System.EventHandler(this.ClearFilterButton_Click);
		// 
		// toolStripContainer1
		// 
		this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.toolStripContainer1.Name = "toolStripContainer1";
		this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip3);
		this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
		this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
		this.toolStripContainer1.ContentPanel.Controls.Add(this.mapPanel);
		this.toolStripContainer1.ContentPanel.Controls.Add(this.panel3);
		// 
		// mapPanel, mapSurface
		// 
		this.mapPanel.AutoScroll = true;
		this.mapPanel.BackColor = System.Drawing.Color.White;
		this.mapPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mapPanel.Name = "mapPanel";
		this.mapPanel.Size = new System.Drawing.Size(760, 620);
		this.mapPanel.Controls.Add(this.mapSurface);
		this.mapPanel.Resize += new System.EventHandler(this.mapPanel_Resize);
		this.mapPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.mapPanel_Scroll);
		this.mapSurface.Location = new System.Drawing.Point(0, 0);
		this.mapSurface.Name = "mapSurface";
		this.mapSurface.Size = new System.Drawing.Size(760 - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, 620 - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight);
		// 
		// panel3: the lists above the overview
		// 
		this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(340, 620);
		this.panel3.Controls.Add(this.tabControl1);
		this.panel3.Controls.Add(this.mapView);
		this.mapView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.mapView.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.mapView.Name = "mapView";
		this.mapView.Size = new System.Drawing.Size(340, 200);
		this.mapView.Resize += new System.EventHandler(this.mapView_Resize);
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Controls.Add(this.tabPage2);
		this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl1.Name = "tabControl1";
		// 
		// tabPage1: tracks
		// 
		this.tabPage1.Text = "Tracks";
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Controls.Add(this.objectListView1);
		this.tabPage1.Controls.Add(this.panel1);
		this.objectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.olvColumn1, this.olvColumn2, this.olvColumn3 });
		this.objectListView1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.objectListView1.Name = "objectListView1";
		this.objectListView1.SmallImageList = new System.Windows.Forms.ImageList { ImageSize = new System.Drawing.Size(70, 8), ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit };
		this.objectListView1.SelectedIndexChanged += new System.EventHandler(this.objectListView1_SelectedIndexChanged);
		this.olvColumn1.Text = "Name";
		this.olvColumn1.Width = 170;
		this.olvColumn1.AspectGetter = row => ((Track)row).TrackName;
		this.olvColumn1.ImageGetter = row => PathSymbols.GetSymbolImage(((Track)row).TrackType);
		this.olvColumn2.Text = "Line type";
		this.olvColumn2.Width = 100;
		this.olvColumn2.AspectGetter = row => PathSymbols.GetSymbolName(((Track)row).TrackType);
		this.olvColumn3.Text = "Points";
		this.olvColumn3.Width = 50;
		this.olvColumn3.AspectGetter = row => ((Track)row).Trackpoints.Count;
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(330, 96);
		this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.textBox1, this.label2, this.symbolComboBox, this.button1, this.button2 });
		this.label1.Location = new System.Drawing.Point(4, 8);
		this.label1.Size = new System.Drawing.Size(70, 20);
		this.label1.Text = "Name:";
		this.textBox1.Location = new System.Drawing.Point(80, 5);
		this.textBox1.Size = new System.Drawing.Size(240, 20);
		this.label2.Location = new System.Drawing.Point(4, 36);
		this.label2.Size = new System.Drawing.Size(70, 20);
		this.label2.Text = "Line type:";
		this.symbolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.symbolComboBox.FormattingEnabled = true;
		this.symbolComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.symbolComboBox_Format);
		this.symbolComboBox.Location = new System.Drawing.Point(80, 33);
		this.symbolComboBox.Name = "symbolComboBox";
		this.symbolComboBox.Size = new System.Drawing.Size(240, 21);
		this.button1.Location = new System.Drawing.Point(80, 62);
		this.button1.Size = new System.Drawing.Size(75, 25);
		this.button1.Text = "Apply";
		this.button1.Click += new System.EventHandler(this.ApplyTrackButton_Click);
		this.button2.Location = new System.Drawing.Point(165, 62);
		this.button2.Size = new System.Drawing.Size(75, 25);
		this.button2.Text = "Remove";
		this.button2.Click += new System.EventHandler(this.RemoveTrackButton_Click);
		// 
		// tabPage2: waypoints
		// 
		this.tabPage2.Text = "Waypoints";
		this.tabPage2.Name = "tabPage2";
		this.tabPage2.Controls.Add(this.objectListView2);
		this.tabPage2.Controls.Add(this.panel2);
		this.objectListView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.olvColumn5, this.olvColumn6, this.olvColumn7 });
		this.objectListView2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.objectListView2.Name = "objectListView2";
		this.objectListView2.SmallImageList = new System.Windows.Forms.ImageList { ImageSize = new System.Drawing.Size(24, 24), ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit };
		this.objectListView2.SelectedIndexChanged += new System.EventHandler(this.objectListView2_SelectedIndexChanged);
		this.olvColumn5.Text = "Name";
		this.olvColumn5.Width = 150;
		this.olvColumn5.AspectGetter = row => ((PointOfInterest)row).PoiName;
		this.olvColumn5.ImageGetter = row => ((PointOfInterest)row).Image;
		this.olvColumn6.Text = "Elevation";
		this.olvColumn6.Width = 60;
		this.olvColumn6.AspectGetter = row => ((PointOfInterest)row).Elevation;
		this.olvColumn7.Text = "Time";
		this.olvColumn7.Width = 110;
		this.olvColumn7.AspectGetter = row => ((PointOfInterest)row).Time;
		this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(330, 230);
		this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.label3, this.textBox3, this.label4, this.comboBox1, this.label5, this.textBox4, this.label6, this.textBox5, this.label7, this.textBox6, this.checkBox1, this.dateTimePicker1, this.dateTimePicker2, this.button3, this.button4, this.button5, this.label9 });
		this.label3.Location = new System.Drawing.Point(4, 8);
		this.label3.Size = new System.Drawing.Size(70, 20);
		this.label3.Text = "Name:";
		this.textBox3.Location = new System.Drawing.Point(80, 5);
		this.textBox3.Size = new System.Drawing.Size(240, 20);
		this.label4.Location = new System.Drawing.Point(4, 38);
		this.label4.Size = new System.Drawing.Size(70, 20);
		this.label4.Text = "Symbol:";
		this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBox1.ItemHeight = 26;
		this.comboBox1.Items.AddRange(new List<string>(IconCatalog.IconIndex.Keys).ToArray());
		this.comboBox1.Location = new System.Drawing.Point(80, 32);
		this.comboBox1.Size = new System.Drawing.Size(240, 32);
		this.comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox1_DrawItem);
		this.label5.Location = new System.Drawing.Point(4, 71);
		this.label5.Size = new System.Drawing.Size(70, 20);
		this.label5.Text = "Elevation:";
		this.textBox4.Location = new System.Drawing.Point(80, 68);
		this.textBox4.Size = new System.Drawing.Size(240, 20);
		this.label6.Location = new System.Drawing.Point(4, 97);
		this.label6.Size = new System.Drawing.Size(70, 20);
		this.label6.Text = "Comment:";
		this.textBox5.Location = new System.Drawing.Point(80, 94);
		this.textBox5.Size = new System.Drawing.Size(240, 20);
		this.label7.Location = new System.Drawing.Point(4, 123);
		this.label7.Size = new System.Drawing.Size(70, 20);
		this.label7.Text = "Description:";
		this.textBox6.Location = new System.Drawing.Point(80, 120);
		this.textBox6.Size = new System.Drawing.Size(240, 20);
		this.checkBox1.Location = new System.Drawing.Point(4, 147);
		this.checkBox1.Size = new System.Drawing.Size(70, 20);
		this.checkBox1.Text = "Time:";
		this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.dateTimePicker1.Location = new System.Drawing.Point(80, 146);
		this.dateTimePicker1.Size = new System.Drawing.Size(115, 20);
		this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
		this.dateTimePicker2.ShowUpDown = true;
		this.dateTimePicker2.Location = new System.Drawing.Point(205, 146);
		this.dateTimePicker2.Size = new System.Drawing.Size(115, 20);
		this.button3.Location = new System.Drawing.Point(4, 176);
		this.button3.Size = new System.Drawing.Size(100, 25);
		this.button3.Text = "Add on map";
		this.toolTip1.SetToolTip(this.button3, "Then click on the map where the waypoint goes");
		this.button3.Click += new System.EventHandler(this.AddWaypointButton_Click);
		this.button4.Location = new System.Drawing.Point(112, 176);
		this.button4.Size = new System.Drawing.Size(75, 25);
		this.button4.Text = "Apply";
		this.button4.Click += new System.EventHandler(this.ApplyWaypointButton_Click);
		this.button5.Location = new System.Drawing.Point(195, 176);
		this.button5.Size = new System.Drawing.Size(75, 25);
		this.button5.Text = "Remove";
		this.button5.Click += new System.EventHandler(this.RemoveWaypointButton_Click);
		this.label9.Location = new System.Drawing.Point(4, 206);
		this.label9.Size = new System.Drawing.Size(320, 20);
		this.label9.Text = "Click on the map where the new waypoint goes.";
		this.label9.Visible = false;
		// 
		// dialogs and updater
		// 
		this.openFileDialog1.Filter = "GPX files (*.gpx)|*.gpx|All files (*.*)|*.*";
		this.saveFileDialog1.Filter = "GPX files (*.gpx)|*.gpx|All files (*.*)|*.*";
		this.saveFileDialog1.DefaultExt = "gpx";
		this.automaticUpdater1.ContainerForm = this;
		this.automaticUpdater1.CheckingFailed += new FailHandler(this.automaticUpdater1_CheckingFailed);
		// 
		// MainForm
		// 
		this.ClientSize = new System.Drawing.Size(1100, 700);
		this.Controls.Add(this.toolStripContainer1);
		this.Controls.Add(this.menuStrip1);
		this.MainMenuStrip = this.menuStrip1;
		this.Name = "MainForm";
		this.Text = "gpx2img";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
		this.menuStrip1.ResumeLayout(false);
		this.menuStrip1.PerformLayout();
		this.tabControl1.ResumeLayout(false);
		this.panel3.ResumeLayout(false);
		this.mapPanel.ResumeLayout(false);
		this.toolStripContainer1.ResumeLayout(false);
		this.toolStripContainer1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private void LoadSettings()
	{
		if (Settings.Default.targetDirectory == string.Empty)
		{
			string baseDirectory = AppHelper.GetBaseDirectory();
			Settings.Default.targetDirectory = Path.Combine(baseDirectory == string.Empty ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : baseDirectory, "gpx2img");
		}
	}

	private void UpdateTitle()
	{
		this.Text = (LicenseChecker.IsLicenseValid() ? "gpx2img" : StringTable.Get(308260879)) + (this.gpxFile == null ? string.Empty : " - " + Path.GetFileName(this.gpxFile.XmlFile));
	}

	// ---- Files ----

	internal bool OpenFile(string fileName)
	{
		GpxFile file;
		try
		{
			file = new GpxFile(fileName);
		}
		catch (Exception ex)
		{
			this.log.Error("Cannot open " + fileName, ex);
			MessageBox.Show(this, fileName + " cannot be opened as a GPX file:" + Environment.NewLine + ex.Message, Resources.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
		this.gpxFile = file;
		this.recentFiles.AddFile(fileName);
		this.ShowGpxFile();
		return true;
	}

	private void OpenRecentFile(int number, string fileName)
	{
		if (this.ConfirmLoseChanges() && !this.OpenFile(fileName))
		{
			this.recentFiles.RemoveFile(number);
		}
	}

	private void ShowGpxFile()
	{
		this.objectListView1.SetObjects(this.gpxFile == null ? null : this.gpxFile.Tracks);
		this.objectListView2.SetObjects(this.gpxFile == null ? null : this.gpxFile.Waypoints);
		this.mapSurface.LoadRoute(this.gpxFile);
		this.mapView.LoadRoute(this.gpxFile);
		this.mapSurface.Invalidate();
		this.mapView.Invalidate();
		this.UpdateOverview();
		this.UpdateTitle();
	}

	/// <summary>
	/// Offers to save unsaved changes; false when the user cancels.
	/// </summary>
	internal bool ConfirmLoseChanges()
	{
		if (this.gpxFile == null || !this.gpxFile.Changed)
		{
			return true;
		}
		DialogResult answer = MessageBox.Show(this, "Save the changes to " + Path.GetFileName(this.gpxFile.XmlFile) + "?", "gpx2img", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		if (answer == DialogResult.Yes)
		{
			this.gpxFile.Save();
		}
		return answer != DialogResult.Cancel;
	}

	private void OpenMenuItem_Click(object sender, EventArgs e)
	{
		if (this.ConfirmLoseChanges() && this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
		{
			this.OpenFile(this.openFileDialog1.FileName);
		}
	}

	private void SaveMenuItem_Click(object sender, EventArgs e)
	{
		if (this.gpxFile != null)
		{
			this.gpxFile.Save();
		}
	}

	private void SaveAsMenuItem_Click(object sender, EventArgs e)
	{
		if (this.gpxFile == null)
		{
			return;
		}
		this.saveFileDialog1.FileName = Path.GetFileName(this.gpxFile.XmlFile);
		if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
		{
			this.gpxFile.SaveAs(this.saveFileDialog1.FileName);
			this.recentFiles.AddFile(this.saveFileDialog1.FileName);
			this.UpdateTitle();
		}
	}

	private void CloseMenuItem_Click(object sender, EventArgs e)
	{
		if (this.ConfirmLoseChanges())
		{
			this.gpxFile = null;
			this.addingWaypoint = false;
			this.label9.Visible = false;
			this.mapSurface.Cursor = Cursors.Default;
			this.ShowGpxFile();
		}
	}

	private void ExitMenuItem_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		e.Cancel = !this.ConfirmLoseChanges();
	}

	// ---- Map and overview ----

	internal void SetZoom(float zoom)
	{
		this.currentScale = Math.Max(1f, Math.Min(16f, zoom));
		this.mapSurface.Size = new Size((int)(this.BaseSize.Width * this.currentScale), (int)(this.BaseSize.Height * this.currentScale));
		this.mapSurface.SetLayoutDone(false);
		this.mapSurface.Invalidate();
		this.UpdateOverview();
	}

	internal float getScale()
	{
		return this.currentScale;
	}

	private void MapMouseWheel(object sender, MouseEventArgs e)
	{
		HandledMouseEventArgs handled = e as HandledMouseEventArgs;
		if (handled != null)
		{
			if (handled.Handled)
			{
				return;
			}
			handled.Handled = true;
		}
		this.SetZoom(e.Delta > 0 ? this.currentScale * 2f : this.currentScale / 2f);
	}

	private void ZoomInMenuItem_Click(object sender, EventArgs e)
	{
		this.SetZoom(this.currentScale * 2f);
	}

	private void ZoomOutMenuItem_Click(object sender, EventArgs e)
	{
		this.SetZoom(this.currentScale / 2f);
	}

	private void ZoomResetMenuItem_Click(object sender, EventArgs e)
	{
		this.SetZoom(1f);
	}

	private void mapPanel_Resize(object sender, EventArgs e)
	{
		this.BaseSize = new Size(Math.Max(1, this.mapPanel.Width - SystemInformation.VerticalScrollBarWidth), Math.Max(1, this.mapPanel.Height - SystemInformation.HorizontalScrollBarHeight));
		this.SetZoom(this.currentScale);
	}

	private void mapPanel_Scroll(object sender, ScrollEventArgs e)
	{
		this.UpdateOverview();
	}

	private void mapView_Resize(object sender, EventArgs e)
	{
		this.mapView.SetLayoutDone(false);
		this.UpdateOverview();
	}

	/// <summary>
	/// Moves the overview's red rectangle to the visible part of the map.
	/// </summary>
	private void UpdateOverview()
	{
		this.mapView.ZoomToRegion(-this.mapPanel.AutoScrollPosition.X, -this.mapPanel.AutoScrollPosition.Y, this.mapPanel.Width, this.mapPanel.Height, this.mapSurface.Size);
	}

	/// <summary>
	/// Scrolls the map so that the point (in map pixels) is at the top left.
	/// </summary>
	internal void position(float x, float y)
	{
		this.mapPanel.AutoScrollPosition = new Point((int)x, (int)y);
	}

	private void CenterMapOn(PointF point)
	{
		this.position(point.X - this.mapPanel.ClientSize.Width / 2, point.Y - this.mapPanel.ClientSize.Height / 2);
		this.UpdateOverview();
	}

	// ---- Selection and highlight ----

	internal void findTrackOnList(Track t, bool highlight)
	{
		this.findTrackOnList(t, highlight, false);
	}

	internal void findTrackOnList(Track t, bool highlight, bool exclusive)
	{
		this.FindOnList(this.tabPage1, this.objectListView1, t, highlight, exclusive);
	}

	internal void unHighlightTrack(Track t)
	{
		this.UnselectOnList(this.objectListView1, t);
	}

	internal void displayTrackOnImage(Track t, bool highlight)
	{
		this.mapSurface.RescaleItems(this.mapSurface.Width, this.mapSurface.Height);
		RectangleF bounds = this.mapSurface.trackItems[t].Bounds;
		this.CenterMapOn(new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
		if (highlight)
		{
			this.findTrackOnList(t, true);
		}
	}

	internal void findPoiOnList(PointOfInterest p, bool highlight)
	{
		this.findPoiOnList(p, highlight, false);
	}

	internal void findPoiOnList(PointOfInterest p, bool highlight, bool exclusive)
	{
		this.FindOnList(this.tabPage2, this.objectListView2, p, highlight, exclusive);
	}

	internal void unHighlightPoi(PointOfInterest p)
	{
		this.UnselectOnList(this.objectListView2, p);
	}

	internal void displayPoiOnImage(PointOfInterest p, bool highlight)
	{
		this.mapSurface.RescaleItems(this.mapSurface.Width, this.mapSurface.Height);
		this.CenterMapOn(this.mapSurface.GetWaypointLocation(p));
		if (highlight)
		{
			this.findPoiOnList(p, true);
		}
	}

	/// <summary>
	/// Shows the item's row and, to highlight it, selects it; exclusive clears the other selections first.
	/// </summary>
	private void FindOnList(TabPage page, ObjectListView list, object model, bool highlight, bool exclusive)
	{
		this.tabControl1.SelectedTab = page;
		if (exclusive)
		{
			this.objectListView1.SelectedItems.Clear();
			this.objectListView2.SelectedItems.Clear();
		}
		ListViewItem item = list.ModelToItem(model);
		if (item != null)
		{
			item.Selected = item.Selected || highlight;
			item.EnsureVisible();
		}
		this.UpdateHighlights();
	}

	private void UnselectOnList(ObjectListView list, object model)
	{
		ListViewItem item = list.ModelToItem(model);
		if (item != null)
		{
			item.Selected = false;
		}
		this.UpdateHighlights();
	}

	/// <summary>
	/// The selected rows are the highlighted items on the map.
	/// </summary>
	private void UpdateHighlights()
	{
		if (this.gpxFile == null)
		{
			return;
		}
		IList tracks = this.objectListView1.SelectedObjects;
		foreach (Track track in this.gpxFile.Tracks)
		{
			track.ShowHighlight = tracks.Contains(track);
		}
		IList waypoints = this.objectListView2.SelectedObjects;
		foreach (PointOfInterest poi in this.gpxFile.Waypoints)
		{
			poi.isHighlighted = waypoints.Contains(poi);
		}
		this.mapSurface.Invalidate();
	}

	private void objectListView1_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.UpdateHighlights();
		Track track = this.objectListView1.SelectedObject as Track;
		if (track != null)
		{
			this.textBox1.Text = track.TrackName;
			this.symbolComboBox.SelectedItem = track.TrackType;
		}
	}

	private void objectListView2_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.UpdateHighlights();
		PointOfInterest poi = this.objectListView2.SelectedObject as PointOfInterest;
		if (poi == null)
		{
			return;
		}
		this.textBox3.Text = poi.PoiName;
		this.comboBox1.SelectedItem = poi.PoiType;
		this.textBox4.Text = poi.Elevation;
		this.textBox5.Text = poi.Comment;
		this.textBox6.Text = poi.Description;
		DateTime time;
		this.checkBox1.Checked = DateTime.TryParse(poi.Time, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out time);
		if (this.checkBox1.Checked)
		{
			this.dateTimePicker1.Value = time.Date;
			this.dateTimePicker2.Value = time;
		}
	}

	private void FilterTextBox_TextChanged(object sender, EventArgs e)
	{
		string text = this.toolStripTextBox1.Text;
		ModelFilter filter = text.Length == 0 ? null : new ModelFilter(row => (row is Track ? ((Track)row).TrackName : ((PointOfInterest)row).PoiName).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
		this.objectListView1.ModelFilter = filter;
		this.objectListView2.ModelFilter = filter;
	}

	private void ClearFilterButton_Click(object sender, EventArgs e)
	{
		this.toolStripTextBox1.Text = string.Empty;
	}

	// ---- Editing ----

	private void symbolComboBox_Format(object sender, ListControlConvertEventArgs e)
	{
		if (e.ListItem is int)
		{
			e.Value = PathSymbols.GetSymbolName((int)e.ListItem);
		}
	}

	private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
	{
		e.DrawBackground();
		if (e.Index >= 0)
		{
			string symbol = (string)this.comboBox1.Items[e.Index];
			IconCatalog.IconList.Draw(e.Graphics, e.Bounds.X + 1, e.Bounds.Y + 1, IconCatalog.IconList.Images.IndexOfKey(symbol));
			TextRenderer.DrawText(e.Graphics, symbol, e.Font, new Point(e.Bounds.X + 30, e.Bounds.Y + 6), e.ForeColor);
		}
	}

	private void ApplyTrackButton_Click(object sender, EventArgs e)
	{
		Track track = this.objectListView1.SelectedObject as Track;
		if (track == null)
		{
			return;
		}
		if (track.TrackName != this.textBox1.Text)
		{
			track.TrackName = this.textBox1.Text;
			this.mapSurface.SetTrackName(track, track.TrackName);
			this.mapView.SetTrackName(track, track.TrackName);
		}
		if (this.symbolComboBox.SelectedItem != null && track.TrackType != (int)this.symbolComboBox.SelectedItem)
		{
			track.TrackType = (int)this.symbolComboBox.SelectedItem;
			this.mapSurface.SetTrackType(track, track.TrackType);
			this.mapView.SetTrackType(track, track.TrackType);
		}
		this.objectListView1.RefreshObject(track);
		this.mapSurface.Invalidate();
		this.mapView.Invalidate();
	}

	private void RemoveTrackButton_Click(object sender, EventArgs e)
	{
		Track track = this.objectListView1.SelectedObject as Track;
		if (track != null)
		{
			this.gpxFile.RemoveTrack(track);
			this.ShowGpxFile();
		}
	}

	private string GetWaypointTime()
	{
		if (!this.checkBox1.Checked)
		{
			return string.Empty;
		}
		DateTime time = this.dateTimePicker1.Value.Date + this.dateTimePicker2.Value.TimeOfDay;
		return time.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
	}

	private void AddWaypointButton_Click(object sender, EventArgs e)
	{
		if (this.gpxFile != null)
		{
			this.addingWaypoint = true;
			this.label9.Visible = true;
			this.mapSurface.Cursor = Cursors.Cross;
		}
	}

	/// <summary>
	/// After "Add on map", places the new waypoint where the map was clicked; false otherwise.
	/// </summary>
	internal bool AddWaypointAt(Point location)
	{
		if (!this.addingWaypoint)
		{
			return false;
		}
		this.addingWaypoint = false;
		this.label9.Visible = false;
		this.mapSurface.Cursor = Cursors.Default;
		PointF lonLat = this.mapSurface.ScreenToWorld(location, this.mapSurface.Width, this.mapSurface.Height);
		PointOfInterest poi = this.gpxFile.AddWaypoint(lonLat, this.textBox3.Text, this.comboBox1.SelectedItem as string ?? GpxTypes.symTypeDefault, this.textBox4.Text, this.textBox5.Text, this.textBox6.Text, this.GetWaypointTime());
		this.gpxFile.Changed = true;
		this.ShowGpxFile();
		this.findPoiOnList(poi, true, true);
		return true;
	}

	private void ApplyWaypointButton_Click(object sender, EventArgs e)
	{
		PointOfInterest poi = this.objectListView2.SelectedObject as PointOfInterest;
		if (poi == null)
		{
			return;
		}
		poi.PoiName = this.textBox3.Text;
		if (this.comboBox1.SelectedItem != null)
		{
			poi.PoiType = (string)this.comboBox1.SelectedItem;
		}
		poi.Elevation = this.textBox4.Text;
		poi.Comment = this.textBox5.Text;
		poi.Description = this.textBox6.Text;
		poi.Time = this.GetWaypointTime();
		this.gpxFile.Changed = true;
		this.ShowGpxFile();
		this.findPoiOnList(poi, true, true);
	}

	private void RemoveWaypointButton_Click(object sender, EventArgs e)
	{
		PointOfInterest poi = this.objectListView2.SelectedObject as PointOfInterest;
		if (poi != null)
		{
			this.gpxFile.RemoveWaypoint(poi);
			this.ShowGpxFile();
		}
	}

	// ---- Map creation, settings and help ----

	private void CreateMapMenuItem_Click(object sender, EventArgs e)
	{
		if (this.gpxFile == null)
		{
			return;
		}
		MapInstaller installer = new MapInstaller(new List<GpxFile> { this.gpxFile });
		bool installed;
		this.Cursor = Cursors.WaitCursor;
		try
		{
			installed = installer.Install(Settings.Default.blankOverview);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
		if (installed)
		{
			MessageBox.Show(this, "The map was written to " + Settings.Default.targetDirectory + ".", "gpx2img", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		else
		{
			MessageBox.Show(this, installer.ErrorMessage, Resources.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void MapSettingsMenuItem_Click(object sender, EventArgs e)
	{
		using (ExportSettingsForm settings = new ExportSettingsForm(this))
		{
			settings.ShowDialog(this);
		}
	}

	/// <summary>
	/// After the map settings are saved: the line types follow the path type, and a map installed
	/// with the other path type must be created again.
	/// </summary>
	internal void ReloadMapSourceSettings(bool reinstallMap)
	{
		this.objectListView1.BuildList();
		this.symbolComboBox.Refresh();
		this.mapSurface.Invalidate();
		this.mapView.Invalidate();
		if (reinstallMap)
		{
			MessageBox.Show(this, "The path type of the map has changed: create the map again so that MapSource finds it.", "gpx2img", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	private void ReadmeMenuItem_Click(object sender, EventArgs e)
	{
		using (ReadmeForm readme = new ReadmeForm())
		{
			readme.ShowDialog(this);
		}
	}

	private void CheckForUpdatesMenuItem_Click(object sender, EventArgs e)
	{
		this.automaticUpdater1.ForceCheckForUpdate(true);
	}

	private void automaticUpdater1_CheckingFailed(object sender, FailArgs e)
	{
		MessageBox.Show(this, e.ErrorMessage, e.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}
}
