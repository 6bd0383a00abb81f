/*
 * Collects the two corners as four text fields and closes with OK only once every field parses as
 * a double. The caller then reads the corners through the read-only properties, which convert the
 * text again. Cancel closes through the form's CancelButton with no check.
 */
using System;
namespace Griderator
{
	/// <summary>
	/// Asks for the north-west and south-east corners of the rectangle that Operations > Clip cuts out.
	/// </summary>
	public class frmClip : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNorthWestX;
		private System.Windows.Forms.TextBox txtNorthWestX;
		private System.Windows.Forms.Label lblNorthWestY;
		private System.Windows.Forms.TextBox txtNorthWestY;
		private System.Windows.Forms.Label lblSouthEastX;
		private System.Windows.Forms.TextBox txtSouthEastX;
		private System.Windows.Forms.Label lblSouthEastY;
		private System.Windows.Forms.TextBox txtSouthEastY;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmClip()
		{
			InitializeComponent();
		}

		public double NorthWestX { get { return Convert.ToDouble(txtNorthWestX.Text); } }
		public double NorthWestY { get { return Convert.ToDouble(txtNorthWestY.Text); } }
		public double SouthEastX { get { return Convert.ToDouble(txtSouthEastX.Text); } }
		public double SouthEastY { get { return Convert.ToDouble(txtSouthEastY.Text); } }

		private void InitializeComponent()
		{
			this.lblNorthWestX = new System.Windows.Forms.Label();
			this.txtNorthWestX = new System.Windows.Forms.TextBox();
			this.lblNorthWestY = new System.Windows.Forms.Label();
			this.txtNorthWestY = new System.Windows.Forms.TextBox();
			this.lblSouthEastX = new System.Windows.Forms.Label();
			this.txtSouthEastX = new System.Windows.Forms.TextBox();
			this.lblSouthEastY = new System.Windows.Forms.Label();
			this.txtSouthEastY = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNorthWestX
			// 
			this.lblNorthWestX.AutoSize = true;
			this.lblNorthWestX.Location = new System.Drawing.Point(12, 15);
			this.lblNorthWestX.Name = "lblNorthWestX";
			this.lblNorthWestX.Text = "North-west X (longitude):";
			// 
			// txtNorthWestX
			// 
			this.txtNorthWestX.Location = new System.Drawing.Point(170, 12);
			this.txtNorthWestX.Name = "txtNorthWestX";
			this.txtNorthWestX.Size = new System.Drawing.Size(100, 20);
			this.txtNorthWestX.TabIndex = 0;
			// 
			// lblNorthWestY
			// 
			this.lblNorthWestY.AutoSize = true;
			this.lblNorthWestY.Location = new System.Drawing.Point(12, 41);
			this.lblNorthWestY.Name = "lblNorthWestY";
			this.lblNorthWestY.Text = "North-west Y (latitude):";
			// 
			// txtNorthWestY
			// 
			this.txtNorthWestY.Location = new System.Drawing.Point(170, 38);
			this.txtNorthWestY.Name = "txtNorthWestY";
			this.txtNorthWestY.Size = new System.Drawing.Size(100, 20);
			this.txtNorthWestY.TabIndex = 1;
			// 
			// lblSouthEastX
			// 
			this.lblSouthEastX.AutoSize = true;
			this.lblSouthEastX.Location = new System.Drawing.Point(12, 67);
			this.lblSouthEastX.Name = "lblSouthEastX";
			this.lblSouthEastX.Text = "South-east X (longitude):";
			// 
			// txtSouthEastX
			// 
			this.txtSouthEastX.Location = new System.Drawing.Point(170, 64);
			this.txtSouthEastX.Name = "txtSouthEastX";
			this.txtSouthEastX.Size = new System.Drawing.Size(100, 20);
			this.txtSouthEastX.TabIndex = 2;
			// 
			// lblSouthEastY
			// 
			this.lblSouthEastY.AutoSize = true;
			this.lblSouthEastY.Location = new System.Drawing.Point(12, 93);
			this.lblSouthEastY.Name = "lblSouthEastY";
			this.lblSouthEastY.Text = "South-east Y (latitude):";
			// 
			// txtSouthEastY
			// 
			this.txtSouthEastY.Location = new System.Drawing.Point(170, 90);
			this.txtSouthEastY.Name = "txtSouthEastY";
			this.txtSouthEastY.Size = new System.Drawing.Size(100, 20);
			this.txtSouthEastY.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(114, 124);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(195, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmClip
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 159);
			this.Controls.Add(this.lblNorthWestX);
			this.Controls.Add(this.txtNorthWestX);
			this.Controls.Add(this.lblNorthWestY);
			this.Controls.Add(this.txtNorthWestY);
			this.Controls.Add(this.lblSouthEastX);
			this.Controls.Add(this.txtSouthEastX);
			this.Controls.Add(this.lblSouthEastY);
			this.Controls.Add(this.txtSouthEastY);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmClip";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Clip";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox[] fields = {txtNorthWestX, txtNorthWestY, txtSouthEastX, txtSouthEastY};
			System.Windows.Forms.Label[] names = {lblNorthWestX, lblNorthWestY, lblSouthEastX, lblSouthEastY};
			for(int i=0;i<fields.Length;i++)
			{
				double d;
				if(!double.TryParse(fields[i].Text, out d))
				{
					// The message reuses the label without its colon, e.g. "North-west X
					// (longitude) must be a number."
					System.Windows.Forms.MessageBox.Show(names[i].Text.TrimEnd(':') + " must be a number.", this.Text);
					fields[i].Focus();
					return;
				}
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
