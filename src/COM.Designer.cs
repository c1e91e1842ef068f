namespace Конфигуратор_FB
{
    partial class COM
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
            this.COMLayout = new System.Windows.Forms.TableLayoutPanel();
            this.PortLabel = new System.Windows.Forms.Label();
            this.COMSelectBox = new System.Windows.Forms.ComboBox();
            this.SpeedLabel = new System.Windows.Forms.Label();
            this.COMSpeedSelectBox = new System.Windows.Forms.ComboBox();
            this.StopBitsLabel = new System.Windows.Forms.Label();
            this.COMStopBitsSelectBox = new System.Windows.Forms.ComboBox();
            this.ParityLabel = new System.Windows.Forms.Label();
            this.COMParitySelectBox = new System.Windows.Forms.ComboBox();
            this.COM_OK = new System.Windows.Forms.Button();
            this.COM_NOK = new System.Windows.Forms.Button();
            this.COMLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // COMLayout
            // 
            this.COMLayout.ColumnCount = 2;
            this.COMLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.COMLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.COMLayout.Controls.Add(this.PortLabel, 0, 0);
            this.COMLayout.Controls.Add(this.COMSelectBox, 1, 0);
            this.COMLayout.Controls.Add(this.SpeedLabel, 0, 1);
            this.COMLayout.Controls.Add(this.COMSpeedSelectBox, 1, 1);
            this.COMLayout.Controls.Add(this.StopBitsLabel, 0, 2);
            this.COMLayout.Controls.Add(this.COMStopBitsSelectBox, 1, 2);
            this.COMLayout.Controls.Add(this.ParityLabel, 0, 3);
            this.COMLayout.Controls.Add(this.COMParitySelectBox, 1, 3);
            this.COMLayout.Controls.Add(this.COM_OK, 0, 4);
            this.COMLayout.Controls.Add(this.COM_NOK, 1, 4);
            this.COMLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COMLayout.Location = new System.Drawing.Point(0, 0);
            this.COMLayout.Margin = new System.Windows.Forms.Padding(2);
            this.COMLayout.Name = "COMLayout";
            this.COMLayout.RowCount = 5;
            this.COMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.COMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.COMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.COMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.COMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.COMLayout.Size = new System.Drawing.Size(232, 140);
            this.COMLayout.TabIndex = 0;
            // 
            // PortLabel
            // 
            this.PortLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PortLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.TabIndex = 0;
            this.PortLabel.Text = "Порт:";
            this.PortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // COMSelectBox
            // 
            this.COMSelectBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COMSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.COMSelectBox.Margin = new System.Windows.Forms.Padding(2);
            this.COMSelectBox.Name = "COMSelectBox";
            this.COMSelectBox.TabIndex = 1;
            // 
            // SpeedLabel
            // 
            this.SpeedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpeedLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SpeedLabel.Name = "SpeedLabel";
            this.SpeedLabel.TabIndex = 2;
            this.SpeedLabel.Text = "Скорость:";
            this.SpeedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // COMSpeedSelectBox
            // 
            this.COMSpeedSelectBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COMSpeedSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMSpeedSelectBox.Margin = new System.Windows.Forms.Padding(2);
            this.COMSpeedSelectBox.Name = "COMSpeedSelectBox";
            this.COMSpeedSelectBox.TabIndex = 3;
            this.COMSpeedSelectBox.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            // 
            // StopBitsLabel
            // 
            this.StopBitsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StopBitsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.StopBitsLabel.Name = "StopBitsLabel";
            this.StopBitsLabel.TabIndex = 4;
            this.StopBitsLabel.Text = "Стоп-биты:";
            this.StopBitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // COMStopBitsSelectBox
            // 
            this.COMStopBitsSelectBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COMStopBitsSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMStopBitsSelectBox.Margin = new System.Windows.Forms.Padding(2);
            this.COMStopBitsSelectBox.Name = "COMStopBitsSelectBox";
            this.COMStopBitsSelectBox.TabIndex = 5;
            this.COMStopBitsSelectBox.Items.AddRange(new object[] {
            "1",
            "2"});
            // 
            // ParityLabel
            // 
            this.ParityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParityLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ParityLabel.Name = "ParityLabel";
            this.ParityLabel.TabIndex = 6;
            this.ParityLabel.Text = "Чётность:";
            this.ParityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // COMParitySelectBox
            // 
            this.COMParitySelectBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COMParitySelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMParitySelectBox.Margin = new System.Windows.Forms.Padding(2);
            this.COMParitySelectBox.Name = "COMParitySelectBox";
            this.COMParitySelectBox.TabIndex = 7;
            // 
            // COM_OK
            // 
            this.COM_OK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COM_OK.Margin = new System.Windows.Forms.Padding(2);
            this.COM_OK.Name = "COM_OK";
            this.COM_OK.TabIndex = 8;
            this.COM_OK.Text = "OK";
            this.COM_OK.UseVisualStyleBackColor = true;
            this.COM_OK.Click += new System.EventHandler(this.COM_OK_Click);
            // 
            // COM_NOK
            // 
            this.COM_NOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.COM_NOK.Margin = new System.Windows.Forms.Padding(2);
            this.COM_NOK.Name = "COM_NOK";
            this.COM_NOK.TabIndex = 9;
            this.COM_NOK.Text = "Отмена";
            this.COM_NOK.UseVisualStyleBackColor = true;
            this.COM_NOK.Click += new System.EventHandler(this.COM_NOK_Click);
            // 
            // COM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 140);
            this.Controls.Add(this.COMLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "COM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Параметры COM порта";
            this.Load += new System.EventHandler(this.COM_Load);
            this.COMLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel COMLayout;
        private System.Windows.Forms.Label PortLabel;
        public System.Windows.Forms.ComboBox COMSelectBox;
        private System.Windows.Forms.Label SpeedLabel;
        public System.Windows.Forms.ComboBox COMSpeedSelectBox;
        private System.Windows.Forms.Label StopBitsLabel;
        public System.Windows.Forms.ComboBox COMStopBitsSelectBox;
        private System.Windows.Forms.Label ParityLabel;
        public System.Windows.Forms.ComboBox COMParitySelectBox;
        private System.Windows.Forms.Button COM_OK;
        private System.Windows.Forms.Button COM_NOK;
    }
}
