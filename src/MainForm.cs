/*
 * Holds the fields and constructor of the main window, which shows a map surface next to track and
 * waypoint lists. The constructor shows a wait cursor and runs app setup and the designer layout.
 * If the updater is closing the program to install, it stops there. Otherwise it binds the map
 * surface to the form, sets the zoom, records the base size, and hooks the mouse wheel. It then
 * creates the controller and the recent-files menu, fills the symbol list, loads settings, and
 * restores the cursor. Last, it enables the update check and sets isConstructed.
 */
using BrightIdeasSoftware;
using log4net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using wyDay.Controls;

public sealed partial class MainForm : System.Windows.Forms.Form
{
	private GpxFile gpxFile;

	/// <summary>
	/// Links the File menu and its recent-files submenu to OpenRecentFile.
	/// </summary>
	private MenuBinding recentFiles;

	/// <summary>
	/// Size of the map surface, taken in the constructor right after the first SetZoom call.
	/// </summary>
	internal System.Drawing.Size BaseSize;

	internal System.Drawing.Point Origin;

	/// <summary>
	/// Starts as an empty list in the constructor, so it stays null only if construction stops
	/// early.
	/// </summary>
	private List<PointOfInterest> waypoints;

	private string currentFileName;

	private bool isLoading = false;

	private bool isBusy = false;

	private MainController controller;

	private bool isClosing;

	/// <summary>
	/// Set as the last step of the constructor. It stays false if the constructor returns early for
	/// an install or throws before the end.
	/// </summary>
	private bool isConstructed;

	private Monitor monitor;

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Button applyTrackButton;

	private System.Windows.Forms.ComboBox symbolComboBox;

	private System.Windows.Forms.Button removeTrackButton;

	private System.Windows.Forms.OpenFileDialog openFileDialog;

	private System.Windows.Forms.Label label1;

	private System.Windows.Forms.TextBox trackNameTextBox;

	private MapSurface mapSurface;

	private System.Windows.Forms.ToolTip toolTip1;

	private System.Windows.Forms.MenuStrip menuStrip1;

	private System.Windows.Forms.ToolStripMenuItem fileMenuItem;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

	private System.Windows.Forms.ToolStripMenuItem openMenuItem;

	private System.Windows.Forms.TextBox textBox2;

	private System.Windows.Forms.Label label2;

	private System.Windows.Forms.Panel panel1;

	private System.Windows.Forms.Button addWaypointButton;

	private System.Windows.Forms.ToolStripMenuItem saveMenuItem;

	private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;

	private System.Windows.Forms.ToolStripMenuItem closeMenuItem;

	private System.Windows.Forms.ToolStripMenuItem exitMenuItem;

	private System.Windows.Forms.ToolStripMenuItem mapMenuItem;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

	private System.Windows.Forms.ToolStripMenuItem recentFilesMenuItem;

	private System.Windows.Forms.ToolStripMenuItem createMapMenuItem;

	private System.Windows.Forms.ToolStripMenuItem mapSettingsMenuItem;

	private System.Windows.Forms.ToolStripMenuItem viewMenuItem;

	private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;

	private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;

	private System.Windows.Forms.ToolStripMenuItem zoomResetMenuItem;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

	private System.Windows.Forms.ToolStripContainer toolStripContainer1;

	private System.Windows.Forms.ToolStrip toolStrip1;

	private System.Windows.Forms.ToolStripButton openButton;

	private System.Windows.Forms.ToolStripButton saveButton;

	private System.Windows.Forms.ToolStripButton createMapButton;

	private System.Windows.Forms.ToolStrip toolStrip2;

	private System.Windows.Forms.ToolStripButton zoomInButton;

	private System.Windows.Forms.ToolStripButton zoomOutButton;

	private System.Windows.Forms.Panel mapPanel;

	private System.Windows.Forms.ToolStripMenuItem helpMenuItem;

	private System.Windows.Forms.ToolStripMenuItem readmeMenuItem;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;

	private System.Windows.Forms.ToolStripTextBox filterTextBox;

	private System.Windows.Forms.ToolStrip toolStrip3;

	internal System.Windows.Forms.ToolStripButton ClearFilterButton;

	private System.Windows.Forms.ToolStripButton zoomResetButton;

	private System.Windows.Forms.ToolStrip toolStrip4;

	private System.Windows.Forms.ToolStripButton toolStripButton7;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;

	internal System.Windows.Forms.ToolStripButton CloseButton;

	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

	private System.Windows.Forms.TabControl tabControl1;

	private System.Windows.Forms.TabPage tracksTabPage;

	private System.Windows.Forms.TabPage waypointsTabPage;

	private ObjectListView trackListView;

	private OLVColumn trackNameColumn;

	private OLVColumn lineTypeColumn;

	private OLVColumn pointsColumn;

	private OLVColumn olvColumn4;

	private System.Windows.Forms.Label label3;

	private System.Windows.Forms.TextBox waypointNameTextBox;

	private System.Windows.Forms.ComboBox waypointSymbolComboBox;

	private System.Windows.Forms.Label label4;

	private System.Windows.Forms.Label label5;

	private System.Windows.Forms.Label label6;

	private System.Windows.Forms.Label label7;

	private System.Windows.Forms.Label label8;

	private System.Windows.Forms.TextBox elevationTextBox;

	private System.Windows.Forms.TextBox commentTextBox;

	private System.Windows.Forms.TextBox descriptionTextBox;

	private System.Windows.Forms.DateTimePicker datePicker;

	private System.Windows.Forms.CheckBox timeCheckBox;

	private System.Windows.Forms.CheckBox checkBox2;

	private System.Windows.Forms.CheckBox checkBox3;

	private System.Windows.Forms.CheckBox checkBox4;

	private System.Windows.Forms.DateTimePicker timePicker;

	private System.Windows.Forms.Panel panel2;

	private System.Windows.Forms.Button applyWaypointButton;

	private ObjectListView waypointListView;

	private OLVColumn waypointNameColumn;

	private OLVColumn elevationColumn;

	private System.Windows.Forms.Label addWaypointHintLabel;

	private System.Windows.Forms.Button removeWaypointButton;

	private OLVColumn timeColumn;

	private OLVColumn olvColumn8;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;

	private ObjectListView objectListView3;

	private OLVColumn olvColumn9;

	private OLVColumn olvColumn10;

	private OLVColumn olvColumn11;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;

	private System.Windows.Forms.OpenFileDialog openFileDialog2;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20;

	private System.Windows.Forms.SaveFileDialog saveFileDialog;

	private System.Windows.Forms.Panel panel3;

	private System.Windows.Forms.ToolStripMenuItem checkForUpdatesMenuItem;

	private AutomaticUpdater automaticUpdater1;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;

	private float currentScale;

	/// <summary>
	/// Logger keyed by this form's type, found through reflection on the running method.
	/// </summary>
	private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

	public MainForm()
	{
		// The wait cursor covers all of setup. It is put back only on the normal path, so it stays
		// set when setup stops early for an install.
		base.Cursor = Cursors.WaitCursor;
		// Application-wide setup runs before the designer builds any controls.
		AppHelper.Initialize();
		this.InitializeComponent();
		// When the updater is closing the program to install, every step below is skipped. That
		// leaves no controller, no settings, and isConstructed false.
		if (!automaticUpdater1.ClosingForInstall)
		{
			// With an invalid license, the title bar shows a string from StringTable in place of
			// the designer title.
			if (!LicenseChecker.IsLicenseValid())
			{
				this.Text = StringTable.Get(308260879);
			}
			// The surface is attached before SetZoom, so the zoom has a form to act on.
			this.mapSurface.Attach(this);
			this.SetZoom(1f);
			this.symbolComboBox.SelectedItem = string.Empty;
			// Taken after SetZoom(1f), so the stored size belongs to a zoom factor of 1.
			this.BaseSize = this.mapSurface.Size;
			this.waypoints = new List<PointOfInterest>();
			// The same handler is hooked to the surface, its panel and the form, so the wheel
			// reaches MapMouseWheel whichever of the three gets the event.
			this.mapSurface.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapMouseWheel);
			this.mapPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapMouseWheel);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapMouseWheel);
			// The controller is built only after the form's fields are ready, since it receives
			// the form itself.
			this.controller = new MainController(this);
			// The settings key is LookupStrings.LookupText6 joined with a StringTable entry.
			this.recentFiles = new MenuBinding(this.fileMenuItem, this.recentFilesMenuItem, new Handlers.RecentFileHandler(this.OpenRecentFile), LookupStrings.LookupText6 + StringTable.Get(308260962), true, 5);
			// Symbol ids from PathSymbols become the choices of the track symbol box.
			this.symbolComboBox.Items.AddRange(PathSymbols.GetSymbolIds());
			this.LoadSettings();
			this.Cursor = Cursors.Default;
			// The menu item is enabled only when AppHelper reports that updates are possible.
			if (AppHelper.CanUpdate())
			{
				this.checkForUpdatesMenuItem.Enabled = true;
			}
			else
			{
				this.checkForUpdatesMenuItem.Enabled = false;
			}
			this.monitor = new Monitor();
			this.isConstructed = true;
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Designer components are released only on an explicit Dispose, not from the finalizer.
		// The base form then frees its own resources.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
