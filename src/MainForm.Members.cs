/*
 * Runs the main window for one open GPX file, held in gpxFile, and reacts to its menus, toolbars,
 * lists and editors. Opening, editing, removing and closing all end in ShowGpxFile, which reloads
 * both lists, the large map surface and the small overview map, then refreshes the overview
 * rectangle and the title. Zooming resizes mapSurface from BaseSize and currentScale, and
 * scrolling or resizing keeps mapView's rectangle on the visible region through UpdateOverview.
 * Selecting rows in the lists drives the highlights on the map. Internal members such as
 * findTrackOnList, AddWaypointAt and position expose the same actions to other classes.
 */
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
	/// <summary>
	/// The small overview map, built with a reference to this form and docked below the lists.
	/// </summary>
	private MapView mapView;

	/// <summary>
	/// True from "Add on map" until AddWaypointAt handles the next click or the file is closed; the
	/// hint label and cross cursor are shown for exactly this span.
	/// </summary>
	private bool addingWaypoint;

	/// <summary>
	/// Creates every control, wires the handlers and lays the controls out, with layout suspended
	/// on the containers while they are filled. mapSurface starts at mapPanel's size less the
	/// scroll bars, the same base size mapPanel_Resize computes. The toolbar buttons reuse the
	/// handlers of the matching menu items.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.currentScale = 1f;
		this.menuStrip1 = new System.Windows.Forms.MenuStrip();
		this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.recentFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.createMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mapSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.zoomResetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.readmeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		this.checkForUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
		this.toolStrip1 = new System.Windows.Forms.ToolStrip();
		this.openButton = new System.Windows.Forms.ToolStripButton();
		this.saveButton = new System.Windows.Forms.ToolStripButton();
		this.CloseButton = new System.Windows.Forms.ToolStripButton();
		this.createMapButton = new System.Windows.Forms.ToolStripButton();
		this.toolStrip2 = new System.Windows.Forms.ToolStrip();
		this.zoomInButton = new System.Windows.Forms.ToolStripButton();
		this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
		this.zoomResetButton = new System.Windows.Forms.ToolStripButton();
		this.toolStrip3 = new System.Windows.Forms.ToolStrip();
		this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
		this.ClearFilterButton = new System.Windows.Forms.ToolStripButton();
		this.mapPanel = new System.Windows.Forms.Panel();
		this.mapSurface = new MapSurface();
		this.panel3 = new System.Windows.Forms.Panel();
		this.mapView = new MapView(this);
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tracksTabPage = new System.Windows.Forms.TabPage();
		this.trackListView = new ObjectListView();
		this.trackNameColumn = new OLVColumn();
		this.lineTypeColumn = new OLVColumn();
		this.pointsColumn = new OLVColumn();
		this.panel1 = new System.Windows.Forms.Panel();
		this.label1 = new System.Windows.Forms.Label();
		this.trackNameTextBox = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.symbolComboBox = new System.Windows.Forms.ComboBox();
		this.applyTrackButton = new System.Windows.Forms.Button();
		this.removeTrackButton = new System.Windows.Forms.Button();
		this.waypointsTabPage = new System.Windows.Forms.TabPage();
		this.waypointListView = new ObjectListView();
		this.waypointNameColumn = new OLVColumn();
		this.elevationColumn = new OLVColumn();
		this.timeColumn = new OLVColumn();
		this.panel2 = new System.Windows.Forms.Panel();
		this.label3 = new System.Windows.Forms.Label();
		this.waypointNameTextBox = new System.Windows.Forms.TextBox();
		this.label4 = new System.Windows.Forms.Label();
		this.waypointSymbolComboBox = new System.Windows.Forms.ComboBox();
		this.label5 = new System.Windows.Forms.Label();
		this.elevationTextBox = new System.Windows.Forms.TextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.commentTextBox = new System.Windows.Forms.TextBox();
		this.label7 = new System.Windows.Forms.Label();
		this.descriptionTextBox = new System.Windows.Forms.TextBox();
		this.timeCheckBox = new System.Windows.Forms.CheckBox();
		this.datePicker = new System.Windows.Forms.DateTimePicker();
		this.timePicker = new System.Windows.Forms.DateTimePicker();
		this.addWaypointButton = new System.Windows.Forms.Button();
		this.applyWaypointButton = new System.Windows.Forms.Button();
		this.removeWaypointButton = new System.Windows.Forms.Button();
		this.addWaypointHintLabel = new System.Windows.Forms.Label();
		this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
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
		this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileMenuItem, this.viewMenuItem, this.mapMenuItem, this.helpMenuItem });
		this.menuStrip1.Name = "menuStrip1";
		this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openMenuItem, this.saveMenuItem, this.saveAsMenuItem, this.closeMenuItem, this.toolStripSeparator1, this.recentFilesMenuItem, this.toolStripSeparator2, this.exitMenuItem });
		this.fileMenuItem.Text = "&File";
		this.openMenuItem.Text = "&Open...";
		this.openMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
		this.openMenuItem.Click += new System.EventHandler(this.OpenMenuItem_Click);
		this.saveMenuItem.Text = "&Save";
		this.saveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
		this.saveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
		this.saveAsMenuItem.Text = "Save &as...";
		this.saveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
		this.closeMenuItem.Text = "&Close";
		this.closeMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
		this.recentFilesMenuItem.Text = "Recent files";
		this.exitMenuItem.Text = "E&xit";
		this.exitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
		this.mapMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.createMapMenuItem, this.mapSettingsMenuItem });
		this.mapMenuItem.Text = "&Map";
		this.createMapMenuItem.Text = "&Create map";
		this.createMapMenuItem.Click += new System.EventHandler(this.CreateMapMenuItem_Click);
		this.mapSettingsMenuItem.Text = "Map &settings...";
		this.mapSettingsMenuItem.Click += new System.EventHandler(this.MapSettingsMenuItem_Click);
		this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.zoomInMenuItem, this.zoomOutMenuItem, this.zoomResetMenuItem });
		this.viewMenuItem.Text = "&View";
		this.zoomInMenuItem.Text = "Zoom &in";
		this.zoomInMenuItem.Click += new System.EventHandler(this.ZoomInMenuItem_Click);
		this.zoomOutMenuItem.Text = "Zoom &out";
		this.zoomOutMenuItem.Click += new System.EventHandler(this.ZoomOutMenuItem_Click);
		this.zoomResetMenuItem.Text = "&100 %";
		this.zoomResetMenuItem.Click += new System.EventHandler(this.ZoomResetMenuItem_Click);
		this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.readmeMenuItem, this.toolStripSeparator5, this.checkForUpdatesMenuItem });
		this.helpMenuItem.Text = "&Help";
		this.readmeMenuItem.Text = "&Readme";
		this.readmeMenuItem.Click += new System.EventHandler(this.ReadmeMenuItem_Click);
		this.checkForUpdatesMenuItem.Text = "Check for &updates";
		this.checkForUpdatesMenuItem.Click += new System.EventHandler(this.CheckForUpdatesMenuItem_Click);
		// 
		// toolStrip1, toolStrip2, toolStrip3
		// 
		this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openButton, this.saveButton, this.CloseButton, this.createMapButton });
		this.toolStrip1.Location = new System.Drawing.Point(3, 0);
		this.toolStrip1.Name = "toolStrip1";
		this.openButton.Text = "Open";
		this.openButton.Click += new System.EventHandler(this.OpenMenuItem_Click);
		this.saveButton.Text = "Save";
		this.saveButton.Click += new System.EventHandler(this.SaveMenuItem_Click);
		this.CloseButton.Text = "Close";
		this.CloseButton.Click += new System.EventHandler(this.CloseMenuItem_Click);
		this.createMapButton.Text = "Create map";
		this.createMapButton.Click += new System.EventHandler(this.CreateMapMenuItem_Click);
		this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.zoomInButton, this.zoomOutButton, this.zoomResetButton });
		this.toolStrip2.Location = new System.Drawing.Point(300, 0);
		this.toolStrip2.Name = "toolStrip2";
		this.zoomInButton.Text = "Zoom in";
		this.zoomInButton.Click += new System.EventHandler(this.ZoomInMenuItem_Click);
		this.zoomOutButton.Text = "Zoom out";
		this.zoomOutButton.Click += new System.EventHandler(this.ZoomOutMenuItem_Click);
		this.zoomResetButton.Text = "100 %";
		this.zoomResetButton.Click += new System.EventHandler(this.ZoomResetMenuItem_Click);
		this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.filterTextBox, this.ClearFilterButton });
		this.toolStrip3.Location = new System.Drawing.Point(520, 0);
		this.toolStrip3.Name = "toolStrip3";
		this.filterTextBox.Size = new System.Drawing.Size(160, 25);
		this.filterTextBox.TextBox.MinimumSize = new System.Drawing.Size(160, 0);
		this.filterTextBox.ToolTipText = "Filter the lists by name";
		this.filterTextBox.TextChanged += new System.EventHandler(this.FilterTextBox_TextChanged);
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
		this.tabControl1.Controls.Add(this.tracksTabPage);
		this.tabControl1.Controls.Add(this.waypointsTabPage);
		this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl1.Name = "tabControl1";
		// 
		// tracksTabPage: tracks
		// 
		this.tracksTabPage.Text = "Tracks";
		this.tracksTabPage.Name = "tracksTabPage";
		this.tracksTabPage.Controls.Add(this.trackListView);
		this.tracksTabPage.Controls.Add(this.panel1);
		this.trackListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.trackNameColumn, this.lineTypeColumn, this.pointsColumn });
		this.trackListView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.trackListView.Name = "trackListView";
		this.trackListView.SmallImageList = new System.Windows.Forms.ImageList { ImageSize = new System.Drawing.Size(70, 8), ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit };
		this.trackListView.SelectedIndexChanged += new System.EventHandler(this.trackListView_SelectedIndexChanged);
		this.trackNameColumn.Text = "Name";
		this.trackNameColumn.Width = 170;
		this.trackNameColumn.AspectGetter = row => ((Track)row).TrackName;
		this.trackNameColumn.ImageGetter = row => PathSymbols.GetSymbolImage(((Track)row).TrackType);
		this.lineTypeColumn.Text = "Line type";
		this.lineTypeColumn.Width = 100;
		this.lineTypeColumn.AspectGetter = row => PathSymbols.GetSymbolName(((Track)row).TrackType);
		this.pointsColumn.Text = "Points";
		this.pointsColumn.Width = 50;
		this.pointsColumn.AspectGetter = row => ((Track)row).Trackpoints.Count;
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(330, 96);
		this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.trackNameTextBox, this.label2, this.symbolComboBox, this.applyTrackButton, this.removeTrackButton });
		this.label1.Location = new System.Drawing.Point(4, 8);
		this.label1.Size = new System.Drawing.Size(70, 20);
		this.label1.Text = "Name:";
		this.trackNameTextBox.Location = new System.Drawing.Point(80, 5);
		this.trackNameTextBox.Size = new System.Drawing.Size(240, 20);
		this.label2.Location = new System.Drawing.Point(4, 36);
		this.label2.Size = new System.Drawing.Size(70, 20);
		this.label2.Text = "Line type:";
		this.symbolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.symbolComboBox.FormattingEnabled = true;
		this.symbolComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.symbolComboBox_Format);
		this.symbolComboBox.Location = new System.Drawing.Point(80, 33);
		this.symbolComboBox.Name = "symbolComboBox";
		this.symbolComboBox.Size = new System.Drawing.Size(240, 21);
		this.applyTrackButton.Location = new System.Drawing.Point(80, 62);
		this.applyTrackButton.Size = new System.Drawing.Size(75, 25);
		this.applyTrackButton.Text = "Apply";
		this.applyTrackButton.Click += new System.EventHandler(this.ApplyTrackButton_Click);
		this.removeTrackButton.Location = new System.Drawing.Point(165, 62);
		this.removeTrackButton.Size = new System.Drawing.Size(75, 25);
		this.removeTrackButton.Text = "Remove";
		this.removeTrackButton.Click += new System.EventHandler(this.RemoveTrackButton_Click);
		// 
		// waypointsTabPage: waypoints
		// 
		this.waypointsTabPage.Text = "Waypoints";
		this.waypointsTabPage.Name = "waypointsTabPage";
		this.waypointsTabPage.Controls.Add(this.waypointListView);
		this.waypointsTabPage.Controls.Add(this.panel2);
		this.waypointListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.waypointNameColumn, this.elevationColumn, this.timeColumn });
		this.waypointListView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.waypointListView.Name = "waypointListView";
		this.waypointListView.SmallImageList = new System.Windows.Forms.ImageList { ImageSize = new System.Drawing.Size(24, 24), ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit };
		this.waypointListView.SelectedIndexChanged += new System.EventHandler(this.waypointListView_SelectedIndexChanged);
		this.waypointNameColumn.Text = "Name";
		this.waypointNameColumn.Width = 150;
		this.waypointNameColumn.AspectGetter = row => ((PointOfInterest)row).PoiName;
		this.waypointNameColumn.ImageGetter = row => ((PointOfInterest)row).Image;
		this.elevationColumn.Text = "Elevation";
		this.elevationColumn.Width = 60;
		this.elevationColumn.AspectGetter = row => ((PointOfInterest)row).Elevation;
		this.timeColumn.Text = "Time";
		this.timeColumn.Width = 110;
		this.timeColumn.AspectGetter = row => ((PointOfInterest)row).Time;
		this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(330, 230);
		this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.label3, this.waypointNameTextBox, this.label4, this.waypointSymbolComboBox, this.label5, this.elevationTextBox, this.label6, this.commentTextBox, this.label7, this.descriptionTextBox, this.timeCheckBox, this.datePicker, this.timePicker, this.addWaypointButton, this.applyWaypointButton, this.removeWaypointButton, this.addWaypointHintLabel });
		this.label3.Location = new System.Drawing.Point(4, 8);
		this.label3.Size = new System.Drawing.Size(70, 20);
		this.label3.Text = "Name:";
		this.waypointNameTextBox.Location = new System.Drawing.Point(80, 5);
		this.waypointNameTextBox.Size = new System.Drawing.Size(240, 20);
		this.label4.Location = new System.Drawing.Point(4, 38);
		this.label4.Size = new System.Drawing.Size(70, 20);
		this.label4.Text = "Symbol:";
		this.waypointSymbolComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.waypointSymbolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.waypointSymbolComboBox.ItemHeight = 26;
		this.waypointSymbolComboBox.Items.AddRange(new List<string>(IconCatalog.IconIndex.Keys).ToArray());
		this.waypointSymbolComboBox.Location = new System.Drawing.Point(80, 32);
		this.waypointSymbolComboBox.Size = new System.Drawing.Size(240, 32);
		this.waypointSymbolComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.waypointSymbolComboBox_DrawItem);
		this.label5.Location = new System.Drawing.Point(4, 71);
		this.label5.Size = new System.Drawing.Size(70, 20);
		this.label5.Text = "Elevation:";
		this.elevationTextBox.Location = new System.Drawing.Point(80, 68);
		this.elevationTextBox.Size = new System.Drawing.Size(240, 20);
		this.label6.Location = new System.Drawing.Point(4, 97);
		this.label6.Size = new System.Drawing.Size(70, 20);
		this.label6.Text = "Comment:";
		this.commentTextBox.Location = new System.Drawing.Point(80, 94);
		this.commentTextBox.Size = new System.Drawing.Size(240, 20);
		this.label7.Location = new System.Drawing.Point(4, 123);
		this.label7.Size = new System.Drawing.Size(70, 20);
		this.label7.Text = "Description:";
		this.descriptionTextBox.Location = new System.Drawing.Point(80, 120);
		this.descriptionTextBox.Size = new System.Drawing.Size(240, 20);
		this.timeCheckBox.Location = new System.Drawing.Point(4, 147);
		this.timeCheckBox.Size = new System.Drawing.Size(70, 20);
		this.timeCheckBox.Text = "Time:";
		this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.datePicker.Location = new System.Drawing.Point(80, 146);
		this.datePicker.Size = new System.Drawing.Size(115, 20);
		this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
		this.timePicker.ShowUpDown = true;
		this.timePicker.Location = new System.Drawing.Point(205, 146);
		this.timePicker.Size = new System.Drawing.Size(115, 20);
		this.addWaypointButton.Location = new System.Drawing.Point(4, 176);
		this.addWaypointButton.Size = new System.Drawing.Size(100, 25);
		this.addWaypointButton.Text = "Add on map";
		this.toolTip1.SetToolTip(this.addWaypointButton, "Then click on the map where the waypoint goes");
		this.addWaypointButton.Click += new System.EventHandler(this.AddWaypointButton_Click);
		this.applyWaypointButton.Location = new System.Drawing.Point(112, 176);
		this.applyWaypointButton.Size = new System.Drawing.Size(75, 25);
		this.applyWaypointButton.Text = "Apply";
		this.applyWaypointButton.Click += new System.EventHandler(this.ApplyWaypointButton_Click);
		this.removeWaypointButton.Location = new System.Drawing.Point(195, 176);
		this.removeWaypointButton.Size = new System.Drawing.Size(75, 25);
		this.removeWaypointButton.Text = "Remove";
		this.removeWaypointButton.Click += new System.EventHandler(this.RemoveWaypointButton_Click);
		this.addWaypointHintLabel.Location = new System.Drawing.Point(4, 206);
		this.addWaypointHintLabel.Size = new System.Drawing.Size(320, 20);
		this.addWaypointHintLabel.Text = "Click on the map where the new waypoint goes.";
		this.addWaypointHintLabel.Visible = false;
		// 
		// dialogs and updater
		// 
		this.openFileDialog.Filter = "GPX files (*.gpx)|*.gpx|All files (*.*)|*.*";
		this.saveFileDialog.Filter = "GPX files (*.gpx)|*.gpx|All files (*.*)|*.*";
		this.saveFileDialog.DefaultExt = "gpx";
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
		// Fills an empty target folder only once: a gpx2img subfolder of MapSource's install
		// folder, or of the user's documents folder when GetBaseDirectory returns an empty string.
		if (Settings.Default.targetDirectory == string.Empty)
		{
			string baseDirectory = AppHelper.GetBaseDirectory();
			Settings.Default.targetDirectory = Path.Combine(baseDirectory == string.Empty ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : baseDirectory, "gpx2img");
		}
	}

	private void UpdateTitle()
	{
		// The name part depends on the license check; " - " and the file name are added only while
		// a file is open.
		this.Text = (LicenseChecker.IsLicenseValid() ? "gpx2img" : StringTable.Get(308260879)) + (this.gpxFile == null ? string.Empty : " - " + Path.GetFileName(this.gpxFile.XmlFile));
	}

	// ---- Files ----

	internal bool OpenFile(string fileName)
	{
		// The file is parsed into a local first, so a failed open leaves the current file, the
		// lists and the recent-file list untouched. Any exception is logged, shown to the user and
		// returned as false.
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
		// The entry is removed only when the user agreed to leave the current file and the open
		// then failed; cancelling the save prompt keeps it.
		if (this.ConfirmLoseChanges() && !this.OpenFile(fileName))
		{
			this.recentFiles.RemoveFile(number);
		}
	}

	private void ShowGpxFile()
	{
		// With no file, null clears both lists and is passed to both maps as well.
		this.trackListView.SetObjects(this.gpxFile == null ? null : this.gpxFile.Tracks);
		this.waypointListView.SetObjects(this.gpxFile == null ? null : this.gpxFile.Waypoints);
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
		// Yes saves and continues, No continues without saving, and only Cancel stops the caller.
		DialogResult answer = MessageBox.Show(this, "Save the changes to " + Path.GetFileName(this.gpxFile.XmlFile) + "?", "gpx2img", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		if (answer == DialogResult.Yes)
		{
			this.gpxFile.Save();
		}
		return answer != DialogResult.Cancel;
	}

	private void OpenMenuItem_Click(object sender, EventArgs e)
	{
		if (this.ConfirmLoseChanges() && this.openFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			this.OpenFile(this.openFileDialog.FileName);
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
		// The dialog proposes the current name. After the save, the new name joins the recent
		// files and the title is rebuilt from gpxFile.
		this.saveFileDialog.FileName = Path.GetFileName(this.gpxFile.XmlFile);
		if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			this.gpxFile.SaveAs(this.saveFileDialog.FileName);
			this.recentFiles.AddFile(this.saveFileDialog.FileName);
			this.UpdateTitle();
		}
	}

	private void CloseMenuItem_Click(object sender, EventArgs e)
	{
		if (this.ConfirmLoseChanges())
		{
			this.gpxFile = null;
			// Ends any pending "Add on map", so a later click cannot add a waypoint to a file that
			// is no longer open.
			this.addingWaypoint = false;
			this.addWaypointHintLabel.Visible = false;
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
		// Cancelling the save prompt cancels the close, whether it came from Exit or from the
		// window itself.
		e.Cancel = !this.ConfirmLoseChanges();
	}

	// ---- Map and overview ----

	internal void SetZoom(float zoom)
	{
		// Clamps the scale to 1 to 16 and sizes the surface as BaseSize times that scale. For
		// example, BaseSize 743x603 at zoom 2 gives 1486x1206. Halving from 1 stays at 1.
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
		// If the wheel event carries a Handled flag that is already set, nothing happens.
		// Otherwise the flag is set, so the wheel is consumed only once.
		HandledMouseEventArgs handled = e as HandledMouseEventArgs;
		if (handled != null)
		{
			if (handled.Handled)
			{
				return;
			}
			handled.Handled = true;
		}
		// A positive delta doubles the scale and any other delta halves it, so two notches up from
		// 1 reach 4.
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
		// The panel size less both scroll bars, never below 1 pixel, so at zoom 1 the surface fits
		// without scrolling. Reapplying the current scale resizes the surface to match.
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
		// AutoScrollPosition reads back negative when scrolled, so negating it gives the visible
		// left and top in map pixels. For example, a read of (-300, -120) passes 300 and 120,
		// together with the panel and surface sizes.
		this.mapView.ZoomToRegion(-this.mapPanel.AutoScrollPosition.X, -this.mapPanel.AutoScrollPosition.Y, this.mapPanel.Width, this.mapPanel.Height, this.mapSurface.Size);
	}

	/// <summary>
	/// Scrolls the map so that the point (in map pixels) is at the top left.
	/// </summary>
	internal void position(float x, float y)
	{
		// Setting AutoScrollPosition takes positive offsets. WinForms clamps them to the
		// scrollable range, so centring near an edge stops at that edge.
		this.mapPanel.AutoScrollPosition = new Point((int)x, (int)y);
	}

	private void CenterMapOn(PointF point)
	{
		// Subtracts half the client size so the point lands in the middle. For example, point
		// (1000, 800) in a 700x500 client area scrolls to (650, 550).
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
		this.FindOnList(this.tracksTabPage, this.trackListView, t, highlight, exclusive);
	}

	internal void unHighlightTrack(Track t)
	{
		this.UnselectOnList(this.trackListView, t);
	}

	internal void displayTrackOnImage(Track t, bool highlight)
	{
		// The surface's items are rescaled to its current size before the track's bounds are read
		// and their middle is centred.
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
		this.FindOnList(this.waypointsTabPage, this.waypointListView, p, highlight, exclusive);
	}

	internal void unHighlightPoi(PointOfInterest p)
	{
		this.UnselectOnList(this.waypointListView, p);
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
		// Exclusive clears both lists, so after an exclusive find no track and waypoint stay
		// selected together. Highlight only adds a selection and never removes one. When the model
		// has no row, only the highlights are refreshed.
		this.tabControl1.SelectedTab = page;
		if (exclusive)
		{
			this.trackListView.SelectedItems.Clear();
			this.waypointListView.SelectedItems.Clear();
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
		// Every track and waypoint flag is recomputed from the current selections, so an item
		// deselected in any way also loses its highlight.
		if (this.gpxFile == null)
		{
			return;
		}
		IList tracks = this.trackListView.SelectedObjects;
		foreach (Track track in this.gpxFile.Tracks)
		{
			track.ShowHighlight = tracks.Contains(track);
		}
		IList waypoints = this.waypointListView.SelectedObjects;
		foreach (PointOfInterest poi in this.gpxFile.Waypoints)
		{
			poi.isHighlighted = waypoints.Contains(poi);
		}
		this.mapSurface.Invalidate();
	}

	private void trackListView_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.UpdateHighlights();
		// When SelectedObject yields no track, the editor keeps its previous contents.
		Track track = this.trackListView.SelectedObject as Track;
		if (track != null)
		{
			this.trackNameTextBox.Text = track.TrackName;
			this.symbolComboBox.SelectedItem = track.TrackType;
		}
	}

	private void waypointListView_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.UpdateHighlights();
		PointOfInterest poi = this.waypointListView.SelectedObject as PointOfInterest;
		if (poi == null)
		{
			return;
		}
		this.waypointNameTextBox.Text = poi.PoiName;
		this.waypointSymbolComboBox.SelectedItem = poi.PoiType;
		this.elevationTextBox.Text = poi.Elevation;
		this.commentTextBox.Text = poi.Comment;
		this.descriptionTextBox.Text = poi.Description;
		DateTime time;
		// The box is ticked only when the stored text parses. AdjustToUniversal turns a time with
		// an offset into UTC, which matches the literal Z that GetWaypointTime writes back.
		this.timeCheckBox.Checked = DateTime.TryParse(poi.Time, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out time);
		if (this.timeCheckBox.Checked)
		{
			this.datePicker.Value = time.Date;
			this.timePicker.Value = time;
		}
	}

	private void FilterTextBox_TextChanged(object sender, EventArgs e)
	{
		string text = this.filterTextBox.Text;
		// One filter serves both lists by testing each row's type. It is a case-insensitive
		// substring match, so "ri" matches "Ridge" and "Bridge". An empty text removes the filter.
		ModelFilter filter = text.Length == 0 ? null : new ModelFilter(row => (row is Track ? ((Track)row).TrackName : ((PointOfInterest)row).PoiName).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
		this.trackListView.ModelFilter = filter;
		this.waypointListView.ModelFilter = filter;
	}

	private void ClearFilterButton_Click(object sender, EventArgs e)
	{
		this.filterTextBox.Text = string.Empty;
	}

	// ---- Editing ----

	private void symbolComboBox_Format(object sender, ListControlConvertEventArgs e)
	{
		// Integer line types are shown by their symbol names; any other item keeps its default
		// text.
		if (e.ListItem is int)
		{
			e.Value = PathSymbols.GetSymbolName((int)e.ListItem);
		}
	}

	private void waypointSymbolComboBox_DrawItem(object sender, DrawItemEventArgs e)
	{
		e.DrawBackground();
		// Index is -1 for the closed box with no selection, so only the background is drawn.
		// Otherwise the icon goes 1 pixel inside the item and the name 30 pixels to its right.
		if (e.Index >= 0)
		{
			string symbol = (string)this.waypointSymbolComboBox.Items[e.Index];
			IconCatalog.IconList.Draw(e.Graphics, e.Bounds.X + 1, e.Bounds.Y + 1, IconCatalog.IconList.Images.IndexOfKey(symbol));
			TextRenderer.DrawText(e.Graphics, symbol, e.Font, new Point(e.Bounds.X + 30, e.Bounds.Y + 6), e.ForeColor);
		}
	}

	private void ApplyTrackButton_Click(object sender, EventArgs e)
	{
		Track track = this.trackListView.SelectedObject as Track;
		if (track == null)
		{
			return;
		}
		// Only a changed name or line type is pushed to the two maps, and the type is compared
		// only when one is selected. The row and both maps are refreshed either way.
		if (track.TrackName != this.trackNameTextBox.Text)
		{
			track.TrackName = this.trackNameTextBox.Text;
			this.mapSurface.SetTrackName(track, track.TrackName);
			this.mapView.SetTrackName(track, track.TrackName);
		}
		if (this.symbolComboBox.SelectedItem != null && track.TrackType != (int)this.symbolComboBox.SelectedItem)
		{
			track.TrackType = (int)this.symbolComboBox.SelectedItem;
			this.mapSurface.SetTrackType(track, track.TrackType);
			this.mapView.SetTrackType(track, track.TrackType);
		}
		this.trackListView.RefreshObject(track);
		this.mapSurface.Invalidate();
		this.mapView.Invalidate();
	}

	private void RemoveTrackButton_Click(object sender, EventArgs e)
	{
		Track track = this.trackListView.SelectedObject as Track;
		if (track != null)
		{
			// ShowGpxFile then rebuilds both lists and both maps from the file.
			this.gpxFile.RemoveTrack(track);
			this.ShowGpxFile();
		}
	}

	private string GetWaypointTime()
	{
		if (!this.timeCheckBox.Checked)
		{
			return string.Empty;
		}
		// Joins the date picker's day with the time picker's clock. The time is written as shown,
		// followed by a literal Z, or as an empty string when the box is unticked.
		DateTime time = this.datePicker.Value.Date + this.timePicker.Value.TimeOfDay;
		return time.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
	}

	private void AddWaypointButton_Click(object sender, EventArgs e)
	{
		if (this.gpxFile != null)
		{
			this.addingWaypoint = true;
			this.addWaypointHintLabel.Visible = true;
			this.mapSurface.Cursor = Cursors.Cross;
		}
	}

	/// <summary>
	/// After "Add on map", places the new waypoint where the map was clicked; false otherwise.
	/// </summary>
	internal bool AddWaypointAt(Point location)
	{
		// Without a pending add this returns false and changes nothing. Otherwise the pending
		// state is cleared first, and the click is converted at the surface's current size.
		if (!this.addingWaypoint)
		{
			return false;
		}
		this.addingWaypoint = false;
		this.addWaypointHintLabel.Visible = false;
		this.mapSurface.Cursor = Cursors.Default;
		PointF lonLat = this.mapSurface.ScreenToWorld(location, this.mapSurface.Width, this.mapSurface.Height);
		// The editor fields become the new waypoint, with the default symbol when none is picked.
		PointOfInterest poi = this.gpxFile.AddWaypoint(lonLat, this.waypointNameTextBox.Text, this.waypointSymbolComboBox.SelectedItem as string ?? GpxTypes.symTypeDefault, this.elevationTextBox.Text, this.commentTextBox.Text, this.descriptionTextBox.Text, this.GetWaypointTime());
		this.gpxFile.Changed = true;
		this.ShowGpxFile();
		// Selects only the new waypoint, so its row is scrolled into view and its fields fill the
		// editor.
		this.findPoiOnList(poi, true, true);
		return true;
	}

	private void ApplyWaypointButton_Click(object sender, EventArgs e)
	{
		PointOfInterest poi = this.waypointListView.SelectedObject as PointOfInterest;
		if (poi == null)
		{
			return;
		}
		// Every field is overwritten from the editor. The symbol changes only when one is picked,
		// and an unticked time box clears the stored time.
		poi.PoiName = this.waypointNameTextBox.Text;
		if (this.waypointSymbolComboBox.SelectedItem != null)
		{
			poi.PoiType = (string)this.waypointSymbolComboBox.SelectedItem;
		}
		poi.Elevation = this.elevationTextBox.Text;
		poi.Comment = this.commentTextBox.Text;
		poi.Description = this.descriptionTextBox.Text;
		poi.Time = this.GetWaypointTime();
		this.gpxFile.Changed = true;
		this.ShowGpxFile();
		this.findPoiOnList(poi, true, true);
	}

	private void RemoveWaypointButton_Click(object sender, EventArgs e)
	{
		PointOfInterest poi = this.waypointListView.SelectedObject as PointOfInterest;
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
		// The installer gets a one-file list. The finally block restores the cursor even when
		// Install throws, but the exception itself is not caught here.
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
			// On success the message names the target folder from the settings. On failure it
			// shows the installer's own error text.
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
		this.trackListView.BuildList();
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
