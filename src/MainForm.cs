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

	private MenuBinding recentFiles;

	internal System.Drawing.Size BaseSize;

	internal System.Drawing.Point Origin;

	private List<PointOfInterest> waypoints;

	private string currentFileName;

	private bool isLoading = false;

	private bool isBusy = false;

	private MainController controller;

	private bool isClosing;

	private bool isConstructed;

	private Monitor monitor;

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Button button1;

	private System.Windows.Forms.ComboBox symbolComboBox;

	private System.Windows.Forms.Button button2;

	private System.Windows.Forms.OpenFileDialog openFileDialog1;

	private System.Windows.Forms.Label label1;

	private System.Windows.Forms.TextBox textBox1;

	private MapSurface mapSurface;

	private System.Windows.Forms.ToolTip toolTip1;

	private System.Windows.Forms.MenuStrip menuStrip1;

	private System.Windows.Forms.ToolStripMenuItem fileMenuItem;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;

	private System.Windows.Forms.TextBox textBox2;

	private System.Windows.Forms.Label label2;

	private System.Windows.Forms.Panel panel1;

	private System.Windows.Forms.Button button3;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

	private System.Windows.Forms.ToolStripMenuItem recentFilesMenuItem;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

	private System.Windows.Forms.ToolStripContainer toolStripContainer1;

	private System.Windows.Forms.ToolStrip toolStrip1;

	private System.Windows.Forms.ToolStripButton toolStripButton1;

	private System.Windows.Forms.ToolStripButton toolStripButton2;

	private System.Windows.Forms.ToolStripButton toolStripButton3;

	private System.Windows.Forms.ToolStrip toolStrip2;

	private System.Windows.Forms.ToolStripButton toolStripButton4;

	private System.Windows.Forms.ToolStripButton toolStripButton5;

	private System.Windows.Forms.Panel mapPanel;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;

	private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;

	private System.Windows.Forms.ToolStrip toolStrip3;

	internal System.Windows.Forms.ToolStripButton ClearFilterButton;

	private System.Windows.Forms.ToolStripButton toolStripButton6;

	private System.Windows.Forms.ToolStrip toolStrip4;

	private System.Windows.Forms.ToolStripButton toolStripButton7;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;

	internal System.Windows.Forms.ToolStripButton CloseButton;

	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

	private System.Windows.Forms.TabControl tabControl1;

	private System.Windows.Forms.TabPage tabPage1;

	private System.Windows.Forms.TabPage tabPage2;

	private ObjectListView objectListView1;

	private OLVColumn olvColumn1;

	private OLVColumn olvColumn2;

	private OLVColumn olvColumn3;

	private OLVColumn olvColumn4;

	private System.Windows.Forms.Label label3;

	private System.Windows.Forms.TextBox textBox3;

	private System.Windows.Forms.ComboBox comboBox1;

	private System.Windows.Forms.Label label4;

	private System.Windows.Forms.Label label5;

	private System.Windows.Forms.Label label6;

	private System.Windows.Forms.Label label7;

	private System.Windows.Forms.Label label8;

	private System.Windows.Forms.TextBox textBox4;

	private System.Windows.Forms.TextBox textBox5;

	private System.Windows.Forms.TextBox textBox6;

	private System.Windows.Forms.DateTimePicker dateTimePicker1;

	private System.Windows.Forms.CheckBox checkBox1;

	private System.Windows.Forms.CheckBox checkBox2;

	private System.Windows.Forms.CheckBox checkBox3;

	private System.Windows.Forms.CheckBox checkBox4;

	private System.Windows.Forms.DateTimePicker dateTimePicker2;

	private System.Windows.Forms.Panel panel2;

	private System.Windows.Forms.Button button4;

	private ObjectListView objectListView2;

	private OLVColumn olvColumn5;

	private OLVColumn olvColumn6;

	private System.Windows.Forms.Label label9;

	private System.Windows.Forms.Button button5;

	private OLVColumn olvColumn7;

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

	private System.Windows.Forms.SaveFileDialog saveFileDialog1;

	private System.Windows.Forms.Panel panel3;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;

	private AutomaticUpdater automaticUpdater1;

	private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;

	private float currentScale;

	private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

	public MainForm()
	{
		base.Cursor = Cursors.WaitCursor;
		AppHelper.Initialize();
		this.InitializeComponent();
		if (!automaticUpdater1.ClosingForInstall)
		{
			if (!LicenseChecker.IsLicenseValid())
			{
				this.Text = StringTable.Get(308260879);
			}
			this.mapSurface.Attach(this);
			this.SetZoom(1f);
			this.symbolComboBox.SelectedItem = string.Empty;
			this.BaseSize = this.mapSurface.Size;
			this.waypoints = new List<PointOfInterest>();
			this.mapSurface.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapMouseWheel);
			this.mapPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapMouseWheel);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MapMouseWheel);
			this.controller = new MainController(this);
			this.recentFiles = new MenuBinding(this.fileMenuItem, this.recentFilesMenuItem, new Handlers.RecentFileHandler(this.OpenRecentFile), LookupStrings.LookupText6 + StringTable.Get(308260962), true, 5);
			this.symbolComboBox.Items.AddRange(PathSymbols.GetSymbolIds());
			this.LoadSettings();
			this.Cursor = Cursors.Default;
			if (AppHelper.CanUpdate())
			{
				this.toolStripMenuItem21.Enabled = true;
			}
			else
			{
				this.toolStripMenuItem21.Enabled = false;
			}
			this.monitor = new Monitor();
			this.isConstructed = true;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
