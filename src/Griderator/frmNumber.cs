/*
 * A base dialog with one numeric field that closes with OK only when the field parses. Subclasses
 * pass the title and label to the constructor and expose Number under their own name.
 */
using System;
namespace Griderator
{
	/// <summary>
	/// A dialog that asks for one number; frmInterpolate and frmScalar name it.
	/// </summary>
	public class frmNumber : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNumber;
		private System.Windows.Forms.TextBox txtNumber;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The label is set after InitializeComponent creates it. Its text also forms the error
		/// message, so "Scalar:" gives "Scalar must be a number."
		/// </summary>
		protected frmNumber(string StgTitle, string StgLabel)
		{
			InitializeComponent();
			this.Text = StgTitle;
			this.lblNumber.Text = StgLabel;
		}

		protected double Number { get { return Convert.ToDouble(txtNumber.Text); } }

		private void InitializeComponent()
		{
			this.lblNumber = new System.Windows.Forms.Label();
			this.txtNumber = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(12, 15);
			this.lblNumber.Name = "lblNumber";
			// 
			// txtNumber
			// 
			this.txtNumber.Location = new System.Drawing.Point(170, 12);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(100, 20);
			this.txtNumber.TabIndex = 0;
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
			// frmNumber
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 81);
			this.Controls.Add(this.lblNumber);
			this.Controls.Add(this.txtNumber);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNumber";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			double d;
			if(!double.TryParse(txtNumber.Text, out d))
			{
				System.Windows.Forms.MessageBox.Show(lblNumber.Text.TrimEnd(':') + " must be a number.", this.Text);
				txtNumber.Focus();
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
