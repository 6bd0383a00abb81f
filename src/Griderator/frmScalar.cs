using System;
namespace Griderator
{
	/// <summary>
	/// Asks for the number that Operations > Scalar multiplies or divides every cell of the current map by.
	/// </summary>
	public class frmScalar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblScalar;
		private System.Windows.Forms.TextBox txtScalar;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmScalar()
		{
			InitializeComponent();
		}

		public double Scalar { get { return Convert.ToDouble(txtScalar.Text); } }

		private void InitializeComponent()
		{
			this.lblScalar = new System.Windows.Forms.Label();
			this.txtScalar = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblScalar
			// 
			this.lblScalar.AutoSize = true;
			this.lblScalar.Location = new System.Drawing.Point(12, 15);
			this.lblScalar.Name = "lblScalar";
			this.lblScalar.Text = "Scalar:";
			// 
			// txtScalar
			// 
			this.txtScalar.Location = new System.Drawing.Point(170, 12);
			this.txtScalar.Name = "txtScalar";
			this.txtScalar.Size = new System.Drawing.Size(100, 20);
			this.txtScalar.TabIndex = 0;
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
			// frmScalar
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 81);
			this.Controls.Add(this.lblScalar);
			this.Controls.Add(this.txtScalar);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScalar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scalar";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			double d;
			if(!double.TryParse(txtScalar.Text, out d))
			{
				System.Windows.Forms.MessageBox.Show(lblScalar.Text.TrimEnd(':') + " must be a number.", this.Text);
				txtScalar.Focus();
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
