namespace TalvaDor.Unify.List
{
    partial class ListControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListControl));
            this.panelListStateIndicators = new HPanelDoubleBuffer();
            this.pbLoadingIndicator = new System.Windows.Forms.PictureBox();
            this.panelItemsContainer = new HPanelDoubleBuffer();
            this.labelErrorMessage = new HLabel();
            this.panelListStateIndicators.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadingIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // panelListStateIndicators
            // 
            this.panelListStateIndicators.BackColor = System.Drawing.Color.White;
            this.panelListStateIndicators.Controls.Add(this.labelErrorMessage);
            this.panelListStateIndicators.Controls.Add(this.pbLoadingIndicator);
            this.panelListStateIndicators.Location = new System.Drawing.Point(0, 42);
            this.panelListStateIndicators.Name = "panelListStateIndicators";
            this.panelListStateIndicators.Size = new System.Drawing.Size(723, 182);
            this.panelListStateIndicators.TabIndex = 0;
            this.panelListStateIndicators.Visible = false;
            // 
            // pbLoadingIndicator
            // 
            this.pbLoadingIndicator.Image = ((System.Drawing.Image)(resources.GetObject("pbLoadingIndicator.Image")));
            this.pbLoadingIndicator.Location = new System.Drawing.Point(374, 80);
            this.pbLoadingIndicator.Name = "pbLoadingIndicator";
            this.pbLoadingIndicator.Size = new System.Drawing.Size(32, 32);
            this.pbLoadingIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLoadingIndicator.TabIndex = 0;
            this.pbLoadingIndicator.TabStop = false;
            this.pbLoadingIndicator.Visible = false;
            // 
            // panelItemsContainer
            // 
            this.panelItemsContainer.AutoScroll = true;
            this.panelItemsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelItemsContainer.Location = new System.Drawing.Point(0, 0);
            this.panelItemsContainer.Name = "panelItemsContainer";
            this.panelItemsContainer.Size = new System.Drawing.Size(723, 224);
            this.panelItemsContainer.TabIndex = 0;
            this.panelItemsContainer.TabStop = true;
            // 
            // labelErrorMessage
            // 
            this.labelErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelErrorMessage.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.labelErrorMessage.Location = new System.Drawing.Point(0, 0);
            this.labelErrorMessage.Name = "labelErrorMessage";
            this.labelErrorMessage.Padding = new System.Windows.Forms.Padding(16, 24, 24, 24);
            this.labelErrorMessage.Size = new System.Drawing.Size(723, 182);
            this.labelErrorMessage.TabIndex = 1;
            this.labelErrorMessage.Text = "Error Message";
            this.labelErrorMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelErrorMessage.Visible = false;
            // 
            // ListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelListStateIndicators);
            this.Controls.Add(this.panelItemsContainer);
            this.Name = "ListControl";
            this.Size = new System.Drawing.Size(723, 224);
            this.panelListStateIndicators.ResumeLayout(false);
            this.panelListStateIndicators.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadingIndicator)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HPanelDoubleBuffer panelItemsContainer;
        private System.Windows.Forms.PictureBox pbLoadingIndicator;
        private HPanelDoubleBuffer panelListStateIndicators;
        private HLabel labelErrorMessage;
    }
}
