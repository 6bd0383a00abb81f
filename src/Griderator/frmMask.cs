/*
 * Collects two comma-separated lists of numbers as raw text and closes with OK only when every
 * item in both lists parses as a double. Splitting the lists and pairing keys with values is left
 * to whoever reads MaskKeys and MaskedValues.
 */
using System;
namespace Griderator
{
	/// <summary>
	/// Asks for the mask values and the values that replace them for Operations > Mask, each a comma-separated list.
	/// </summary>
	public class frmMask : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMaskKeys;
		private System.Windows.Forms.TextBox txtMaskKeys;
		private System.Windows.Forms.Label lblMaskedValues;
		private System.Windows.Forms.TextBox txtMaskedValues;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmMask()
		{
			InitializeComponent();
		}

		public string MaskKeys { get { return txtMaskKeys.Text; } }
		public string MaskedValues { get { return txtMaskedValues.Text; } }

		private void InitializeComponent()
		{
			this.lblMaskKeys = new System.Windows.Forms.Label();
			this.txtMaskKeys = new System.Windows.Forms.TextBox();
			this.lblMaskedValues = new System.Windows.Forms.Label();
			this.txtMaskedValues = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMaskKeys
			// 
			this.lblMaskKeys.AutoSize = true;
			this.lblMaskKeys.Location = new System.Drawing.Point(12, 15);
			this.lblMaskKeys.Name = "lblMaskKeys";
			this.lblMaskKeys.Text = "Mask values:";
			// 
			// txtMaskKeys
			// 
			this.txtMaskKeys.Location = new System.Drawing.Point(140, 12);
			this.txtMaskKeys.Name = "txtMaskKeys";
			this.txtMaskKeys.Size = new System.Drawing.Size(190, 20);
			this.txtMaskKeys.TabIndex = 0;
			// 
			// lblMaskedValues
			// 
			this.lblMaskedValues.AutoSize = true;
			this.lblMaskedValues.Location = new System.Drawing.Point(12, 41);
			this.lblMaskedValues.Name = "lblMaskedValues";
			this.lblMaskedValues.Text = "Replacement values:";
			// 
			// txtMaskedValues
			// 
			this.txtMaskedValues.Location = new System.Drawing.Point(140, 38);
			this.txtMaskedValues.Name = "txtMaskedValues";
			this.txtMaskedValues.Size = new System.Drawing.Size(190, 20);
			this.txtMaskedValues.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(174, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(255, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmMask
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 107);
			this.Controls.Add(this.lblMaskKeys);
			this.Controls.Add(this.txtMaskKeys);
			this.Controls.Add(this.lblMaskedValues);
			this.Controls.Add(this.txtMaskedValues);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMask";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mask";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox[] fields = {txtMaskKeys, txtMaskedValues};
			System.Windows.Forms.Label[] names = {lblMaskKeys, lblMaskedValues};
			for(int i=0;i<fields.Length;i++)
			{
				// An empty field splits into one empty string, and "1,,2" yields an empty item, so
				// both are refused. Spaces around an item are accepted by TryParse.
				foreach(string s in fields[i].Text.Split(','))
				{
					double d;
					if(!double.TryParse(s, out d))
					{
						System.Windows.Forms.MessageBox.Show(names[i].Text.TrimEnd(':') + " must be numbers separated by commas.", this.Text);
						fields[i].Focus();
						return;
					}
				}
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
