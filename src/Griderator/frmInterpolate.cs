using System;
namespace Griderator
{
	/// <summary>
	/// Asks for the new, finer cell size that Operations > Interpolate resamples the current map to.
	/// </summary>
	public class frmInterpolate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblResolution;
		private System.Windows.Forms.TextBox txtResolution;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmInterpolate()
		{
			InitializeComponent();
		}

		public double Resolution { get { return Convert.ToDouble(txtResolution.Text); } }

		private void InitializeComponent()
		{
			this.lblResolution = new System.Windows.Forms.Label();
			this.txtResolution = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblResolution
			// 
			this.lblResolution.AutoSize = true;
			this.lblResolution.Location = new System.Drawing.Point(12, 15);
			this.lblResolution.Name = "lblResolution";
			this.lblResolution.Text = "New resolution (degrees):";
			// 
			// txtResolution
			// 
			this.txtResolution.Location = new System.Drawing.Point(170, 12);
			this.txtResolution.Name = "txtResolution";
			this.txtResolution.Size = new System.Drawing.Size(100, 20);
			this.txtResolution.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(114, 46);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(195, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmInterpolate
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 81);
			this.Controls.Add(this.lblResolution);
			this.Controls.Add(this.txtResolution);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInterpolate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Interpolate";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			double d;
			if(!double.TryParse(txtResolution.Text, out d))
			{
				System.Windows.Forms.MessageBox.Show(lblResolution.Text.TrimEnd(':') + " must be a number.", this.Text);
				txtResolution.Focus();
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
