namespace Конфигуратор_FB
{
    partial class DateRangeDialog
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
            this.DateRangeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.StartLabel = new System.Windows.Forms.Label();
            this.EndLabel = new System.Windows.Forms.Label();
            this.StartPicker = new System.Windows.Forms.DateTimePicker();
            this.EndPicker = new System.Windows.Forms.DateTimePicker();
            this.DateRange_OK = new System.Windows.Forms.Button();
            this.DateRange_NOK = new System.Windows.Forms.Button();
            this.DateRangeLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // DateRangeLayout
            // 
            this.DateRangeLayout.ColumnCount = 2;
            this.DateRangeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.DateRangeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.DateRangeLayout.Controls.Add(this.StartLabel, 0, 0);
            this.DateRangeLayout.Controls.Add(this.StartPicker, 1, 0);
            this.DateRangeLayout.Controls.Add(this.EndLabel, 0, 1);
            this.DateRangeLayout.Controls.Add(this.EndPicker, 1, 1);
            this.DateRangeLayout.Controls.Add(this.DateRange_OK, 0, 2);
            this.DateRangeLayout.Controls.Add(this.DateRange_NOK, 1, 2);
            this.DateRangeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DateRangeLayout.Location = new System.Drawing.Point(0, 0);
            this.DateRangeLayout.Margin = new System.Windows.Forms.Padding(2);
            this.DateRangeLayout.Name = "DateRangeLayout";
            this.DateRangeLayout.RowCount = 3;
            this.DateRangeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.DateRangeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.DateRangeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.DateRangeLayout.Size = new System.Drawing.Size(300, 90);
            this.DateRangeLayout.TabIndex = 0;
            // 
            // StartLabel
            // 
            this.StartLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.TabIndex = 0;
            this.StartLabel.Text = "Начало:";
            this.StartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartPicker
            // 
            this.StartPicker.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.StartPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartPicker.Margin = new System.Windows.Forms.Padding(2);
            this.StartPicker.Name = "StartPicker";
            this.StartPicker.TabIndex = 1;
            // 
            // EndLabel
            // 
            this.EndLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EndLabel.Name = "EndLabel";
            this.EndLabel.TabIndex = 2;
            this.EndLabel.Text = "Конец:";
            this.EndLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EndPicker
            // 
            this.EndPicker.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.EndPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndPicker.Margin = new System.Windows.Forms.Padding(2);
            this.EndPicker.Name = "EndPicker";
            this.EndPicker.TabIndex = 3;
            // 
            // DateRange_OK
            // 
            this.DateRange_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DateRange_OK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DateRange_OK.Margin = new System.Windows.Forms.Padding(2);
            this.DateRange_OK.Name = "DateRange_OK";
            this.DateRange_OK.TabIndex = 4;
            this.DateRange_OK.Text = "OK";
            this.DateRange_OK.UseVisualStyleBackColor = true;
            // 
            // DateRange_NOK
            // 
            this.DateRange_NOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DateRange_NOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DateRange_NOK.Margin = new System.Windows.Forms.Padding(2);
            this.DateRange_NOK.Name = "DateRange_NOK";
            this.DateRange_NOK.TabIndex = 5;
            this.DateRange_NOK.Text = "Отмена";
            this.DateRange_NOK.UseVisualStyleBackColor = true;
            // 
            // DateRangeDialog
            // 
            this.AcceptButton = this.DateRange_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DateRange_NOK;
            this.ClientSize = new System.Drawing.Size(300, 90);
            this.Controls.Add(this.DateRangeLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "DateRangeDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Диапазон дат";
            this.DateRangeLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel DateRangeLayout;
        private System.Windows.Forms.Label StartLabel;
        private System.Windows.Forms.Label EndLabel;
        private System.Windows.Forms.DateTimePicker StartPicker;
        private System.Windows.Forms.DateTimePicker EndPicker;
        private System.Windows.Forms.Button DateRange_OK;
        private System.Windows.Forms.Button DateRange_NOK;
    }
}
