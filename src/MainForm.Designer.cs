namespace Конфигуратор_FB
{
    partial class MainForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Menu = new System.Windows.Forms.MenuStrip();
            this.ConnectionMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOMПортToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.адресУстройстаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.закрытьСоедиенениеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DevDehumidifier = new System.Windows.Forms.ToolStripMenuItem();
            this.DevInductionHeater = new System.Windows.Forms.ToolStripMenuItem();
            this.вПН1000ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MonitoringWagBatlStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.WriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimeSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ParamsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monLogViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OboutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.языкToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.русскийToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.españolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.оПрограммеFDConfiguratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.MainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.StatusLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ConnectionStatusLabel = new System.Windows.Forms.Label();
            this.PacketStatusLabel = new System.Windows.Forms.Label();
            this.TablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.RPlabel = new System.Windows.Forms.Label();
            this.RPGridView = new System.Windows.Forms.DataGridView();
            this.WPGridView = new System.Windows.Forms.DataGridView();
            this.WPlabel = new System.Windows.Forms.Label();
            this.Menu.SuspendLayout();
            this.MainLayout.SuspendLayout();
            this.StatusLayout.SuspendLayout();
            this.TablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RPGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WPGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // Menu
            // 
            this.Menu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectionMenu,
            this.DataMenu,
            this.OboutMenu});
            this.Menu.Location = new System.Drawing.Point(0, 0);
            this.Menu.Name = "Menu";
            this.Menu.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.Menu.Size = new System.Drawing.Size(1011, 24);
            this.Menu.TabIndex = 0;
            this.Menu.Text = "menuStrip1";
            // 
            // ConnectionMenu
            // 
            this.ConnectionMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tCPToolStripMenuItem,
            this.cOMПортToolStripMenuItem,
            this.адресУстройстаToolStripMenuItem,
            this.закрытьСоедиенениеToolStripMenuItem,
            this.DevicesToolStripMenuItem});
            this.ConnectionMenu.Name = "ConnectionMenu";
            this.ConnectionMenu.Size = new System.Drawing.Size(50, 20);
            this.ConnectionMenu.Text = "Связь";
            // 
            // tCPToolStripMenuItem
            // 
            this.tCPToolStripMenuItem.Name = "tCPToolStripMenuItem";
            this.tCPToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.tCPToolStripMenuItem.Text = "TCP";
            this.tCPToolStripMenuItem.Click += new System.EventHandler(this.TCPToolStripMenuItem_Click);
            // 
            // cOMПортToolStripMenuItem
            // 
            this.cOMПортToolStripMenuItem.Name = "cOMПортToolStripMenuItem";
            this.cOMПортToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.cOMПортToolStripMenuItem.Text = "COM порт";
            this.cOMПортToolStripMenuItem.Click += new System.EventHandler(this.COMПортToolStripMenuItem_Click);
            // 
            // адресУстройстаToolStripMenuItem
            // 
            this.адресУстройстаToolStripMenuItem.Name = "адресУстройстаToolStripMenuItem";
            this.адресУстройстаToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.адресУстройстаToolStripMenuItem.Text = "Адрес устройста";
            this.адресУстройстаToolStripMenuItem.Click += new System.EventHandler(this.АдресУстройстаToolStripMenuItem_Click);
            // 
            // закрытьСоедиенениеToolStripMenuItem
            // 
            this.закрытьСоедиенениеToolStripMenuItem.Name = "закрытьСоедиенениеToolStripMenuItem";
            this.закрытьСоедиенениеToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.закрытьСоедиенениеToolStripMenuItem.Text = "Закрыть соедиенение";
            this.закрытьСоедиенениеToolStripMenuItem.Click += new System.EventHandler(this.ЗакрытьСоедиенениеToolStripMenuItem_Click);
            // 
            // DevicesToolStripMenuItem
            // 
            this.DevicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DevDehumidifier,
            this.DevInductionHeater,
            this.вПН1000ToolStripMenuItem,
            this.MonitoringWagBatlStripMenuItem});
            this.DevicesToolStripMenuItem.Name = "DevicesToolStripMenuItem";
            this.DevicesToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.DevicesToolStripMenuItem.Text = "Устройства";
            this.DevicesToolStripMenuItem.Click += new System.EventHandler(this.устройстваToolStripMenuItem_Click);
            // 
            // DevDehumidifier
            // 
            this.DevDehumidifier.Name = "DevDehumidifier";
            this.DevDehumidifier.Size = new System.Drawing.Size(229, 22);
            this.DevDehumidifier.Text = "Осушители воздуха";
            this.DevDehumidifier.Click += new System.EventHandler(this.DevDehumidifier_Click);
            // 
            // DevInductionHeater
            // 
            this.DevInductionHeater.Name = "DevInductionHeater";
            this.DevInductionHeater.Size = new System.Drawing.Size(229, 22);
            this.DevInductionHeater.Text = "Индукционные нагреватели";
            this.DevInductionHeater.Click += new System.EventHandler(this.InductionHeater_Click);
            // 
            // вПН1000ToolStripMenuItem
            // 
            this.вПН1000ToolStripMenuItem.Name = "вПН1000ToolStripMenuItem";
            this.вПН1000ToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.вПН1000ToolStripMenuItem.Text = "ВПН-1000";
            this.вПН1000ToolStripMenuItem.Click += new System.EventHandler(this.вПН1000ToolStripMenuItem_Click);
            // 
            // MonitoringWagBatlStripMenuItem
            // 
            this.MonitoringWagBatlStripMenuItem.Name = "MonitoringWagBatlStripMenuItem";
            this.MonitoringWagBatlStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.MonitoringWagBatlStripMenuItem.Text = "Мониторинг АКБ";
            this.MonitoringWagBatlStripMenuItem.Click += new System.EventHandler(this.MonitoringWagBatlStripMenuItem_Click);
            // 
            // DataMenu
            // 
            this.DataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.WriteToolStripMenuItem,
            this.ClearToolStripMenuItem,
            this.TimeSetToolStripMenuItem,
            this.ParamsToolStripMenuItem,
            this.ChartMenuItem,
            this.monLogViewerToolStripMenuItem});
            this.DataMenu.Name = "DataMenu";
            this.DataMenu.Size = new System.Drawing.Size(62, 20);
            this.DataMenu.Text = "Данные";
            // 
            // WriteToolStripMenuItem
            // 
            this.WriteToolStripMenuItem.Name = "WriteToolStripMenuItem";
            this.WriteToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.WriteToolStripMenuItem.Text = "Записать уставки";
            this.WriteToolStripMenuItem.Click += new System.EventHandler(this.WriteToolStripMenuItem_Click);
            // 
            // ClearToolStripMenuItem
            // 
            this.ClearToolStripMenuItem.Name = "ClearToolStripMenuItem";
            this.ClearToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.ClearToolStripMenuItem.Text = "Сбросить уставки";
            this.ClearToolStripMenuItem.Click += new System.EventHandler(this.ClearToolStripMenuItem_Click);
            // 
            // TimeSetToolStripMenuItem
            // 
            this.TimeSetToolStripMenuItem.Enabled = false;
            this.TimeSetToolStripMenuItem.Name = "TimeSetToolStripMenuItem";
            this.TimeSetToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.TimeSetToolStripMenuItem.Text = "Установить время";
            this.TimeSetToolStripMenuItem.Click += new System.EventHandler(this.TimeSetToolStripMenuItem_Click);
            // 
            // ParamsToolStripMenuItem
            // 
            this.ParamsToolStripMenuItem.Name = "ParamsToolStripMenuItem";
            this.ParamsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.ParamsToolStripMenuItem.Text = "Список параметров";
            this.ParamsToolStripMenuItem.Click += new System.EventHandler(this.ParamsToolStripMenuItem_Click);
            // 
            // ChartMenuItem
            // 
            this.ChartMenuItem.Name = "ChartMenuItem";
            this.ChartMenuItem.Size = new System.Drawing.Size(184, 22);
            this.ChartMenuItem.Text = "Построить график";
            this.ChartMenuItem.Click += new System.EventHandler(this.ChartMenuItem_Click);
            // 
            // monLogViewerToolStripMenuItem
            // 
            this.monLogViewerToolStripMenuItem.Name = "monLogViewerToolStripMenuItem";
            this.monLogViewerToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.monLogViewerToolStripMenuItem.Text = "Анализатор логов";
            this.monLogViewerToolStripMenuItem.Click += new System.EventHandler(this.monLogViewerToolStripMenuItem_Click);
            // 
            // OboutMenu
            // 
            this.OboutMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.языкToolStripMenuItem,
            this.оПрограммеFDConfiguratorToolStripMenuItem});
            this.OboutMenu.Name = "OboutMenu";
            this.OboutMenu.Size = new System.Drawing.Size(94, 20);
            this.OboutMenu.Text = "О программе";
            this.OboutMenu.Click += new System.EventHandler(this.OboutMenu_Click);
            // 
            // языкToolStripMenuItem
            // 
            this.языкToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.русскийToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.españolToolStripMenuItem});
            this.языкToolStripMenuItem.Name = "языкToolStripMenuItem";
            this.языкToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.языкToolStripMenuItem.Text = "Language (Язык)";
            // 
            // русскийToolStripMenuItem
            // 
            this.русскийToolStripMenuItem.Name = "русскийToolStripMenuItem";
            this.русскийToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.русскийToolStripMenuItem.Text = "Русский";
            this.русскийToolStripMenuItem.Click += new System.EventHandler(this.русскийToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // españolToolStripMenuItem
            // 
            this.españolToolStripMenuItem.Name = "españolToolStripMenuItem";
            this.españolToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.españolToolStripMenuItem.Text = "Español";
            this.españolToolStripMenuItem.Click += new System.EventHandler(this.españolToolStripMenuItem_Click);
            // 
            // оПрограммеFDConfiguratorToolStripMenuItem
            // 
            this.оПрограммеFDConfiguratorToolStripMenuItem.Name = "оПрограммеFDConfiguratorToolStripMenuItem";
            this.оПрограммеFDConfiguratorToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.оПрограммеFDConfiguratorToolStripMenuItem.Text = "О программе BELLERIA Configurator";
            this.оПрограммеFDConfiguratorToolStripMenuItem.Click += new System.EventHandler(this.оПрограммеFDConfiguratorToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // MainLayout
            // 
            this.MainLayout.ColumnCount = 1;
            this.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.MainLayout.Controls.Add(this.StatusLayout, 0, 1);
            this.MainLayout.Controls.Add(this.TablePanel, 0, 0);
            this.MainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainLayout.Location = new System.Drawing.Point(0, 24);
            this.MainLayout.Margin = new System.Windows.Forms.Padding(2);
            this.MainLayout.Name = "MainLayout";
            this.MainLayout.RowCount = 2;
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.MainLayout.Size = new System.Drawing.Size(1011, 562);
            this.MainLayout.TabIndex = 1;
            // 
            // StatusLayout
            // 
            this.StatusLayout.ColumnCount = 2;
            this.StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StatusLayout.Controls.Add(this.ConnectionStatusLabel, 0, 0);
            this.StatusLayout.Controls.Add(this.PacketStatusLabel, 1, 0);
            this.StatusLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusLayout.Location = new System.Drawing.Point(0, 546);
            this.StatusLayout.Margin = new System.Windows.Forms.Padding(0);
            this.StatusLayout.Name = "StatusLayout";
            this.StatusLayout.RowCount = 1;
            this.StatusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StatusLayout.Size = new System.Drawing.Size(1011, 16);
            this.StatusLayout.TabIndex = 0;
            // 
            // ConnectionStatusLabel
            // 
            this.ConnectionStatusLabel.AutoEllipsis = true;
            this.ConnectionStatusLabel.AutoSize = true;
            this.ConnectionStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectionStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ConnectionStatusLabel.Location = new System.Drawing.Point(3, 0);
            this.ConnectionStatusLabel.Name = "ConnectionStatusLabel";
            this.ConnectionStatusLabel.Size = new System.Drawing.Size(499, 16);
            this.ConnectionStatusLabel.TabIndex = 0;
            // 
            // PacketStatusLabel
            // 
            this.PacketStatusLabel.AutoEllipsis = true;
            this.PacketStatusLabel.AutoSize = true;
            this.PacketStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PacketStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.PacketStatusLabel.Location = new System.Drawing.Point(508, 0);
            this.PacketStatusLabel.Name = "PacketStatusLabel";
            this.PacketStatusLabel.Size = new System.Drawing.Size(500, 16);
            this.PacketStatusLabel.TabIndex = 1;
            // 
            // TablePanel
            // 
            this.TablePanel.ColumnCount = 2;
            this.TablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.TablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.TablePanel.Controls.Add(this.RPlabel, 0, 0);
            this.TablePanel.Controls.Add(this.RPGridView, 0, 1);
            this.TablePanel.Controls.Add(this.WPGridView, 1, 1);
            this.TablePanel.Controls.Add(this.WPlabel, 1, 0);
            this.TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablePanel.Location = new System.Drawing.Point(2, 2);
            this.TablePanel.Margin = new System.Windows.Forms.Padding(2);
            this.TablePanel.Name = "TablePanel";
            this.TablePanel.RowCount = 3;
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.TablePanel.Size = new System.Drawing.Size(1007, 542);
            this.TablePanel.TabIndex = 1;
            // 
            // RPlabel
            // 
            this.RPlabel.AutoSize = true;
            this.RPlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RPlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RPlabel.Location = new System.Drawing.Point(2, 0);
            this.RPlabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.RPlabel.Name = "RPlabel";
            this.RPlabel.Size = new System.Drawing.Size(398, 16);
            this.RPlabel.TabIndex = 3;
            this.RPlabel.Text = "Параметры ";
            this.RPlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RPGridView
            // 
            this.RPGridView.AllowUserToAddRows = false;
            this.RPGridView.AllowUserToDeleteRows = false;
            this.RPGridView.AllowUserToOrderColumns = true;
            this.RPGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.RPGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.RPGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RPGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RPGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RPGridView.Location = new System.Drawing.Point(2, 18);
            this.RPGridView.Margin = new System.Windows.Forms.Padding(2);
            this.RPGridView.Name = "RPGridView";
            this.RPGridView.ReadOnly = true;
            this.RPGridView.RowHeadersWidth = 51;
            this.RPGridView.RowTemplate.Height = 24;
            this.RPGridView.Size = new System.Drawing.Size(398, 506);
            this.RPGridView.TabIndex = 0;
            this.RPGridView.SelectionChanged += new System.EventHandler(this.RPGridView_SelectionChanged);
            // 
            // WPGridView
            // 
            this.WPGridView.AllowUserToAddRows = false;
            this.WPGridView.AllowUserToDeleteRows = false;
            this.WPGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.WPGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.WPGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.WPGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.WPGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WPGridView.Location = new System.Drawing.Point(404, 18);
            this.WPGridView.Margin = new System.Windows.Forms.Padding(2);
            this.WPGridView.Name = "WPGridView";
            this.WPGridView.RowHeadersWidth = 51;
            this.WPGridView.RowTemplate.Height = 24;
            this.WPGridView.Size = new System.Drawing.Size(601, 506);
            this.WPGridView.TabIndex = 1;
            this.WPGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.WPGridView_CellBeginEdit);
            this.WPGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.WPGridView_CellEndEdit);
            this.WPGridView.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.WPGridView_CellParsing);
            this.WPGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.WPGridView_CellValueChanged);
            this.WPGridView.SelectionChanged += new System.EventHandler(this.WPGridView_SelectionChanged);
            // 
            // WPlabel
            // 
            this.WPlabel.AutoSize = true;
            this.WPlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WPlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.WPlabel.Location = new System.Drawing.Point(404, 0);
            this.WPlabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.WPlabel.Name = "WPlabel";
            this.WPlabel.Size = new System.Drawing.Size(601, 16);
            this.WPlabel.TabIndex = 4;
            this.WPlabel.Text = "Настройки";
            this.WPlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1011, 586);
            this.Controls.Add(this.MainLayout);
            this.Controls.Add(this.Menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.Menu;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BELLERIA Configurator";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.MainLayout.ResumeLayout(false);
            this.StatusLayout.ResumeLayout(false);
            this.StatusLayout.PerformLayout();
            this.TablePanel.ResumeLayout(false);
            this.TablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RPGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WPGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem ConnectionMenu;
        private System.Windows.Forms.ToolStripMenuItem DataMenu;
        private System.Windows.Forms.ToolStripMenuItem tCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOMПортToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OboutMenu;
        private System.Windows.Forms.ToolStripMenuItem закрытьСоедиенениеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem адресУстройстаToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TableLayoutPanel MainLayout;
        private System.Windows.Forms.TableLayoutPanel StatusLayout;
        private System.Windows.Forms.Label ConnectionStatusLabel;
        private System.Windows.Forms.Label PacketStatusLabel;
        private System.Windows.Forms.TableLayoutPanel TablePanel;
        private System.Windows.Forms.DataGridView RPGridView;
        private System.Windows.Forms.DataGridView WPGridView;
        private System.Windows.Forms.ToolStripMenuItem TimeSetToolStripMenuItem;
        private System.Windows.Forms.Label RPlabel;
        private System.Windows.Forms.Label WPlabel;
        private System.Windows.Forms.ToolStripMenuItem ParamsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DevicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DevDehumidifier;
        private System.Windows.Forms.ToolStripMenuItem DevInductionHeater;
        private System.Windows.Forms.ToolStripMenuItem языкToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem русскийToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem оПрограммеFDConfiguratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem вПН1000ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem españolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MonitoringWagBatlStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monLogViewerToolStripMenuItem;
    }
}
