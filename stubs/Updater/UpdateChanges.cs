// Stand-in for the changes dialog of a third-party updater kit that no package registry serves:
// shows the list of changes of an update and asks whether to install it.
using System;
using System.Windows.Forms;

namespace MIBENIX
{
	public class UpdateChanges : Form
	{
		public TextBox ChangesText;
		private Button BtnOk;
		private Button BtnCancel;

		public UpdateChanges()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ChangesText = new System.Windows.Forms.TextBox();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ChangesText
			// 
			this.ChangesText.Location = new System.Drawing.Point(12, 12);
			this.ChangesText.Multiline = true;
			this.ChangesText.Name = "ChangesText";
			this.ChangesText.ReadOnly = true;
			this.ChangesText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ChangesText.Size = new System.Drawing.Size(360, 200);
			this.ChangesText.TabIndex = 0;
			// 
			// BtnOk
			// 
			this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOk.Location = new System.Drawing.Point(12, 220);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(98, 30);
			this.BtnOk.TabIndex = 1;
			this.BtnOk.Text = "Установить";
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(274, 220);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(98, 30);
			this.BtnCancel.TabIndex = 2;
			this.BtnCancel.Text = "Отмена";
			// 
			// UpdateChanges
			// 
			this.AcceptButton = this.BtnOk;
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(384, 262);
			this.Controls.Add(this.ChangesText);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.BtnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateChanges";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Доступно обновление";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
