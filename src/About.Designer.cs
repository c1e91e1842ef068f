namespace Конфигуратор_FB
{
    partial class About
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.AboutLayout = new System.Windows.Forms.TableLayoutPanel();
            this.NameLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.About_OK = new System.Windows.Forms.Button();
            this.AboutLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // AboutLayout
            // 
            this.AboutLayout.ColumnCount = 1;
            this.AboutLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AboutLayout.Controls.Add(this.NameLabel, 0, 0);
            this.AboutLayout.Controls.Add(this.VersionLabel, 0, 1);
            this.AboutLayout.Controls.Add(this.About_OK, 0, 2);
            this.AboutLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AboutLayout.Location = new System.Drawing.Point(0, 0);
            this.AboutLayout.Margin = new System.Windows.Forms.Padding(2);
            this.AboutLayout.Name = "AboutLayout";
            this.AboutLayout.RowCount = 3;
            this.AboutLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.AboutLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.AboutLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.AboutLayout.Size = new System.Drawing.Size(260, 90);
            this.AboutLayout.TabIndex = 0;
            // 
            // NameLabel
            // 
            this.NameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.NameLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.TabIndex = 0;
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // VersionLabel
            // 
            this.VersionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VersionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.TabIndex = 1;
            this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // About_OK
            // 
            this.About_OK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.About_OK.Margin = new System.Windows.Forms.Padding(2);
            this.About_OK.Name = "About_OK";
            this.About_OK.Size = new System.Drawing.Size(112, 25);
            this.About_OK.TabIndex = 2;
            this.About_OK.Text = "OK";
            this.About_OK.UseVisualStyleBackColor = true;
            this.About_OK.Click += new System.EventHandler(this.About_OK_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 90);
            this.Controls.Add(this.AboutLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "О программе";
            this.Load += new System.EventHandler(this.About_Load);
            this.AboutLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel AboutLayout;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Button About_OK;
    }
}
