namespace Конфигуратор_FB
{
    partial class MODBUS_Adress
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором Windows Form

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.MODBUS_Adress_Layout = new System.Windows.Forms.TableLayoutPanel();
            this.Adess_OK = new System.Windows.Forms.Button();
            this.Adess_NOK = new System.Windows.Forms.Button();
            this.Adress_Label = new System.Windows.Forms.Label();
            this.AdressBox = new System.Windows.Forms.TextBox();
            this.MODBUS_Adress_Layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // MODBUS_Adress_Layout
            // 
            this.MODBUS_Adress_Layout.ColumnCount = 2;
            this.MODBUS_Adress_Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.MODBUS_Adress_Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.MODBUS_Adress_Layout.Controls.Add(this.Adess_OK, 0, 1);
            this.MODBUS_Adress_Layout.Controls.Add(this.Adess_NOK, 1, 1);
            this.MODBUS_Adress_Layout.Controls.Add(this.Adress_Label, 0, 0);
            this.MODBUS_Adress_Layout.Controls.Add(this.AdressBox, 1, 0);
            this.MODBUS_Adress_Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MODBUS_Adress_Layout.Location = new System.Drawing.Point(0, 0);
            this.MODBUS_Adress_Layout.Margin = new System.Windows.Forms.Padding(2);
            this.MODBUS_Adress_Layout.Name = "MODBUS_Adress_Layout";
            this.MODBUS_Adress_Layout.RowCount = 2;
            this.MODBUS_Adress_Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.MODBUS_Adress_Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.MODBUS_Adress_Layout.Size = new System.Drawing.Size(232, 57);
            this.MODBUS_Adress_Layout.TabIndex = 0;
            // 
            // Adess_OK
            // 
            this.Adess_OK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Adess_OK.Location = new System.Drawing.Point(2, 30);
            this.Adess_OK.Margin = new System.Windows.Forms.Padding(2);
            this.Adess_OK.Name = "Adess_OK";
            this.Adess_OK.Size = new System.Drawing.Size(112, 25);
            this.Adess_OK.TabIndex = 0;
            this.Adess_OK.Text = "OK";
            this.Adess_OK.UseVisualStyleBackColor = true;
            this.Adess_OK.Click += new System.EventHandler(this.Adess_OK_Click);
            // 
            // Adess_NOK
            // 
            this.Adess_NOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Adess_NOK.Location = new System.Drawing.Point(118, 30);
            this.Adess_NOK.Margin = new System.Windows.Forms.Padding(2);
            this.Adess_NOK.Name = "Adess_NOK";
            this.Adess_NOK.Size = new System.Drawing.Size(112, 25);
            this.Adess_NOK.TabIndex = 1;
            this.Adess_NOK.Text = "Отмена";
            this.Adess_NOK.UseVisualStyleBackColor = true;
            this.Adess_NOK.Click += new System.EventHandler(this.Adess_NOK_Click);
            // 
            // Adress_Label
            // 
            this.Adress_Label.AutoSize = true;
            this.Adress_Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Adress_Label.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Adress_Label.Location = new System.Drawing.Point(2, 0);
            this.Adress_Label.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Adress_Label.Name = "Adress_Label";
            this.Adress_Label.Size = new System.Drawing.Size(112, 28);
            this.Adress_Label.TabIndex = 2;
            this.Adress_Label.Text = "Адрес:";
            this.Adress_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AdressBox
            // 
            this.AdressBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AdressBox.Location = new System.Drawing.Point(118, 2);
            this.AdressBox.Margin = new System.Windows.Forms.Padding(2);
            this.AdressBox.Name = "AdressBox";
            this.AdressBox.Size = new System.Drawing.Size(112, 20);
            this.AdressBox.TabIndex = 3;
            this.AdressBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // MODBUS_Adress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 57);
            this.Controls.Add(this.MODBUS_Adress_Layout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MODBUS_Adress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modbus адрес";
            this.Load += new System.EventHandler(this.MODBUS_Adress_Load);
            this.MODBUS_Adress_Layout.ResumeLayout(false);
            this.MODBUS_Adress_Layout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel MODBUS_Adress_Layout;
        private System.Windows.Forms.Button Adess_OK;
        private System.Windows.Forms.Button Adess_NOK;
        private System.Windows.Forms.Label Adress_Label;
        public System.Windows.Forms.TextBox AdressBox;
    }
}
