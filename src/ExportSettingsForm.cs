/*
 * Dialog that loads the persisted export settings into its controls and lets the user edit them.
 * It writes them back only when OK is pressed with a usable target directory. Four combo boxes
 * choose upper and lower zoom levels for the detail and overview maps. Their handlers correct the
 * other boxes so each upper level stays above its lower one and the detail range stays above the
 * overview range. After saving, the owning MainForm reloads with a flag marking a path-type
 * change, and a link collapses or expands the level panel while resizing the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using log4net;

namespace gpx2img
{
    public sealed class ExportSettingsForm : Form
    {
        /// <summary>
        /// Owner that receives ReloadMapSourceSettings after a successful save; it is assigned at
        /// the end of the constructor.
        /// </summary>
        private MainForm m_gpx2imgForm;

        private System.ComponentModel.IContainer components = null;
        private Button buttonOk;
        private Button buttonCancel;
        private CheckBox checkBoxClearCache;
        private CheckBox checkBoxBlankOverview;
        private Label labelDirectory;
        private TextBox textBoxDirectory;
        private Button buttonDirectorySelection;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button buttonResetDir;
        private Label labelBlank;
        private Label labelMapName;
        private TextBox textBoxMapName;
        private CheckBox checkBoxInstallInMapsource;
        private Panel panelMapSourceSettings;
        private LinkLabel linkLabelSettings;
        private ComboBox comboBoxUpperDetail;
        private Label labelDetail;
        private ComboBox comboBoxLowerDetail;
        private Label labelDetailDash;
        /// <summary>
        /// Explanatory text whose height is 26 while the hint is collapsed and 105 once the hint
        /// link expands it.
        /// </summary>
        private Label labelMapsourceSettings;
        private Label labelOverviewDash;
        private ComboBox comboBoxUpperOverview;
        private ComboBox comboBoxLowerOverview;
        private Label labelOverview;
        private LinkLabel linkLabelListBoxHint;
        private CheckBox checkBoxAbsolutePath;

        public ExportSettingsForm(MainForm mainForm)
        {
            InitializeComponent();

            checkBoxBlankOverview.Checked = Properties.Settings.Default.blankOverview;
            checkBoxClearCache.Checked = Properties.Settings.Default.clearTileCache;
            textBoxDirectory.Text = Properties.Settings.Default.targetDirectory;
            folderBrowserDialog1.SelectedPath = Properties.Settings.Default.targetDirectory;
            string pathType = Properties.Settings.Default.pathType;
            // Any stored value other than "absolute" leaves the box unchecked, and saving then
            // records "relative".
            if (pathType == "absolute") { checkBoxAbsolutePath.Checked = true; } else { checkBoxAbsolutePath.Checked = false; }
            textBoxMapName.Text = Properties.Settings.Default.mapName;
            checkBoxInstallInMapsource.Checked = Properties.Settings.Default.installInMapsource;

            // Each box lists levels in descending order over its own window: upper detail 24 to
            // 15, lower detail 23 to 14, upper overview 22 to 13, lower overview 21 to 12. The
            // one-step-away level that any handler pushes onto another box is therefore always in
            // that box's list.
            comboBoxUpperDetail.Items.Add(ZoomLevelConverter.NameOf(24)); 
            comboBoxUpperDetail.Items.Add(ZoomLevelConverter.NameOf(23));
            comboBoxLowerDetail.Items.Add(ZoomLevelConverter.NameOf(23)); 
            comboBoxUpperDetail.Items.Add(ZoomLevelConverter.NameOf(22));
            comboBoxLowerDetail.Items.Add(ZoomLevelConverter.NameOf(22));  
            comboBoxUpperOverview.Items.Add(ZoomLevelConverter.NameOf(22));

            for (byte level = 21; level >= 15; level--) // ... combo item = zoom level from 15 - 21
            {
                string scale = ZoomLevelConverter.NameOf(level);
                comboBoxUpperDetail.Items.Add(scale);
                comboBoxLowerDetail.Items.Add(scale);
                comboBoxUpperOverview.Items.Add(scale);
                comboBoxLowerOverview.Items.Add(scale);
            }

            comboBoxLowerDetail.Items.Add(ZoomLevelConverter.NameOf(14));
            comboBoxUpperOverview.Items.Add(ZoomLevelConverter.NameOf(14));
            comboBoxLowerOverview.Items.Add(ZoomLevelConverter.NameOf(14));
            comboBoxUpperOverview.Items.Add(ZoomLevelConverter.NameOf(13));
            comboBoxLowerOverview.Items.Add(ZoomLevelConverter.NameOf(13));
            comboBoxLowerOverview.Items.Add(ZoomLevelConverter.NameOf(12));

            // Restores saved levels by label text, which works only because every item has already
            // been added.
            comboBoxUpperOverview.SelectedItem = ZoomLevelConverter.NameOf(Properties.Settings.Default.mapOverviewDetailUpper);
            comboBoxLowerOverview.SelectedItem = ZoomLevelConverter.NameOf(Properties.Settings.Default.mapOverviewDetailLower);
            comboBoxUpperDetail.SelectedItem = ZoomLevelConverter.NameOf(Properties.Settings.Default.mapDetailUpper);
            comboBoxLowerDetail.SelectedItem = ZoomLevelConverter.NameOf(Properties.Settings.Default.mapDetailLower);

            // Handlers are attached only after the saved selections are restored, so loading the
            // form does not trigger the cross-box corrections.
            comboBoxUpperOverview.SelectedIndexChanged += new EventHandler(comboBoxUpperOverview_SelectedIndexChanged);
            comboBoxLowerOverview.SelectedIndexChanged += new EventHandler(comboBoxLowerOverview_SelectedIndexChanged);
            comboBoxUpperDetail.SelectedIndexChanged += new EventHandler(comboBoxUpperDetail_SelectedIndexChanged);
            comboBoxLowerDetail.SelectedIndexChanged += new EventHandler(comboBoxLowerDetail_SelectedIndexChanged);

            this.m_gpx2imgForm = mainForm;

            // With no base directory, the options that build on it are disabled, since Reset
            // combines it into the default path.
            if (AppHelper.GetBaseDirectory() == string.Empty)
            {
                checkBoxInstallInMapsource.Enabled = false;
                buttonResetDir.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the browser at the typed path and leaves the text unchanged if the dialog is
        /// cancelled.
        /// </summary>
        private void buttonDirectorySelection_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textBoxDirectory.Text;
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxDirectory.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// On valid input it persists every control, notifies the main form and closes; otherwise
        /// it only shows an error and keeps the dialog open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<char> wrongChars = new List<char>(Path.GetInvalidPathChars());
            wrongChars.Add('?');
            wrongChars.Add('*');
            // The path must contain no invalid path characters or wildcards and must be rooted; an
            // empty box or "maps\out" fails IsPathRooted and shows the error.
            if (textBoxDirectory.Text.IndexOfAny(wrongChars.ToArray()) == -1 && Path.IsPathRooted(textBoxDirectory.Text))
            {
                // True only when the checkbox disagrees with the stored pathType; it is handed to
                // the main form after saving.
                bool reinstallMap = false;
                if (!checkBoxAbsolutePath.Checked)
                {
                    if (Properties.Settings.Default.pathType == "absolute")
                    {
                        reinstallMap = true; // must renew installed map manually
                    }
                    Properties.Settings.Default.pathType = "relative";
                }
                else
                {
                    if (Properties.Settings.Default.pathType == "relative")
                    {
                        reinstallMap = true; // must renew installed map manually
                    }
                    Properties.Settings.Default.pathType = "absolute";
                }
                Properties.Settings.Default.blankOverview = checkBoxBlankOverview.Checked;
                Properties.Settings.Default.clearTileCache = checkBoxClearCache.Checked;
                Properties.Settings.Default.targetDirectory = textBoxDirectory.Text;
                Properties.Settings.Default.mapName = textBoxMapName.Text;
                Properties.Settings.Default.installInMapsource = checkBoxInstallInMapsource.Checked;
                // Labels are converted back to level numbers; LevelOf yields 0 for a label missing
                // from the table.
                Properties.Settings.Default.mapDetailLower = ZoomLevelConverter.LevelOf(comboBoxLowerDetail.SelectedItem.ToString());
                Properties.Settings.Default.mapDetailUpper = ZoomLevelConverter.LevelOf(comboBoxUpperDetail.SelectedItem.ToString());
                Properties.Settings.Default.mapOverviewDetailLower = ZoomLevelConverter.LevelOf(comboBoxLowerOverview.SelectedItem.ToString());
                Properties.Settings.Default.mapOverviewDetailUpper = ZoomLevelConverter.LevelOf(comboBoxUpperOverview.SelectedItem.ToString());
                // Settings are written before ReloadMapSourceSettings runs, so the owner is
                // notified only after the new values are saved.
                Properties.Settings.Default.Save();

                this.m_gpx2imgForm.ReloadMapSourceSettings(reinstallMap);
                this.Close();
            }
            else
            {
                MessageBox.Show(global::gpx2img.Resources.check_path, global::gpx2img.Resources.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonResetDir_Click(object sender, EventArgs e)
        {
            textBoxDirectory.Text = AppHelper.GetBaseDirectory() + @"\gpx2img";
        }

        /// <summary>
        /// Collapsing subtracts the panel's full current height, including any growth from the hint
        /// (176 after the hint is opened), so the form returns to its collapsed size.
        /// </summary>
        private void linkLabelSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (panelMapSourceSettings.Visible)
            {
                panelMapSourceSettings.Visible = false;
                this.Height -= panelMapSourceSettings.Size.Height;
                panelMapSourceSettings.Height = 0;
                linkLabelListBoxHint.Visible = true;
                // Restores the short label and the hint link, so the next expansion starts again
                // at the base height of 97.
                labelMapsourceSettings.Height = 26;
            }
            else
            {
                panelMapSourceSettings.Visible = true;
                // The level controls are anchored to the panel's bottom with negative designer
                // positions, so growing the panel from 0 brings them into view.
                panelMapSourceSettings.Height = 97;
                this.Height += panelMapSourceSettings.Size.Height;
            }
        }

        /// <summary>
        /// Grows the label to 105, and the panel and form by the same difference; from 26 that is
        /// 79, taking the panel from 97 to 176. Hiding the link prevents the growth from being
        /// applied twice.
        /// </summary>
        private void linkLabelListBoxHint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int oldHeight = labelMapsourceSettings.Height;
            labelMapsourceSettings.Height = 105;
            panelMapSourceSettings.Height += 105 - oldHeight;
            this.Height += 105 - oldHeight;

            linkLabelListBoxHint.Visible = false;
        }

        /// <summary>
        /// Keeps the lower overview below and the lower detail above the chosen level. For example,
        /// upper 20 moves a lower overview of 20 to 19 and a lower detail of 19 to 21. Setting
        /// SelectedItem raises that box's own handler, so corrections can cascade.
        /// </summary>
        private void comboBoxUpperOverview_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte selectedUpperOverviewZoom = ZoomLevelConverter.LevelOf(comboBoxUpperOverview.SelectedItem.ToString());
            if (selectedUpperOverviewZoom <= ZoomLevelConverter.LevelOf(comboBoxLowerOverview.SelectedItem.ToString()))
            {
                comboBoxLowerOverview.SelectedItem = ZoomLevelConverter.NameOf((byte)(selectedUpperOverviewZoom - 1));
            }
            if (selectedUpperOverviewZoom >= ZoomLevelConverter.LevelOf(comboBoxLowerDetail.SelectedItem.ToString()))
            {
                comboBoxLowerDetail.SelectedItem = ZoomLevelConverter.NameOf((byte)(selectedUpperOverviewZoom + 1));
            }
        }

        /// <summary>
        /// A lower overview at or above the upper overview pushes the upper one step above it; for
        /// example, 18 against an upper of 17 sets the upper to 19.
        /// </summary>
        private void comboBoxLowerOverview_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte selectedLowerOverviewZoom = ZoomLevelConverter.LevelOf(comboBoxLowerOverview.SelectedItem.ToString());
            if (selectedLowerOverviewZoom >= ZoomLevelConverter.LevelOf(comboBoxUpperOverview.SelectedItem.ToString()))
            {
                comboBoxUpperOverview.SelectedItem = ZoomLevelConverter.NameOf((byte)(selectedLowerOverviewZoom + 1));
            }
        }

        /// <summary>
        /// Moves the lower detail one step below the upper detail whenever it is not already lower.
        /// </summary>
        private void comboBoxUpperDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte selectedUpperDetailZoom = ZoomLevelConverter.LevelOf(comboBoxUpperDetail.SelectedItem.ToString());
            if (selectedUpperDetailZoom <= ZoomLevelConverter.LevelOf(comboBoxLowerDetail.SelectedItem.ToString()))
            {
                comboBoxLowerDetail.SelectedItem = ZoomLevelConverter.NameOf((byte)(selectedUpperDetailZoom - 1));
            }
        }

        /// <summary>
        /// Keeps the upper detail above and the upper overview below the chosen level. For example,
        /// lower detail 16 with upper overview 17 sets the upper overview to 15, whose handler may
        /// then lower the lower overview.
        /// </summary>
        private void comboBoxLowerDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte selectedLowerDetailZoom = ZoomLevelConverter.LevelOf(comboBoxLowerDetail.SelectedItem.ToString());
            if (selectedLowerDetailZoom >= ZoomLevelConverter.LevelOf(comboBoxUpperDetail.SelectedItem.ToString()))
            {
                comboBoxUpperDetail.SelectedItem = ZoomLevelConverter.NameOf((byte)(selectedLowerDetailZoom + 1));
            }
            if (selectedLowerDetailZoom <= ZoomLevelConverter.LevelOf(comboBoxUpperOverview.SelectedItem.ToString()))
            {
                comboBoxUpperOverview.SelectedItem = ZoomLevelConverter.NameOf((byte)(selectedLowerDetailZoom - 1));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control. Enter runs OK's validation through AcceptButton, and
        /// Escape closes the form through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSettingsForm));
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.checkBoxClearCache = new CheckBox();
            this.checkBoxBlankOverview = new CheckBox();
            this.labelDirectory = new Label();
            this.textBoxDirectory = new TextBox();
            this.buttonDirectorySelection = new Button();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.buttonResetDir = new Button();
            this.labelBlank = new Label();
            this.labelMapName = new Label();
            this.textBoxMapName = new TextBox();
            this.checkBoxInstallInMapsource = new CheckBox();
            this.panelMapSourceSettings = new Panel();
            this.linkLabelListBoxHint = new LinkLabel();
            this.labelMapsourceSettings = new Label();
            this.labelOverviewDash = new Label();
            this.comboBoxUpperOverview = new ComboBox();
            this.comboBoxLowerOverview = new ComboBox();
            this.labelOverview = new Label();
            this.labelDetailDash = new Label();
            this.comboBoxLowerDetail = new ComboBox();
            this.comboBoxUpperDetail = new ComboBox();
            this.labelDetail = new Label();
            this.linkLabelSettings = new LinkLabel();
            this.checkBoxAbsolutePath = new CheckBox();
            this.panelMapSourceSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom;
            this.buttonOk.Location = new Point(101, 184);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(182, 184);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxClearCache
            // 
            this.checkBoxClearCache.AutoSize = true;
            this.checkBoxClearCache.Location = new Point(12, 35);
            this.checkBoxClearCache.Name = "checkBoxClearCache";
            this.checkBoxClearCache.Size = new Size(273, 17);
            this.checkBoxClearCache.TabIndex = 2;
            this.checkBoxClearCache.Text = "Clear the tile cache";
            this.checkBoxClearCache.UseVisualStyleBackColor = true;
            // 
            // checkBoxBlankOverview
            // 
            this.checkBoxBlankOverview.AutoSize = true;
            this.checkBoxBlankOverview.Location = new Point(12, 12);
            this.checkBoxBlankOverview.Name = "checkBoxBlankOverview";
            this.checkBoxBlankOverview.Size = new Size(131, 17);
            this.checkBoxBlankOverview.TabIndex = 1;
            this.checkBoxBlankOverview.Text = "Blank overview map";
            this.checkBoxBlankOverview.UseVisualStyleBackColor = true;
            // 
            // labelDirectory
            // 
            this.labelDirectory.AutoSize = true;
            this.labelDirectory.Location = new Point(9, 107);
            this.labelDirectory.Name = "labelDirectory";
            this.labelDirectory.Size = new Size(86, 13);
            this.labelDirectory.TabIndex = 3;
            this.labelDirectory.Text = "Target directory:";
            // 
            // textBoxDirectory
            // 
            this.textBoxDirectory.Location = new Point(101, 104);
            this.textBoxDirectory.Name = "textBoxDirectory";
            this.textBoxDirectory.Size = new Size(191, 20);
            this.textBoxDirectory.TabIndex = 4;
            // 
            // buttonDirectorySelection
            // 
            this.buttonDirectorySelection.Location = new Point(298, 102);
            this.buttonDirectorySelection.Name = "buttonDirectorySelection";
            this.buttonDirectorySelection.Size = new Size(75, 23);
            this.buttonDirectorySelection.TabIndex = 5;
            this.buttonDirectorySelection.Text = "Browse...";
            this.buttonDirectorySelection.UseVisualStyleBackColor = true;
            this.buttonDirectorySelection.Click += new EventHandler(this.buttonDirectorySelection_Click);
            // 
            // buttonResetDir
            // 
            this.buttonResetDir.Location = new Point(379, 101);
            this.buttonResetDir.Name = "buttonResetDir";
            this.buttonResetDir.Size = new Size(75, 23);
            this.buttonResetDir.TabIndex = 6;
            this.buttonResetDir.Text = "Reset";
            this.buttonResetDir.UseVisualStyleBackColor = true;
            this.buttonResetDir.Click += new EventHandler(this.buttonResetDir_Click);
            // 
            // labelBlank
            // 
            this.labelBlank.AutoSize = true;
            this.labelBlank.Location = new Point(9, 132);
            this.labelBlank.Name = "labelBlank";
            this.labelBlank.Size = new Size(0, 13);
            this.labelBlank.TabIndex = 7;
            // 
            // labelMapName
            // 
            this.labelMapName.AutoSize = true;
            this.labelMapName.Location = new Point(9, 133);
            this.labelMapName.Name = "labelMapName";
            this.labelMapName.Size = new Size(62, 13);
            this.labelMapName.TabIndex = 9;
            this.labelMapName.Text = "Map name:";
            // 
            // textBoxMapName
            // 
            this.textBoxMapName.Location = new Point(101, 130);
            this.textBoxMapName.MaxLength = 65;
            this.textBoxMapName.Name = "textBoxMapName";
            this.textBoxMapName.Size = new Size(353, 20);
            this.textBoxMapName.TabIndex = 10;
            // 
            // checkBoxInstallInMapsource
            // 
            this.checkBoxInstallInMapsource.AutoSize = true;
            this.checkBoxInstallInMapsource.Location = new Point(12, 58);
            this.checkBoxInstallInMapsource.Name = "checkBoxInstallInMapsource";
            this.checkBoxInstallInMapsource.Size = new Size(205, 17);
            this.checkBoxInstallInMapsource.TabIndex = 11;
            this.checkBoxInstallInMapsource.Text = "Install the map in MapSource";
            this.checkBoxInstallInMapsource.UseVisualStyleBackColor = true;
            // 
            // panelMapSourceSettings
            // 
            this.panelMapSourceSettings.BorderStyle = BorderStyle.FixedSingle;
            this.panelMapSourceSettings.Controls.Add(this.linkLabelListBoxHint);
            this.panelMapSourceSettings.Controls.Add(this.labelMapsourceSettings);
            this.panelMapSourceSettings.Controls.Add(this.labelOverviewDash);
            this.panelMapSourceSettings.Controls.Add(this.comboBoxUpperOverview);
            this.panelMapSourceSettings.Controls.Add(this.comboBoxLowerOverview);
            this.panelMapSourceSettings.Controls.Add(this.labelOverview);
            this.panelMapSourceSettings.Controls.Add(this.labelDetailDash);
            this.panelMapSourceSettings.Controls.Add(this.comboBoxLowerDetail);
            this.panelMapSourceSettings.Controls.Add(this.comboBoxUpperDetail);
            this.panelMapSourceSettings.Controls.Add(this.labelDetail);
            this.panelMapSourceSettings.Location = new Point(12, 179);
            this.panelMapSourceSettings.Name = "panelMapSourceSettings";
            this.panelMapSourceSettings.Size = new Size(436, 0);
            this.panelMapSourceSettings.TabIndex = 12;
            this.panelMapSourceSettings.Visible = false;
            // 
            // linkLabelListBoxHint
            // 
            this.linkLabelListBoxHint.AutoSize = true;
            this.linkLabelListBoxHint.Location = new Point(181, 17);
            this.linkLabelListBoxHint.Name = "linkLabelListBoxHint";
            this.linkLabelListBoxHint.Size = new Size(126, 13);
            this.linkLabelListBoxHint.TabIndex = 12;
            this.linkLabelListBoxHint.TabStop = true;
            this.linkLabelListBoxHint.Text = "More about the levels";
            this.linkLabelListBoxHint.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelListBoxHint_LinkClicked);
            // 
            // labelMapsourceSettings
            // 
            this.labelMapsourceSettings.Location = new Point(6, 4);
            this.labelMapsourceSettings.Name = "labelMapsourceSettings";
            this.labelMapsourceSettings.Size = new Size(414, 26);
            this.labelMapsourceSettings.TabIndex = 11;
            this.labelMapsourceSettings.Text = resources.GetString("labelMapsourceSettings.Text");
            // 
            // labelOverviewDash
            // 
            this.labelOverviewDash.Anchor = AnchorStyles.Bottom;
            this.labelOverviewDash.AutoSize = true;
            this.labelOverviewDash.Location = new Point(267, -22);
            this.labelOverviewDash.Name = "labelOverviewDash";
            this.labelOverviewDash.Size = new Size(10, 13);
            this.labelOverviewDash.TabIndex = 10;
            this.labelOverviewDash.Text = "-";
            // 
            // comboBoxUpperOverview
            // 
            this.comboBoxUpperOverview.Anchor = AnchorStyles.Bottom;
            this.comboBoxUpperOverview.FormattingEnabled = true;
            this.comboBoxUpperOverview.Location = new Point(124, -30);
            this.comboBoxUpperOverview.Name = "comboBoxUpperOverview";
            this.comboBoxUpperOverview.Size = new Size(137, 21);
            this.comboBoxUpperOverview.TabIndex = 8;
            // 
            // comboBoxLowerOverview
            // 
            this.comboBoxLowerOverview.Anchor = AnchorStyles.Bottom;
            this.comboBoxLowerOverview.FormattingEnabled = true;
            this.comboBoxLowerOverview.Location = new Point(283, -30);
            this.comboBoxLowerOverview.Name = "comboBoxLowerOverview";
            this.comboBoxLowerOverview.Size = new Size(137, 21);
            this.comboBoxLowerOverview.TabIndex = 9;
            // 
            // labelOverview
            // 
            this.labelOverview.Anchor = AnchorStyles.Bottom;
            this.labelOverview.AutoSize = true;
            this.labelOverview.Location = new Point(4, -27);
            this.labelOverview.Name = "labelOverview";
            this.labelOverview.Size = new Size(108, 13);
            this.labelOverview.TabIndex = 7;
            this.labelOverview.Text = "Overview map levels:";
            // 
            // labelDetailDash
            // 
            this.labelDetailDash.Anchor = AnchorStyles.Bottom;
            this.labelDetailDash.AutoSize = true;
            this.labelDetailDash.Location = new Point(267, -49);
            this.labelDetailDash.Name = "labelDetailDash";
            this.labelDetailDash.Size = new Size(10, 13);
            this.labelDetailDash.TabIndex = 6;
            this.labelDetailDash.Text = "-";
            // 
            // comboBoxLowerDetail
            // 
            this.comboBoxLowerDetail.Anchor = AnchorStyles.Bottom;
            this.comboBoxLowerDetail.FormattingEnabled = true;
            this.comboBoxLowerDetail.Location = new Point(283, -57);
            this.comboBoxLowerDetail.Name = "comboBoxLowerDetail";
            this.comboBoxLowerDetail.Size = new Size(137, 21);
            this.comboBoxLowerDetail.TabIndex = 5;
            // 
            // comboBoxUpperDetail
            // 
            this.comboBoxUpperDetail.Anchor = AnchorStyles.Bottom;
            this.comboBoxUpperDetail.FormattingEnabled = true;
            this.comboBoxUpperDetail.Location = new Point(124, -57);
            this.comboBoxUpperDetail.Name = "comboBoxUpperDetail";
            this.comboBoxUpperDetail.Size = new Size(137, 21);
            this.comboBoxUpperDetail.TabIndex = 3;
            // 
            // labelDetail
            // 
            this.labelDetail.Anchor = AnchorStyles.Bottom;
            this.labelDetail.AutoSize = true;
            this.labelDetail.Location = new Point(4, -54);
            this.labelDetail.Name = "labelDetail";
            this.labelDetail.Size = new Size(114, 13);
            this.labelDetail.TabIndex = 1;
            this.labelDetail.Text = "Detail map levels:";
            // 
            // linkLabelSettings
            // 
            this.linkLabelSettings.AutoSize = true;
            this.linkLabelSettings.Location = new Point(35, 163);
            this.linkLabelSettings.Name = "linkLabelSettings";
            this.linkLabelSettings.Size = new Size(95, 13);
            this.linkLabelSettings.TabIndex = 13;
            this.linkLabelSettings.TabStop = true;
            this.linkLabelSettings.Text = "MapSource settings";
            this.linkLabelSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSettings_LinkClicked);
            // 
            // checkBoxAbsolutePath
            // 
            this.checkBoxAbsolutePath.AutoSize = true;
            this.checkBoxAbsolutePath.Location = new Point(12, 81);
            this.checkBoxAbsolutePath.Name = "checkBoxAbsolutePath";
            this.checkBoxAbsolutePath.Size = new Size(246, 17);
            this.checkBoxAbsolutePath.TabIndex = 14;
            this.checkBoxAbsolutePath.Text = "Use an absolute path for the installed map";
            this.checkBoxAbsolutePath.UseVisualStyleBackColor = true;
            // 
            // ExportSettingsForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(460, 213);
            this.Controls.Add(this.checkBoxAbsolutePath);
            this.Controls.Add(this.linkLabelSettings);
            this.Controls.Add(this.panelMapSourceSettings);
            this.Controls.Add(this.checkBoxInstallInMapsource);
            this.Controls.Add(this.textBoxMapName);
            this.Controls.Add(this.labelMapName);
            this.Controls.Add(this.labelBlank);
            this.Controls.Add(this.buttonResetDir);
            this.Controls.Add(this.buttonDirectorySelection);
            this.Controls.Add(this.textBoxDirectory);
            this.Controls.Add(this.labelDirectory);
            this.Controls.Add(this.checkBoxClearCache);
            this.Controls.Add(this.checkBoxBlankOverview);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Settings";
            this.Text = "Settings";
            this.panelMapSourceSettings.ResumeLayout(false);
            this.panelMapSourceSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
