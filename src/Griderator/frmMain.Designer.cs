using System;
namespace Griderator
{
	public class frmMain : System.Windows.Forms.Form
	{
		#region Constant Declarations
		private const string cCurrentMap="CurrentMap";
		private const string cMaskMap="MaskMap";
		private const string cMaskedMap="MaskedMap";
		private const string cOverlayMap="OverlayMap";
		private const string cNormaliseMap="NormaliseMap";
		private const string cOverlaidMap="OverlaidMap";
		private const string cClippedMap="ClippedMap";
		private const string cScalaredMap="ScalarMap";
		private const string cConvertMap="ConvertMap";
		private const string cInterpolatedMap="InterpolatedMap";
		private const string cOpAdd = "Add";
		private const string cOpMultiply="Multiply";
		private const string cOpDivide="Divide";
		private const string cStgAppName="M/SGridder";
		private const string cStgNormaliserMap = "NormaliserMap";
		#endregion Constant Declarations

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem operationsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clipToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem interpolateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem maskToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statLastAction;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblResolution;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtMetadata;
		private System.Windows.Forms.OpenFileDialog fdOpen;
		private System.Windows.Forms.SaveFileDialog fdSave;
		private System.Windows.Forms.Label lblCurrentMask;
		private System.Windows.Forms.Label lblMaskFileName;
		private System.Windows.Forms.Label lblCurrentOverlay;
		private System.Windows.Forms.Label lblOverlayFileName;
		private System.Windows.Forms.ToolStripMenuItem convertToolStripMenuItem;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblDimensions;
		private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem maskToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem overlayToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem overlayToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem multiplyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem divideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scalarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem multiplyToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem divideToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mapToOverlyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem normaliseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem overlayToolStripMenuItem;
		private bool MbrBlnCurrentChanged;
		private bool MbrBlnSourceMapLoaded;
		private string MbrStgCurrentFile;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maskToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.overlayToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interpolateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overlayToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.divideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scalarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.divideToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mapToOverlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normaliseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.overlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statLastAction = new System.Windows.Forms.ToolStripStatusLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMetadata = new System.Windows.Forms.TextBox();
            this.fdOpen = new System.Windows.Forms.OpenFileDialog();
            this.fdSave = new System.Windows.Forms.SaveFileDialog();
            this.lblCurrentMask = new System.Windows.Forms.Label();
            this.lblMaskFileName = new System.Windows.Forms.Label();
            this.lblCurrentOverlay = new System.Windows.Forms.Label();
            this.lblOverlayFileName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDimensions = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.convertToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapToolStripMenuItem,
            this.maskToolStripMenuItem1,
            this.overlayToolStripMenuItem1});
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.loadToolStripMenuItem.Text = "Load";
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            this.mapToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.mapToolStripMenuItem.Text = "Map";
            this.mapToolStripMenuItem.Click += new System.EventHandler(this.mapToolStripMenuItem_Click);
            // 
            // maskToolStripMenuItem1
            // 
            this.maskToolStripMenuItem1.Name = "maskToolStripMenuItem1";
            this.maskToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.maskToolStripMenuItem1.Text = "Mask";
            this.maskToolStripMenuItem1.Click += new System.EventHandler(this.maskToolStripMenuItem1_Click);
            // 
            // overlayToolStripMenuItem1
            // 
            this.overlayToolStripMenuItem1.Name = "overlayToolStripMenuItem1";
            this.overlayToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.overlayToolStripMenuItem1.Text = "Overlay";
            this.overlayToolStripMenuItem1.Click += new System.EventHandler(this.overlayToolStripMenuItem1_Click);
            // 
            // convertToolStripMenuItem
            // 
            this.convertToolStripMenuItem.Name = "convertToolStripMenuItem";
            this.convertToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.convertToolStripMenuItem.Text = "Convert";
            this.convertToolStripMenuItem.Click += new System.EventHandler(this.convertToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // operationsToolStripMenuItem
            // 
            this.operationsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clipToolStripMenuItem,
            this.interpolateToolStripMenuItem,
            this.maskToolStripMenuItem,
            this.overlayToolStripMenuItem2,
            this.scalarToolStripMenuItem,
            this.toolStripSeparator1,
            this.mapToOverlyToolStripMenuItem,
            this.normaliseToolStripMenuItem});
            this.operationsToolStripMenuItem.Name = "operationsToolStripMenuItem";
            this.operationsToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.operationsToolStripMenuItem.Text = "Operations";
            // 
            // clipToolStripMenuItem
            // 
            this.clipToolStripMenuItem.Name = "clipToolStripMenuItem";
            this.clipToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.clipToolStripMenuItem.Text = "Clip";
            this.clipToolStripMenuItem.Click += new System.EventHandler(this.clipToolStripMenuItem_Click);
            // 
            // interpolateToolStripMenuItem
            // 
            this.interpolateToolStripMenuItem.Name = "interpolateToolStripMenuItem";
            this.interpolateToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.interpolateToolStripMenuItem.Text = "Interpolate";
            this.interpolateToolStripMenuItem.Click += new System.EventHandler(this.interpolateToolStripMenuItem_Click);
            // 
            // maskToolStripMenuItem
            // 
            this.maskToolStripMenuItem.Name = "maskToolStripMenuItem";
            this.maskToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.maskToolStripMenuItem.Text = "Mask";
            this.maskToolStripMenuItem.Click += new System.EventHandler(this.maskToolStripMenuItem_Click);
            // 
            // overlayToolStripMenuItem2
            // 
            this.overlayToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.multiplyToolStripMenuItem,
            this.divideToolStripMenuItem});
            this.overlayToolStripMenuItem2.Name = "overlayToolStripMenuItem2";
            this.overlayToolStripMenuItem2.Size = new System.Drawing.Size(155, 22);
            this.overlayToolStripMenuItem2.Text = "Overlay";
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // multiplyToolStripMenuItem
            // 
            this.multiplyToolStripMenuItem.Name = "multiplyToolStripMenuItem";
            this.multiplyToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.multiplyToolStripMenuItem.Text = "Multiply";
            this.multiplyToolStripMenuItem.Click += new System.EventHandler(this.multiplyToolStripMenuItem_Click);
            // 
            // divideToolStripMenuItem
            // 
            this.divideToolStripMenuItem.Name = "divideToolStripMenuItem";
            this.divideToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.divideToolStripMenuItem.Text = "Divide";
            this.divideToolStripMenuItem.Click += new System.EventHandler(this.divideToolStripMenuItem_Click);
            // 
            // scalarToolStripMenuItem
            // 
            this.scalarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.multiplyToolStripMenuItem1,
            this.divideToolStripMenuItem1});
            this.scalarToolStripMenuItem.Name = "scalarToolStripMenuItem";
            this.scalarToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.scalarToolStripMenuItem.Text = "Scalar";
            // 
            // multiplyToolStripMenuItem1
            // 
            this.multiplyToolStripMenuItem1.Name = "multiplyToolStripMenuItem1";
            this.multiplyToolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.multiplyToolStripMenuItem1.Text = "Multiply";
            this.multiplyToolStripMenuItem1.Click += new System.EventHandler(this.multiplyToolStripMenuItem1_Click);
            // 
            // divideToolStripMenuItem1
            // 
            this.divideToolStripMenuItem1.Name = "divideToolStripMenuItem1";
            this.divideToolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.divideToolStripMenuItem1.Text = "Divide";
            this.divideToolStripMenuItem1.Click += new System.EventHandler(this.divideToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // mapToOverlyToolStripMenuItem
            // 
            this.mapToOverlyToolStripMenuItem.Name = "mapToOverlyToolStripMenuItem";
            this.mapToOverlyToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.mapToOverlyToolStripMenuItem.Text = "Map to Overlay";
            this.mapToOverlyToolStripMenuItem.Click += new System.EventHandler(this.mapToOverlyToolStripMenuItem_Click);
            // 
            // normaliseToolStripMenuItem
            // 
            this.normaliseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapToolStripMenuItem1,
            this.overlayToolStripMenuItem});
            this.normaliseToolStripMenuItem.Name = "normaliseToolStripMenuItem";
            this.normaliseToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.normaliseToolStripMenuItem.Text = "Normalise";
            // 
            // mapToolStripMenuItem1
            // 
            this.mapToolStripMenuItem1.Name = "mapToolStripMenuItem1";
            this.mapToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.mapToolStripMenuItem1.Text = "Map";
            this.mapToolStripMenuItem1.Click += new System.EventHandler(this.mapToolStripMenuItem1_Click);
            // 
            // overlayToolStripMenuItem
            // 
            this.overlayToolStripMenuItem.Name = "overlayToolStripMenuItem";
            this.overlayToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.overlayToolStripMenuItem.Text = "Overlay";
            this.overlayToolStripMenuItem.Click += new System.EventHandler(this.overlayToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.operationsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(670, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statLastAction});
            this.statusStrip1.Location = new System.Drawing.Point(0, 301);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(670, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statLastAction
            // 
            this.statLastAction.Name = "statLastAction";
            this.statLastAction.Size = new System.Drawing.Size(0, 17);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Resolution:";
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(114, 42);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(0, 13);
            this.lblResolution.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Metadata";
            // 
            // txtMetadata
            // 
            this.txtMetadata.Location = new System.Drawing.Point(25, 148);
            this.txtMetadata.Multiline = true;
            this.txtMetadata.Name = "txtMetadata";
            this.txtMetadata.ReadOnly = true;
            this.txtMetadata.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMetadata.Size = new System.Drawing.Size(612, 130);
            this.txtMetadata.TabIndex = 7;
            // 
            // fdOpen
            // 
            this.fdOpen.Filter = "SCENGEN Output | *.out | ARCGIS Files | *.asc";
            this.fdOpen.InitialDirectory = "c:\\SG53\\SCEN-53\\engine\\imout";
            this.fdOpen.Title = "Load a map";
            this.fdOpen.FileOk += new System.ComponentModel.CancelEventHandler(this.fdOpen_FileOk);
            // 
            // lblCurrentMask
            // 
            this.lblCurrentMask.AutoSize = true;
            this.lblCurrentMask.Location = new System.Drawing.Point(36, 85);
            this.lblCurrentMask.Name = "lblCurrentMask";
            this.lblCurrentMask.Size = new System.Drawing.Size(73, 13);
            this.lblCurrentMask.TabIndex = 8;
            this.lblCurrentMask.Text = "Current Mask:";
            // 
            // lblMaskFileName
            // 
            this.lblMaskFileName.AutoSize = true;
            this.lblMaskFileName.Location = new System.Drawing.Point(114, 84);
            this.lblMaskFileName.Name = "lblMaskFileName";
            this.lblMaskFileName.Size = new System.Drawing.Size(0, 13);
            this.lblMaskFileName.TabIndex = 9;
            // 
            // lblCurrentOverlay
            // 
            this.lblCurrentOverlay.AutoSize = true;
            this.lblCurrentOverlay.Location = new System.Drawing.Point(27, 108);
            this.lblCurrentOverlay.Name = "lblCurrentOverlay";
            this.lblCurrentOverlay.Size = new System.Drawing.Size(83, 13);
            this.lblCurrentOverlay.TabIndex = 10;
            this.lblCurrentOverlay.Text = "Current Overlay:";
            // 
            // lblOverlayFileName
            // 
            this.lblOverlayFileName.AutoSize = true;
            this.lblOverlayFileName.Location = new System.Drawing.Point(114, 108);
            this.lblOverlayFileName.Name = "lblOverlayFileName";
            this.lblOverlayFileName.Size = new System.Drawing.Size(0, 13);
            this.lblOverlayFileName.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(46, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Dimensions:";
            // 
            // lblDimensions
            // 
            this.lblDimensions.AutoSize = true;
            this.lblDimensions.Location = new System.Drawing.Point(113, 63);
            this.lblDimensions.Name = "lblDimensions";
            this.lblDimensions.Size = new System.Drawing.Size(0, 13);
            this.lblDimensions.TabIndex = 13;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 323);
            this.Controls.Add(this.lblDimensions);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblOverlayFileName);
            this.Controls.Add(this.lblCurrentOverlay);
            this.Controls.Add(this.lblMaskFileName);
            this.Controls.Add(this.lblCurrentMask);
            this.Controls.Add(this.txtMetadata);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "M/SGridder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Private Helper Methods
		private char[] cDelim = new char[] {','};

		private void ToggleCurrentChanged(bool BlnChanged)
		{
			if(BlnChanged)
			{
				this.Text = cStgAppName + " - *" + MbrStgCurrentFile;
				MbrBlnCurrentChanged = true;
				return;
			}
			this.Text = cStgAppName + " - " + MbrStgCurrentFile;
			MbrBlnCurrentChanged = false;
		}

		private void HandleCurrentChanged()
		{
			//Check for unsaved map and prompt to save
			if(MbrBlnCurrentChanged)
			{
				if(System.Windows.Forms.MessageBox.Show("Save current map?","Save Map?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
				{
					return;
				}
				SaveAs();
			}
		}
		private void CleanUp()
		{
			HandleCurrentChanged();
			if(mstTools.mstMapExists(cCurrentMap))
			{
				mstTools.mstDeleteMap(cCurrentMap);
			}
			if(mstTools.mstMapExists(cMaskMap))
			{
				mstTools.mstDeleteMap(cMaskMap);
			}
			if(mstTools.mstMapExists(cOverlayMap))
			{
				mstTools.mstDeleteMap(cOverlayMap);
			}
			if(mstTools.mstMapExists(cNormaliseMap))
			{
				mstTools.mstDeleteMap(cNormaliseMap);
			}
			if(mstTools.mstMapExists(cOverlaidMap))
			{
				mstTools.mstDeleteMap(cOverlaidMap);
			}
			if(mstTools.mstMapExists(cClippedMap))
			{
				mstTools.mstDeleteMap(cClippedMap);
			}
			if(mstTools.mstMapExists(cScalaredMap))
			{
				mstTools.mstDeleteMap(cScalaredMap);
			}
			if(mstTools.mstMapExists(cConvertMap))
			{
				mstTools.mstDeleteMap(cConvertMap);
			}
			this.Text = cStgAppName;
			MbrStgCurrentFile = "";
			MbrBlnCurrentChanged = false;
		}

		private void UpdateCurrentDisplay(string StgMapName)
		{
			if(StgMapName==cCurrentMap)
			{
				double d = mstTools.mstGetResolution(cCurrentMap); 
				if(!mstTools.mstLastCmdSuccess())
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					return;

				}
				this.lblResolution.Text = d.ToString();
				string s = mstTools.mstGetMetadata(cCurrentMap);
				if(s!="")
				{
					this.txtMetadata.Text = s;
				}
				if(!mstTools.mstLastCmdSuccess())
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					return;
				}
				uint xd = mstTools.mstGetXDimension(cCurrentMap);
				uint yd = mstTools.mstGetYDimension(cCurrentMap);
				this.lblDimensions.Text = xd.ToString() + " x " + yd.ToString() ;
			}
			else if(StgMapName==cOverlayMap)
			{
				this.lblOverlayFileName.Text = fdOpen.FileName;
			}
		}

		private void LoadMask()
		{
			//Load mask
			fdOpen.FileName = "*.asc";
			fdOpen.InitialDirectory =System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			if(fdOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if(mstTools.mstMapExists(cMaskMap))
				{
					mstTools.mstDeleteMap(cMaskMap);
					this.lblMaskFileName.Text ="";
				}
				string file = fdOpen.FileName;
				this.statLastAction.Text = "Loading mask file...";
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				mstTools.mstLoadARCGISFile(cMaskMap,file);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(!mstTools.mstLastCmdSuccess())
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Failed to load file " + file;
					return;
				}

				this.lblMaskFileName.Text = file;
				this.statLastAction.Text = "Successfully loaded mask file";
				
			}
		}
		
		private void LoadMap(string StgMapName, string StgFilemask="*.out",bool BlnCheckPrecip=true)
		{
			fdOpen.FileName = StgFilemask;
			if(fdOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string file = fdOpen.FileName;
				if(mstTools.mstMapExists(StgMapName))
				{
					mstTools.mstDeleteMap(StgMapName);
				}
				this.statLastAction.Text = "Loading map...";
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				mstTools.mstLoadMAGICCFile(StgMapName,file);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				
				if(mstTools.mstLastCmdSuccess())
				{
					this.statLastAction.Text = "Successfully loaded MAGICC/SCENGEN map.";
					if(BlnCheckPrecip)
					{
						string s = mstTools.mstGetMetadata(StgMapName);
						s = s.ToLower();
						if(s.IndexOf("precip")!=-1)
						{
							System.Windows.Forms.MessageBox.Show("This map contains precipitation data and is likely to require normalisation","Precipitation Data",System.Windows.Forms.MessageBoxButtons.OK);
						}
					}
					if(StgMapName==cCurrentMap)
					{
						MbrStgCurrentFile = file;
						MbrBlnSourceMapLoaded = true;
						ToggleCurrentChanged(false);
					}
					UpdateCurrentDisplay(StgMapName);

				}
				else
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Map load failed!";
				}

			}
		}

			
		private void SaveAs()
		{
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				return;
			}
			
			fdSave.FileName = "*.asc";
			if(fdSave.ShowDialog()==System.Windows.Forms.DialogResult.OK)
			{
				string outfile = fdSave.FileName;
				this.statLastAction.Text = "Saving...";
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				mstTools.mstWriteARCGISFile(cCurrentMap,outfile);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(mstTools.mstLastCmdSuccess())
				{
					this.statLastAction.Text = "File saved successfully.";
					MbrStgCurrentFile = outfile;
					this.ToggleCurrentChanged(false);
					MbrBlnSourceMapLoaded = false;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Save failed!";
				}
			}

		}
		
		private void Save()
		{
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				return;
			}
			if(MbrStgCurrentFile!="")
			{
				this.statLastAction.Text = "Saving...";
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				mstTools.mstWriteARCGISFile(cCurrentMap,MbrStgCurrentFile);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(mstTools.mstLastCmdSuccess())
				{
					this.statLastAction.Text = "File saved successfully.";
					this.ToggleCurrentChanged(false);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Save failed!";
				}
			}
			else
			{
				SaveAs();
			}
		}

		private void Overlay(string StgOperation, string StgMapToOverlay, string StgOverlayMap)
		{
			if(!mstTools.mstMapExists(StgMapToOverlay))
			{
				LoadMap(StgMapToOverlay);
				
			}
			if(!mstTools.mstLastCmdSuccess())
			{
				System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
				this.statLastAction.Text = "Overlay operation failed!";
				return;
			}
			else if(!mstTools.mstMapExists(StgMapToOverlay)) //must have cancelled
			{
				this.statLastAction.Text = "Overlay operation cancelled!";
				return;
			}
			if(!mstTools.mstMapExists(StgOverlayMap))
			{
				LoadMap(StgOverlayMap);
				
			}
			if(!mstTools.mstLastCmdSuccess())
			{
				System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
				this.statLastAction.Text = "Overlay operation failed!";
				return;
			}
			else if(!mstTools.mstMapExists(StgOverlayMap)) //must have cancelled
			{
				this.statLastAction.Text = "Overlay operation cancelled!";
				return;
			}
			this.statLastAction.Text = "Overlaying...";
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			if(StgOperation==cOpMultiply)
			{
				mstTools.mstMultiply(StgMapToOverlay,StgOverlayMap,cOverlaidMap);
			}
			else if(StgOperation==cOpDivide)
			{
				mstTools.mstDivide(StgMapToOverlay,StgOverlayMap,cOverlaidMap);
			}
			else if(StgOperation==cOpAdd)
			{
				mstTools.mstAdd(StgMapToOverlay,StgOverlayMap,cOverlaidMap);
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if(mstTools.mstLastCmdSuccess())
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				mstTools.mstDeleteMap(StgMapToOverlay);
				mstTools.mstRenameMap(cOverlaidMap,StgMapToOverlay);
				this.statLastAction.Text = "Overlay " + StgOperation + " successfully completed.";
				this.ToggleCurrentChanged(true);
				this.UpdateCurrentDisplay(StgMapToOverlay);
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
				this.statLastAction.Text = "Overlay operation failed!";
			}
		}

		private void Scalar(string StgOperation)
		{
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				this.LoadMap(cCurrentMap);
			}
			if(mstTools.mstMapExists(cCurrentMap))
			{
				frmScalar objScalar = new frmScalar();
				objScalar.ShowDialog();
				if(objScalar.DialogResult==System.Windows.Forms.DialogResult.OK)
				{
					double d = objScalar.Scalar;
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					this.statLastAction.Text = "Scalar operation underway...";
					if(StgOperation==cOpMultiply)
					{
						mstTools.mstScalarMultiply(cCurrentMap,cScalaredMap,d);
					}
					else if(StgOperation==cOpDivide)
					{
						mstTools.mstScalarDivide(cCurrentMap,cScalaredMap,d);
					}
					this.Cursor = System.Windows.Forms.Cursors.Default;	

					if(mstTools.mstLastCmdSuccess())
					{

						mstTools.mstDeleteMap(cCurrentMap);
						if(mstTools.mstLastCmdSuccess())
						{
							mstTools.mstRenameMap(cScalaredMap,cCurrentMap);
							if(!mstTools.mstLastCmdSuccess())
							{
								System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
								this.statLastAction.Text = "Scalar " + StgOperation + " failed!";
								return;
							}
							 this.statLastAction.Text = "Scalar " + StgOperation + " completed.";
							 this.ToggleCurrentChanged(true);
						}
						else
						{
							System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
							this.statLastAction.Text = "Scalar " + StgOperation + " failed!";
							return;
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
						this.statLastAction.Text = "Scalar " + StgOperation + " failed!";
					}

				}
			}
		}

		private bool DoMask(double DblMaskValue, double DblMaskedValue)
		{
			if(!mstTools.mstMapExists(cMaskMap))
			{
				LoadMask();
			}
			this.statLastAction.Text = "Masking...";
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			mstTools.mstMask(cCurrentMap,cMaskMap,cMaskedMap,DblMaskValue,DblMaskedValue);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if(mstTools.mstLastCmdSuccess())
			{
				mstTools.mstDeleteMap(cCurrentMap);
				mstTools.mstRenameMap(cMaskedMap,cCurrentMap);
				this.statLastAction.Text = "Masking completed.";
				ToggleCurrentChanged(true);
				UpdateCurrentDisplay(cCurrentMap);
				return true;
			}
			System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
			return false;
		}

		private void Normalise(string StgMapToNormalise)
		{			
			if(!mstTools.mstMapExists(StgMapToNormalise))
			{
				LoadMap(StgMapToNormalise,"*.out",false);
			}
			if(!mstTools.mstMapExists(StgMapToNormalise))
			{
				return;
			}
			LoadMap(cStgNormaliserMap,"MODBASE.OUT",false);
			if(mstTools.mstMapExists(cStgNormaliserMap))
			{
				Overlay(cOpAdd,StgMapToNormalise,cStgNormaliserMap);
				if(!mstTools.mstLastCmdSuccess())
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Normalise operation failed!";
					return;
				}
				Overlay(cOpDivide,StgMapToNormalise,cStgNormaliserMap);
				if(!mstTools.mstLastCmdSuccess())
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Normalise operation failed!";
					return;
				}
				mstTools.mstDeleteMap(cStgNormaliserMap);
				this.statLastAction.Text = "Normalisation completed.";
				if(StgMapToNormalise==cCurrentMap)
				{
					ToggleCurrentChanged(true);
				}
				
			}

		}

		#endregion

		#region Event Handlers

		private void loadMapToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			LoadMap(cCurrentMap);
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			HandleCurrentChanged();
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CleanUp();
			this.Close();
		}

		private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveAs();
		}

		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(this.MbrBlnSourceMapLoaded)
			{
				this.SaveAs();
				return;
			}
			Save();
		}

		private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.lblResolution.Text = "";
			this.lblDimensions.Text = "";
			this.txtMetadata.Text = "";
			fdOpen.FileName = "";
			fdSave.FileName = "";
			this.statLastAction.Text = "";
			this.lblMaskFileName.Text = "";
			this.lblOverlayFileName.Text = "";
			this.CleanUp();
		}

		private void loadMaskToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.LoadMask();
		}

		private void loadOverlayToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			LoadMap(cOverlayMap);
		}

		private void maskToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				LoadMap(cCurrentMap);
			}
			if(!mstTools.mstMapExists(cMaskMap))
			{
				LoadMask();
			}
			if(!mstTools.mstMapExists(cCurrentMap) || !mstTools.mstMapExists(cMaskMap))
			{
				this.statLastAction.Text = "Masking NOT completed!";
				return;
			}
			frmMask objMask = new frmMask();
			objMask.ShowDialog();
			if(objMask.DialogResult==System.Windows.Forms.DialogResult.OK)
			{
				string mask = objMask.MaskKeys;
				string masked = objMask.MaskedValues;
				string[] maskKey = mask.Split(cDelim);
				string[] maskValues = masked.Split(cDelim);
				if(maskValues.Length!=maskKey.Length)
				{
					this.statLastAction.Text = "Masking operation failed!";
					return;
				}
				for(int i=0;i<maskKey.Length;i++)
				{
					double k = Convert.ToDouble(maskKey[i]);
					double v = Convert.ToDouble(maskValues[i]);
					if(!this.DoMask(k,v))
					{
						this.statLastAction.Text = "Masking operation failed!";
						return;
					}
				}
				this.statLastAction.Text = "Masking successfully completed.";
				this.MbrBlnCurrentChanged = true;
			}
			else
			{
				this.statLastAction.Text = "Masking operation cancelled!";
			}
		
		}

		private void clipToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//Clip a map
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				LoadMap(cCurrentMap);
			}
			if(!mstTools.mstLastCmdSuccess())
			{
				System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
				this.statLastAction.Text = "Clipping operation failed!";
				return;
			}
			else if(!mstTools.mstMapExists(cCurrentMap)) //must have cancelled
			{
				this.statLastAction.Text = "Clipping operation cancelled!";
				return;
			}
			frmClip objClip = new frmClip();
			objClip.ShowDialog();
			if(objClip.DialogResult==System.Windows.Forms.DialogResult.OK)
			{
				double xul = objClip.NorthWestX;
				double yul = objClip.NorthWestY;
				double xlr = objClip.SouthEastX;
				double ylr = objClip.SouthEastY;
				mstTools.mstExtract(cCurrentMap,cClippedMap,xul,yul,xlr,ylr);
				if(mstTools.mstLastCmdSuccess())
				{
					mstTools.mstDeleteMap(cCurrentMap);
					mstTools.mstRenameMap(cClippedMap,cCurrentMap);
					//Save Metadata for after UpdateCurrentDisplay() is called
					string s = ""; 
					if(this.txtMetadata.Text.Length > 0)
					{
						s = this.txtMetadata.Text;
					}
					UpdateCurrentDisplay(cCurrentMap);
					if(this.txtMetadata.Text.Length == 0)
					{
						this.txtMetadata.Text = s;
					}
					
					this.statLastAction.Text = "Clipping operation successful."; 
					ToggleCurrentChanged(true);
					
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Clipping operation failed!";
				}


			}
			else
			{
				this.statLastAction.Text = "Clipping operation cancelled!";
			}

		}

		private void interpolateToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//Interpolate map
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				LoadMap(cCurrentMap);
			}
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				return;
			}
			
			frmInterpolate objIpt = new frmInterpolate();
			objIpt.ShowDialog();
			if(objIpt.DialogResult==System.Windows.Forms.DialogResult.OK)
			{
				double d = objIpt.Resolution;
				if(d>=mstTools.mstGetResolution(cCurrentMap))
				{
					System.Windows.Forms.MessageBox.Show("Maps can only be interpolated to a higher resolution.");
					this.statLastAction.Text = "Interpolation failed!";
					return;
				}
				this.statLastAction.Text = "Interpolating, please wait...";
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				mstTools.mstBilinearInterpolation(cCurrentMap,cInterpolatedMap,d);
				if(mstTools.mstLastCmdSuccess())
				{
					mstTools.mstDeleteMap(cCurrentMap);
					mstTools.mstRenameMap(cInterpolatedMap,cCurrentMap);
					ToggleCurrentChanged(true);
					UpdateCurrentDisplay(cCurrentMap);
					this.statLastAction.Text = "Interpolation successful";
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Interpolation failed!";
				}
				this.Cursor = System.Windows.Forms.Cursors.Default;
				
			}
			else
			{
				this.statLastAction.Text = "Interpolate operation cancelled!";
			}

			
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void convertToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//Load SG v4 file and save as ARCGIS file
			if(fdOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string infile = fdOpen.FileName;
				mstTools.mstLoadMAGICCFile(cConvertMap,infile);
				if(mstTools.mstLastCmdSuccess())
				{
					if(fdSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						string outfile = fdSave.FileName;
						mstTools.mstWriteARCGISFile(cConvertMap,outfile);
						if(mstTools.mstLastCmdSuccess())
						{
							this.statLastAction.Text = "File " + infile + " converted to file " + outfile;
							mstTools.mstDeleteMap(cConvertMap);
						}
						else
						{
							System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
							this.statLastAction.Text = "Conversion failed!";
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
						this.statLastAction.Text = "Conversion failed!";
					}

				}
				else
				{
					System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError());
					this.statLastAction.Text = "Conversion failed!";
				}
			}
		}

		private void fdOpen_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void mapToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			LoadMap(cCurrentMap);
			this.MbrBlnSourceMapLoaded = true;
		}

		private void maskToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			LoadMask();
		}

		private void overlayToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			LoadMap(cOverlayMap);
		}

		private void addToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Overlay(cOpAdd,cCurrentMap,cOverlayMap);
		}

		private void multiplyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Overlay(cOpMultiply,cCurrentMap,cOverlayMap);
		}

		private void divideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Overlay(cOpDivide,cCurrentMap,cOverlayMap);
		}

		private void multiplyToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			Scalar(cOpMultiply);
		}

		private void divideToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			Scalar(cOpDivide);
		}

		private void mapToOverlyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(!mstTools.mstMapExists(cCurrentMap))
			{
				return;
			}
			HandleCurrentChanged();
			if(mstTools.mstMapExists(cOverlayMap))
			{
				if(System.Windows.Forms.MessageBox.Show("This will remove the current overlay map. Do you want to continue?","Replace Overlay?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
				{
					return;
				}
				mstTools.mstDeleteMap(cOverlayMap);
			}
			this.lblOverlayFileName.Text = "";
			mstTools.mstRenameMap(cCurrentMap,cOverlayMap);
			if(mstTools.mstLastCmdSuccess())
			{
				this.statLastAction.Text = "Replaced Overlay Map";
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(mstTools.mstGetLastError(),"Error", System.Windows.Forms.MessageBoxButtons.OK);
			}
			
		}

		private void mapToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			this.Normalise(cCurrentMap);
		}

		private void overlayToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Normalise(cOverlayMap);
		}

		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.HandleCurrentChanged();
		}

		private void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		
		}
		#endregion
	}
}
