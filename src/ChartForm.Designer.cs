namespace Конфигуратор_FB
{
    partial class ChartForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea ChartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1");
            System.Windows.Forms.DataVisualization.Charting.Legend Legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.Chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChartTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Chart
            // 
            ChartArea1.AxisX.LabelStyle.Format = "HH:mm:ss";
            ChartArea1.AxisY.IsStartedFromZero = false;
            this.Chart.ChartAreas.Add(ChartArea1);
            Legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            this.Chart.Legends.Add(Legend1);
            this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Chart.Location = new System.Drawing.Point(0, 0);
            this.Chart.Name = "Chart";
            this.Chart.Size = new System.Drawing.Size(900, 500);
            this.Chart.TabIndex = 0;
            // 
            // ChartTimer
            // 
            this.ChartTimer.Enabled = true;
            this.ChartTimer.Interval = 1000;
            this.ChartTimer.Tick += new System.EventHandler(this.ChartTimer_Tick);
            // 
            // ChartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.Chart);
            this.Name = "ChartForm";
            this.ShowIcon = false;
            this.Text = "График";
            this.Load += new System.EventHandler(this.ChartForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart Chart;
        private System.Windows.Forms.Timer ChartTimer;
    }
}
