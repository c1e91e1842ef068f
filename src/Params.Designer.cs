namespace Конфигуратор_FB
{
    partial class Params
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
            this.ParamsGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.ParamsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ParamsGridView
            // 
            this.ParamsGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.ParamsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ParamsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamsGridView.Location = new System.Drawing.Point(0, 0);
            this.ParamsGridView.Name = "ParamsGridView";
            this.ParamsGridView.ReadOnly = true;
            this.ParamsGridView.RowHeadersWidth = 51;
            this.ParamsGridView.RowTemplate.Height = 24;
            this.ParamsGridView.Size = new System.Drawing.Size(1348, 721);
            this.ParamsGridView.TabIndex = 0;
            // 
            // Params
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1348, 721);
            this.Controls.Add(this.ParamsGridView);
            this.Name = "Params";
            this.ShowIcon = false;
            this.Text = "Список парамертов прибора";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Params_Load);
            this.Shown += new System.EventHandler(this.Params_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ParamsGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView ParamsGridView;
    }
}
