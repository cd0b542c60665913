using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.UI
{
	public partial class SearchToolWindow
	{
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SearchToolWindow ) );
			this.xDataModelControl = new SolroFen.UI.AdvDataModelControl();
			this.splitter = new System.Windows.Forms.Splitter();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.scriptObjectButton = new System.Windows.Forms.Button();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.locateObjectButton = new System.Windows.Forms.Button();
			this.insertNamesButton = new System.Windows.Forms.Button();
			this.label = new System.Windows.Forms.Label();
			this.tableLayoutPanel.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.dataGridView ) ).BeginInit();
			this.SuspendLayout();
			// 
			// xDataModelControl
			// 
			this.xDataModelControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.xDataModelControl.Location = new System.Drawing.Point( 0, 0 );
			this.xDataModelControl.Name = "xDataModelControl";
			this.xDataModelControl.Size = new System.Drawing.Size( 274, 464 );
			this.xDataModelControl.TabIndex = 2;
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point( 274, 0 );
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size( 5, 464 );
			this.splitter.TabIndex = 3;
			this.splitter.TabStop = false;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 4;
			this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 161F ) );
			this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 128F ) );
			this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 215F ) );
			this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel.Controls.Add( this.scriptObjectButton, 0, 1 );
			this.tableLayoutPanel.Controls.Add( this.locateObjectButton, 1, 1 );
			this.tableLayoutPanel.Controls.Add( this.dataGridView, 0, 0 );
			this.tableLayoutPanel.Controls.Add( this.insertNamesButton, 2, 1 );
			this.tableLayoutPanel.Controls.Add( this.label, 3, 1 );
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point( 279, 0 );
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 30F ) );
			this.tableLayoutPanel.Size = new System.Drawing.Size( 765, 464 );
			this.tableLayoutPanel.TabIndex = 4;
			// 
			// scriptObjectButton
			// 
			this.scriptObjectButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scriptObjectButton.Image = global::SolroFen.Properties.Resources.ScriptObject;
			this.scriptObjectButton.Location = new System.Drawing.Point( 3, 437 );
			this.scriptObjectButton.Name = "scriptObjectButton";
			this.scriptObjectButton.Size = new System.Drawing.Size( 155, 24 );
			this.scriptObjectButton.TabIndex = 2;
			this.scriptObjectButton.Text = "Script";
			this.scriptObjectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.scriptObjectButton.UseVisualStyleBackColor = true;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableLayoutPanel.SetColumnSpan( this.dataGridView, 4 );
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.Location = new System.Drawing.Point( 3, 3 );
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.Size = new System.Drawing.Size( 759, 428 );
			this.dataGridView.TabIndex = 3;
			// 
			// locateObjectButton
			// 
			this.locateObjectButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locateObjectButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "locateObjectButton.Image" ) ) );
			this.locateObjectButton.Location = new System.Drawing.Point( 164, 437 );
			this.locateObjectButton.Name = "locateObjectButton";
			this.locateObjectButton.Size = new System.Drawing.Size( 122, 24 );
			this.locateObjectButton.TabIndex = 2;
			this.locateObjectButton.Text = "Locate";
			this.locateObjectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.locateObjectButton.UseVisualStyleBackColor = true;
			// 
			// insertNamesButton
			// 
			this.insertNamesButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.insertNamesButton.Location = new System.Drawing.Point( 292, 437 );
			this.insertNamesButton.Name = "insertNamesButton";
			this.insertNamesButton.Size = new System.Drawing.Size( 209, 24 );
			this.insertNamesButton.TabIndex = 2;
			this.insertNamesButton.Text = "Insert names";
			this.insertNamesButton.UseVisualStyleBackColor = true;
			// 
			// label
			// 
			this.label.AutoSize = true;
			this.label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.label.Location = new System.Drawing.Point( 507, 434 );
			this.label.Name = "label";
			this.label.Padding = new System.Windows.Forms.Padding( 2 );
			this.label.Size = new System.Drawing.Size( 255, 30 );
			this.label.TabIndex = 4;
			this.label.Text = "label";
			// 
			// SearchToolWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.tableLayoutPanel );
			this.Controls.Add( this.splitter );
			this.Controls.Add( this.xDataModelControl );
			this.Name = "SearchToolWindow";
			this.Size = new System.Drawing.Size( 1044, 464 );
			this.tableLayoutPanel.ResumeLayout( false );
			this.tableLayoutPanel.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.dataGridView ) ).EndInit();
			this.ResumeLayout( false );

		}

		private System.ComponentModel.IContainer components;
		private AdvDataModelControl xDataModelControl;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Button scriptObjectButton;
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.Button locateObjectButton;
		private System.Windows.Forms.Button insertNamesButton;
		private System.Windows.Forms.Label label;
	}
}
