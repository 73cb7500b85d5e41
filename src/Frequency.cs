/*
 * Modal dialog that sets a refresh rate in swkotor.ini. The constructor reads all of swkotor.ini
 * from the program's folder into data. Применить stays disabled until a rate is committed in the
 * list. Its handler then sets RefreshRate, writes data back through SaveConfig and closes the
 * dialog with OK. Отмена or Escape close it with Cancel, and nothing is written.
 */
using IniParser;
using IniParser.Model;
using System;
using System.Text;
using System.Windows.Forms;

namespace KotOR_Settings_Editor
{
	/// <summary>
	/// Dialog that writes a refresh rate beyond the main window's list into swkotor.ini.
	/// </summary>
	public class Frequency : Form
	{
		public  IniData  data;

		private System.ComponentModel.IContainer components = null;
		private GroupBox BoxGFX;
		private Label LblScreenFrequency;
		private ComboBox ComboScreenFrequency;
		private Button BtnOk;
		private Button BtnCancel;

		public Frequency(MainForm mf)
		{
			InitializeComponent();

			FileIniDataParser iniparser = new FileIniDataParser();
			// An empty spacer reads and writes pairs as key=value with no spaces around the sign,
			// and SaveConfig sets the same, so the file keeps that form when written back.
			iniparser.Parser.Configuration.AssigmentSpacer = "";
			data = iniparser.ReadFile(Application.StartupPath+"\\swkotor.ini");
		}

		private void SaveConfig(string iniName, IniData iniData)
		{
			FileIniDataParser iniparser = new FileIniDataParser();
			Encoding Utf8WithoutBom = new UTF8Encoding(false);
			iniparser.Parser.Configuration.AssigmentSpacer = "";
			iniparser.WriteFile(iniName, iniData, Utf8WithoutBom);
		}

		private void Frequency_KeyDown(object sender, KeyEventArgs e)
		{
			//выход по Escape
			if (e.KeyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void ComboScreenFrequency_SelectionChangeCommitted(object sender, EventArgs e)
		{
			BtnOk.Enabled = true;
		}

		private void BtnOk_Click(object sender, EventArgs e)
		{
			// Items have the form "N Гц", so the rate is the part before the space.
			data["Graphics Options"]["RefreshRate"] = ComboScreenFrequency.SelectedItem.ToString().Split(' ')[0];
			SaveConfig(Application.StartupPath+"\\swkotor.ini",data);
			this.DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.BoxGFX = new System.Windows.Forms.GroupBox();
			this.LblScreenFrequency = new System.Windows.Forms.Label();
			this.ComboScreenFrequency = new System.Windows.Forms.ComboBox();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BoxGFX.SuspendLayout();
			this.SuspendLayout();
			// 
			// BoxGFX
			// 
			this.BoxGFX.BackColor = System.Drawing.Color.Transparent;
			this.BoxGFX.Controls.Add(this.LblScreenFrequency);
			this.BoxGFX.Controls.Add(this.ComboScreenFrequency);
			this.BoxGFX.Location = new System.Drawing.Point(12, 12);
			this.BoxGFX.Name = "BoxGFX";
			this.BoxGFX.Size = new System.Drawing.Size(200, 75);
			this.BoxGFX.TabIndex = 0;
			this.BoxGFX.TabStop = false;
			this.BoxGFX.Text = "Частота обновления экрана";
			// 
			// LblScreenFrequency
			// 
			this.LblScreenFrequency.AutoSize = true;
			this.LblScreenFrequency.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.LblScreenFrequency.Location = new System.Drawing.Point(6, 16);
			this.LblScreenFrequency.Name = "LblScreenFrequency";
			this.LblScreenFrequency.Size = new System.Drawing.Size(73, 21);
			this.LblScreenFrequency.TabIndex = 25;
			this.LblScreenFrequency.Text = "Частота:";
			// 
			// ComboScreenFrequency
			// 
			this.ComboScreenFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboScreenFrequency.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ComboScreenFrequency.FormattingEnabled = true;
			this.ComboScreenFrequency.Items.AddRange(new object[] {
									"50 Гц",
									"100 Гц",
									"120 Гц",
									"144 Гц",
									"165 Гц",
									"240 Гц"});
			this.ComboScreenFrequency.Location = new System.Drawing.Point(10, 40);
			this.ComboScreenFrequency.Name = "ComboScreenFrequency";
			this.ComboScreenFrequency.Size = new System.Drawing.Size(116, 21);
			this.ComboScreenFrequency.TabIndex = 0;
			this.ComboScreenFrequency.SelectionChangeCommitted += new System.EventHandler(this.ComboScreenFrequency_SelectionChangeCommitted);
			this.ComboScreenFrequency.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frequency_KeyDown);
			// 
			// BtnOk
			// 
			this.BtnOk.Enabled = false;
			this.BtnOk.Location = new System.Drawing.Point(11, 93);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(98, 43);
			this.BtnOk.TabIndex = 1;
			this.BtnOk.Text = "Применить";
			this.BtnOk.UseVisualStyleBackColor = true;
			this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(115, 93);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(98, 43);
			this.BtnCancel.TabIndex = 2;
			this.BtnCancel.Text = "Отмена";
			this.BtnCancel.UseVisualStyleBackColor = true;
			// 
			// Frequency
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::KotOR_Settings_Editor.Properties.Resources.Background;
			this.ClientSize = new System.Drawing.Size(224, 143);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.BoxGFX);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Frequency";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Настройка частоты";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frequency_KeyDown);
			this.BoxGFX.ResumeLayout(false);
			this.BoxGFX.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
