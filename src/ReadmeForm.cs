/*
 * Shows a read-only text window with one close button. The text comes from a file in the
 * application's startup folder when that file exists, and from a built-in message otherwise.
 */
using gpx2img.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class ReadmeForm : Form
{
    private IContainer components;
    private TextBox textBox1;
    private Button PositiveButton;

    public ReadmeForm()
    {
        this.InitializeComponent();
        // Checking first means a missing file shows the fallback text instead of throwing; other
        // read errors still propagate from the constructor.
        if (File.Exists(Path.Combine(Application.StartupPath, StringTable.Get(308277535))))
        {
            this.textBox1.Text = File.ReadAllText(Path.Combine(Application.StartupPath, StringTable.Get(308277535)));
        }
        else
        {
            this.textBox1.Text = StringTable.Get(308277516);
        }
    }

    private void PositiveButton_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(ReadmeForm));
        this.textBox1 = new TextBox();
        this.PositiveButton = new Button();
        base.SuspendLayout();
        this.textBox1.Location = new Point(13, 13);
        this.textBox1.Multiline = true;
        this.textBox1.Name = StringTable.Get(308277613);
        this.textBox1.ReadOnly = true;
        this.textBox1.ScrollBars = ScrollBars.Vertical;
        this.textBox1.Size = new Size(0x1e6, 0x129);
        this.textBox1.TabIndex = 3;
        this.PositiveButton.Location = new Point(12, 0x13c);
        this.PositiveButton.Name = StringTable.Get(308264940);
        this.PositiveButton.Size = new Size(0x4b, 0x17);
        this.PositiveButton.TabIndex = 0;
        this.PositiveButton.Text = StringTable.Get(308264915);
        this.PositiveButton.UseVisualStyleBackColor = true;
        this.PositiveButton.Click += new EventHandler(this.PositiveButton_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x1ff, 0x15f);
        base.Controls.Add(this.PositiveButton);
        base.Controls.Add(this.textBox1);
        base.Icon = (Icon)manager.GetObject(StringTable.Get(308264666));
        base.MinimumSize = new Size(0x207, 0x181);
        base.Name = StringTable.Get(308277592);
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringTable.Get(308258010);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
