namespace Конфигуратор_FB
{
    partial class TCP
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
            this.TCPLayout = new System.Windows.Forms.TableLayoutPanel();
            this.TCP_OK = new System.Windows.Forms.Button();
            this.TCP_NOK = new System.Windows.Forms.Button();
            this.URL = new System.Windows.Forms.Label();
            this.PORT = new System.Windows.Forms.Label();
            this.URL_Text = new System.Windows.Forms.TextBox();
            this.Port_Text = new System.Windows.Forms.TextBox();
            this.TCPLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // TCPLayout
            // 
            this.TCPLayout.ColumnCount = 2;
            this.TCPLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TCPLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TCPLayout.Controls.Add(this.TCP_OK, 0, 2);
            this.TCPLayout.Controls.Add(this.TCP_NOK, 1, 2);
            this.TCPLayout.Controls.Add(this.URL, 0, 0);
            this.TCPLayout.Controls.Add(this.PORT, 0, 1);
            this.TCPLayout.Controls.Add(this.URL_Text, 1, 0);
            this.TCPLayout.Controls.Add(this.Port_Text, 1, 1);
            this.TCPLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCPLayout.Location = new System.Drawing.Point(0, 0);
            this.TCPLayout.Margin = new System.Windows.Forms.Padding(2);
            this.TCPLayout.Name = "TCPLayout";
            this.TCPLayout.RowCount = 3;
            this.TCPLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TCPLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TCPLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TCPLayout.Size = new System.Drawing.Size(232, 85);
            this.TCPLayout.TabIndex = 0;
            // 
            // TCP_OK
            // 
            this.TCP_OK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCP_OK.Location = new System.Drawing.Point(2, 58);
            this.TCP_OK.Margin = new System.Windows.Forms.Padding(2);
            this.TCP_OK.Name = "TCP_OK";
            this.TCP_OK.Size = new System.Drawing.Size(112, 25);
            this.TCP_OK.TabIndex = 0;
            this.TCP_OK.Text = "OK";
            this.TCP_OK.UseVisualStyleBackColor = true;
            this.TCP_OK.Click += new System.EventHandler(this.TCP_OK_Click);
            // 
            // TCP_NOK
            // 
            this.TCP_NOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCP_NOK.Location = new System.Drawing.Point(118, 58);
            this.TCP_NOK.Margin = new System.Windows.Forms.Padding(2);
            this.TCP_NOK.Name = "TCP_NOK";
            this.TCP_NOK.Size = new System.Drawing.Size(112, 25);
            this.TCP_NOK.TabIndex = 1;
            this.TCP_NOK.Text = "Отмена";
            this.TCP_NOK.UseVisualStyleBackColor = true;
            this.TCP_NOK.Click += new System.EventHandler(this.TCP_NOK_Click);
            // 
            // URL
            // 
            this.URL.AutoSize = true;
            this.URL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.URL.Location = new System.Drawing.Point(2, 0);
            this.URL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.URL.Name = "URL";
            this.URL.Size = new System.Drawing.Size(112, 28);
            this.URL.TabIndex = 2;
            this.URL.Text = "IP адрес:";
            this.URL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PORT
            // 
            this.PORT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PORT.AutoSize = true;
            this.PORT.Location = new System.Drawing.Point(2, 28);
            this.PORT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PORT.Name = "PORT";
            this.PORT.Size = new System.Drawing.Size(112, 28);
            this.PORT.TabIndex = 3;
            this.PORT.Text = "Порт:";
            this.PORT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // URL_Text
            // 
            this.URL_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.URL_Text.Location = new System.Drawing.Point(118, 2);
            this.URL_Text.Margin = new System.Windows.Forms.Padding(2);
            this.URL_Text.Name = "URL_Text";
            this.URL_Text.Size = new System.Drawing.Size(112, 20);
            this.URL_Text.TabIndex = 4;
            this.URL_Text.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Port_Text
            // 
            this.Port_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Port_Text.Location = new System.Drawing.Point(118, 30);
            this.Port_Text.Margin = new System.Windows.Forms.Padding(2);
            this.Port_Text.Name = "Port_Text";
            this.Port_Text.Size = new System.Drawing.Size(112, 20);
            this.Port_Text.TabIndex = 5;
            this.Port_Text.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TCP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 85);
            this.Controls.Add(this.TCPLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TCP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Параметры TCP соединения";
            this.Load += new System.EventHandler(this.TCP_Load);
            this.TCPLayout.ResumeLayout(false);
            this.TCPLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TCPLayout;
        private System.Windows.Forms.Button TCP_OK;
        private System.Windows.Forms.Button TCP_NOK;
        private System.Windows.Forms.Label URL;
        private System.Windows.Forms.Label PORT;
        public System.Windows.Forms.TextBox URL_Text;
        public System.Windows.Forms.TextBox Port_Text;
    }
}
