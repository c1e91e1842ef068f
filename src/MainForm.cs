/*
 * Acts as the main window of a Modbus configurator: the user picks the link (TCP or COM), the
 * device address and a device type, and a background polling thread started on Shown fills the
 * shared parameter set in MODBUS.Dehumidifier. A one-second timer reads that set back,
 * auto-detects the device from a version register, and rebuilds two grids: read-only values on the
 * left and editable settings on the right. Edits go to SetWriteValue and are sent when WriteEnable
 * is raised, so the timer must not rebuild the settings grid while a cell is being edited.
 * Language switches relabel the menus and force an immediate grid rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set when a settings cell starts editing and cleared in CellEndEdit; while it is true the
        /// timer only commits a pending edit and does not rebuild the settings grid.
        /// </summary>
        private bool WPEditFlag = false;
        /// <summary>
        /// Becomes true on the first recognised version value; nothing here resets it, so later
        /// version reads never switch the device again.
        /// </summary>
        private bool DeviceDetected = false;

        /// <summary>
        /// Opens the TCP window filled with the stored port and address; the window is shown first
        /// and its fields are set afterwards.
        /// </summary>
        private void TCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TCP Form = new TCP();
            Form.Show();
            Form.ControlBox = false;
            Form.Port_Text.Text = Convert.ToString(Connection.TCPPort);
            Form.URL_Text.Text = Connection.TCPAdress;
            
        }

        /// <summary>
        /// Opens the address window with the current Modbus address.
        /// </summary>
        private void АдресУстройстаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MODBUS_Adress Form = new MODBUS_Adress();
            Form.Show();
            Form.ControlBox = false;
            Form.AdressBox.Text = Convert.ToString(Connection.MODBUSAdress);
        }

        /// <summary>
        /// Opens the COM window and preselects the stored port, speed, stop bits and parity.
        /// </summary>
        private void COMПортToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] ports = SerialPort.GetPortNames();

            COM Form = new COM();
            Form.Show();
            Form.ControlBox = false;
            // The ports are added before SelectedItem is set, because a ComboBox only selects a
            // value already in its list; a saved port that is no longer present leaves nothing
            // selected.
            for (int i = 0; i < ports.Length; i++)
            {
                Form.COMSelectBox.Items.Add(ports[i]);
            }
            Form.COMSelectBox.SelectedItem = Connection.COMPortName;
            
            Form.COMSpeedSelectBox.SelectedItem = Connection.COMPortSpeed.ToString();

            // The enum is turned into its number, so StopBits.One shows as "1" and StopBits.Two as
            // "2".
            Form.COMStopBitsSelectBox.SelectedItem = Convert.ToInt32(Connection.COMPortStopBits).ToString();

            // Parity is matched against the localised texts of the current language; a parity
            // other than None, Even or Odd leaves the box unselected.
            if (Connection.Selectlanguage == languages.RU)
            {
                switch (Connection.COMPortParity)
                {
                    case Parity.None:
                        Form.COMParitySelectBox.SelectedItem = "Нет";
                        break;
                    case Parity.Even:
                        Form.COMParitySelectBox.SelectedItem = "Чет";
                        break;
                    case Parity.Odd:
                        Form.COMParitySelectBox.SelectedItem = "Нечет";
                        break;
                }
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                switch (Connection.COMPortParity)
                {
                    case Parity.None:
                        Form.COMParitySelectBox.SelectedItem = "No";
                        break;
                    case Parity.Even:
                        Form.COMParitySelectBox.SelectedItem = "Par";
                        break;
                    case Parity.Odd:
                        Form.COMParitySelectBox.SelectedItem = "Impar";
                        break;
                }
            }
            else
            {
                switch (Connection.COMPortParity)
                {
                    case Parity.None:
                        Form.COMParitySelectBox.SelectedItem = "None";
                        break;
                    case Parity.Even:
                        Form.COMParitySelectBox.SelectedItem = "Even";
                        break;
                    case Parity.Odd:
                        Form.COMParitySelectBox.SelectedItem = "Odd";
                        break;
                }
            }
        }

        /// <summary>
        /// FilterIndex is 1-based, so 2 preselects the Excel filter of the two pairs.
        /// </summary>
        private void СохранитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = @"c:\";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "All files (*.*)|*.*|Microsoft Office Excel *.xls|*.xls";
            saveFileDialog.ShowDialog();
        }

        /// <summary>
        /// Raising WriteEnable sends the pending writes, and the UI thread then sleeps 1 s.
        /// </summary>
        private void WriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MODBUS.WriteEnable = true;
            Thread.Sleep(1000);
            WPGridView.ClearSelection();
        }

        private void OboutMenu_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clearing both enable flags asks for the link to close; the polling thread itself keeps
        /// running.
        /// </summary>
        private void ЗакрытьСоедиенениеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Connection.TCPConnectionEnable = false;
            Connection.COMConnectionEnable = false;
        }

        /// <summary>
        /// Settings are loaded from Connection.xml before the language is chosen, because the
        /// language comes from that file.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            SerializeStatic.Load(typeof(Connection), "Connection.xml");

            if (Connection.Selectlanguage == languages.RU)
            {
                SetRU();
                русскийToolStripMenuItem.Checked = true;
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                SetSPA();
                españolToolStripMenuItem.Checked = true;
            }
            else
            {
                SetEN();
                englishToolStripMenuItem.Checked = true;
            }

            // The dehumidifier set is chosen as the default before polling starts, so the thread
            // has a parameter list until detection picks the real device.
            SelDevDehumidifier();
            MODBUS.InterrogatecThread.Start();
        }

        /// <summary>
        /// Clears the check mark of every device item so that only the item set next stays checked.
        /// </summary>
        void UncheckDev()
        {
            foreach (ToolStripMenuItem item in DevicesToolStripMenuItem.DropDownItems)
            {
                item.Checked = false;
            }
        }
        
        /// <summary>
        /// Static tables that hold the last built grid contents.
        /// </summary>
        static DataTable RP = new DataTable();
        static DataTable WP = new DataTable();

        /// <summary>
        /// The 1970 start value makes the first timer tick see more than 60 s and build both tables
        /// at once; the language handlers reset them to force the same.
        /// </summary>
        static DateTime RPShow = new DateTime(1970,1,1);
        static DateTime WPShow = new DateTime(1970,1,1);
        /// <summary>
        /// Forced settings refresh runs once this is more than 60 s old, even while a cell is
        /// selected; CellBeginEdit moves it to now.
        /// </summary>
        DateTime WPLastRefreshTime = new DateTime(1970,1,1);

        /// <summary>
        /// Runs every 1000 ms on the UI thread: detects the device, refreshes both grids, updates
        /// the status line and resizes the columns.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // First throws when no read-only parameter at address 102 was answered in the
                    // last 5 s. The inner catch swallows that, so detection is simply retried on the
                    // next tick.
                    MODBUSParameter VersionParameter = (from p in MODBUS.Dehumidifier.ModbusParameters where p.WriteFunction == MODBUSFunctions.Null where p.Adress == 102 where p.LastRespone > DateTime.Now.AddSeconds(-5) select p).First();
                    if (!DeviceDetected)
                    {
                        // Each known version value selects one device setup, e.g. 0x0103 keeps the
                        // dehumidifier and 0x0105 switches to the battery monitor with the log
                        // viewer; an unknown value leaves DeviceDetected false, so detection is
                        // retried.
                        switch ((int)VersionParameter.Value)
                        {
                            case 0x0104:
                                DeviceDetected = true;
                                SelDevVPN1000();
                                break;
                            case 0x0103:
                                DeviceDetected = true;
                                SelDevDehumidifier();
                                break;
                            case 0x0303:
                                DeviceDetected = true;
                                SelDevInductionInverter();
                                break;
                            case 0x0105:
                                DeviceDetected = true;
                                SelDevWBMD();
                                break;
                        }
                    }
                }
                catch { }

                // The read-only grid is rebuilt when new data arrived or at least every 60 s;
                // SaveData is called first, with the same data.
                if (MODBUS.Dehumidifier.ReadDataIsChanged == true || (DateTime.Now - RPShow).TotalSeconds > 60)
                {
                    MODBUS.Dehumidifier.SaveData();
                    RP = MODBUS.Dehumidifier.GetDataTable(false);
                    RPGridView.DataSource = RP;
                    RPShow = DateTime.Now;
                }

                // The settings grid is only touched when nothing is selected there, or when 60 s
                // have passed since its last refresh.
                if (WPGridView.SelectedCells.Count == 0 || (DateTime.Now - WPLastRefreshTime).TotalSeconds > 60)
                {
                    // While an edit control is open the grid is left alone and the flag is set, so
                    // a rebuild cannot replace the table under the editor.
                    if (WPGridView.EditingControl == null)
                    {
                        if (WPEditFlag)
                        {
                            // A flagged edit whose editor is already closed is committed; the
                            // rebuild waits for a later tick.
                            WPGridView.EndEdit();
                        }
                        else
                        {
                            if (MODBUS.Dehumidifier.WriteDataIsChanged == true || (DateTime.Now - WPShow).TotalSeconds > 60)
                            {
                                WP = MODBUS.Dehumidifier.GetDataTable(true);
                                WPGridView.DataSource = WP;
                                WPShow = DateTime.Now;
                            }

                            // Updated even when no rebuild was needed, so the 60 s forced check
                            // restarts from now.
                            WPLastRefreshTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        WPEditFlag = true;
                    }
                }

                // Status colours: no packet type is black, a failed status is red, and a good
                // status is green with the connection age and packet counters.
                if (MODBUS.State != null)
                {
                    ConnectionStatusLabel.Text = MODBUS.State.Info;
                    if (MODBUS.State.PType == null)
                    {
                        ConnectionStatusLabel.ForeColor = Color.Black;
                        PacketStatusLabel.Text = null;
                    }
                    else if (MODBUS.State.Status == false)
                    {
                        ConnectionStatusLabel.ForeColor = Color.Red;
                        PacketStatusLabel.Text = null;
                    }
                    else if (MODBUS.State.Status == true)
                    {
                        if (Connection.Selectlanguage == languages.RU)
                        {
                            // The age is formatted as days.hours:minutes:seconds; 1 day 2 h 3 min
                            // 4 s shows as 01.02:03:04.
                            ConnectionStatusLabel.Text += "; Время подключения: " + (DateTime.Now - MODBUS.State.Time).ToString(@"dd\.hh\:mm\:ss");
                            ConnectionStatusLabel.ForeColor = Color.Green;
                            PacketStatusLabel.Text = "Передано: " + Convert.ToString(MODBUS.State.SendPacketCount) + ", Получено: " + Convert.ToString(MODBUS.State.ReceivePacketCount);
                            PacketStatusLabel.Text += "; " + MODBUS.State.PacketInfo;
                        }
                        else if (Connection.Selectlanguage == languages.SPA)
                        {
                            ConnectionStatusLabel.Text += "; Tiempo de conección: " + (DateTime.Now - MODBUS.State.Time).ToString(@"dd\.hh\:mm\:ss");
                            ConnectionStatusLabel.ForeColor = Color.Green;
                            PacketStatusLabel.Text = "Transmitido: " + Convert.ToString(MODBUS.State.SendPacketCount) + ", Recibido: " + Convert.ToString(MODBUS.State.ReceivePacketCount);
                            PacketStatusLabel.Text += "; " + MODBUS.State.PacketInfo;
                        }
                        else
                        {
                            ConnectionStatusLabel.Text += "; Connection time: " + (DateTime.Now - MODBUS.State.Time).ToString(@"dd\.hh\:mm\:ss");
                            ConnectionStatusLabel.ForeColor = Color.Green;
                            PacketStatusLabel.Text = "Transmitted: " + Convert.ToString(MODBUS.State.SendPacketCount) + ", Received: " + Convert.ToString(MODBUS.State.ReceivePacketCount);
                            PacketStatusLabel.Text += "; " + MODBUS.State.PacketInfo;
                        }
                    }
                }
            
            
                    // All columns except the description column, named in any of the three
                    // languages, shrink to their shown cells; the description column keeps the
                    // grid's Fill mode and takes the rest of the width.
                    for (int i = 0; i < RPGridView.ColumnCount; i++)
                    {
                        if (RPGridView.Columns[i].Name != "Описание" && RPGridView.Columns[i].Name != "Description" && RPGridView.Columns[i].Name != "Descripción")
                        RPGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    }
                    for (int i = 0; i < WPGridView.ColumnCount; i++)
                    {
                        if (WPGridView.Columns[i].Name != "Описание" && WPGridView.Columns[i].Name != "Description" && WPGridView.Columns[i].Name != "Descripción")
                        WPGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    }
            }
            catch (Exception Ex)
            {
                // The timer waits while the message is shown, so a repeating error shows one box.
                timer1.Stop();
                MessageBox.Show(Ex.Message);
                timer1.Start();
            }
        }

        /// <summary>
        /// Saves the settings, disables both links, waits 1 s, stops the polling thread, waits
        /// again, then saves the monitor log; this runs on the UI thread before the form closes.
        /// </summary>
        private async void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SerializeStatic.Save(typeof(Connection), "Connection.xml");
            Connection.TCPConnectionEnable = false;
            Connection.COMConnectionEnable = false;

            Thread.Sleep(1000);
            MODBUS.InterrogatecThread.Abort();
            Thread.Sleep(1000);
            MonLog.SaveData();
        }

        /// <summary>
        /// Repeats the timer's column sizing so a resize applies at once rather than on the next
        /// tick.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < RPGridView.ColumnCount; i++)
            {
                if (RPGridView.Columns[i].Name != "Описание" && RPGridView.Columns[i].Name != "Description" && RPGridView.Columns[i].Name != "Descripción")
                    RPGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }
            for (int i = 0; i < WPGridView.ColumnCount; i++)
            {
                if (WPGridView.Columns[i].Name != "Описание" && WPGridView.Columns[i].Name != "Description" && WPGridView.Columns[i].Name != "Descripción")
                    WPGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }
        }

        private void WPGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
        }

        /// <summary>
        /// The read-only grid never keeps a selection.
        /// </summary>
        private void RPGridView_SelectionChanged(object sender, EventArgs e)
        {
            (sender as DataGridView).ClearSelection();
        }

        /// <summary>
        /// Only a cell in column 4 may stay selected; any other selection is cleared, so a
        /// selection there is what pauses the timer's refresh.
        /// </summary>
        private void WPGridView_SelectionChanged(object sender, EventArgs e)
        {
            if ((sender as DataGridView).SelectedCells.Count!=0 && (sender as DataGridView).SelectedCells[0].ColumnIndex != 4)
            {
                (sender as DataGridView).ClearSelection();
            }
        }

        /// <summary>
        /// Passes the edited text to SetWriteValue, keyed by the row's first cell; if that call
        /// throws, the cell is blanked, the selection is cleared and the message is shown.
        /// </summary>
        private void WPGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                MODBUS.Dehumidifier.SetWriteValue((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value.ToString(), (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
            catch(Exception Ex)
            {
                (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                (sender as DataGridView).ClearSelection();
                MessageBox.Show(Ex.Message);
            }
            
            // Reset after success and failure alike, so the next tick may refresh the grid.
            WPEditFlag = false;
        }

        /// <summary>
        /// Setting the refresh time to now also delays the timer's 60 s forced refresh for the
        /// length of the edit.
        /// </summary>
        private void WPGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            WPEditFlag = true;
            WPLastRefreshTime = DateTime.Now;
        }

        /// <summary>
        /// Drops all pending write flags.
        /// </summary>
        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MODBUS.Dehumidifier.ClearAllWriteFlag();
            WPGridView.ClearSelection();
        }

        private void WPGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Three write rounds: register 26 is set to 0 and sent, then registers 19 to 24 get the
        /// date and time with 26 still 0, and finally 26 is set to 1.
        /// </summary>
        private void TimeSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ожидание возможности записи
            DateTime WriteEnb = DateTime.Now.AddSeconds(10);
            MODBUS.Dehumidifier.SetWriteValue(26, 0);
            MODBUS.WriteEnable = true;
            // The loop ends only when WriteEnable is reset to false; the 10 s limit in WriteEnb
            // covers this wait and the next one together.
            while (MODBUS.WriteEnable == true)
            {
                Thread.Sleep(1000);
                if (DateTime.Now > WriteEnb)
                {
                    MessageBox.Show("Установить время не удалось");
                    return;
                }
            }

            // The six values describe a moment 3 s after now, with the year as an offset from
            // 2000; e.g. at 14:59:58 on a date in 2025 the fields become 25 and 15:00:01.
            DateTime WRTime = DateTime.Now.AddSeconds(3);
            MODBUS.Dehumidifier.SetWriteValue(19, WRTime.Year - 2000);
            MODBUS.Dehumidifier.SetWriteValue(20, WRTime.Month);
            MODBUS.Dehumidifier.SetWriteValue(21, WRTime.Day);
            MODBUS.Dehumidifier.SetWriteValue(22, WRTime.Hour);
            MODBUS.Dehumidifier.SetWriteValue(23, WRTime.Minute);
            MODBUS.Dehumidifier.SetWriteValue(24, WRTime.Second);
            MODBUS.Dehumidifier.SetWriteValue(26, 0);
            MODBUS.WriteEnable = true;
            
            // Ожидание записи времени
            while (MODBUS.WriteEnable == true)
            {
                Thread.Sleep(1000);
                if (DateTime.Now > WriteEnb)
                {
                    MessageBox.Show("Установить время не удалось");
                    return;
                }
            }
            // This last write is raised without waiting for it to finish.
            MODBUS.Dehumidifier.SetWriteValue(26, 1);
            MODBUS.WriteEnable = true;
        }

        private void ChartMenuItem_Click(object sender, EventArgs e)
        {
            ChartForm Form = new ChartForm();
            Form.Show();
        }

        private void устройстваToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks the dehumidifier parameter set without checking the language.
        /// </summary>
        private void DevDehumidifier_Click(object sender, EventArgs e)
        {
            SelDevDehumidifier();

        }

        /// <summary>
        /// Acts only under Russian; in the other languages this item is hidden.
        /// </summary>
        private void InductionHeater_Click(object sender, EventArgs e)
        {
            if (Connection.Selectlanguage == languages.RU)
            {
                SelDevInductionInverter();
            }
        }

        /// <summary>
        /// Each SelDev method loads one parameter set into MODBUS.Dehumidifier, checks its own item
        /// and sets the extra menus; this one shows the chart item and hides the log viewer.
        /// </summary>
        private void SelDevInductionInverter()
        {
            MODBUS.Dehumidifier.SetInductionInverterParams();
            UncheckDev();
            ChartMenuItem.Visible = true;
            ChartMenuItem.Enabled = true;
            DevInductionHeater.Checked = true;
            TimeSetToolStripMenuItem.Enabled = false;
            monLogViewerToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// The dehumidifier has no chart, no time setting and no log viewer.
        /// </summary>
        private void SelDevDehumidifier()
        {
            MODBUS.Dehumidifier.SetDehumidifierParams();
            UncheckDev();
            ChartMenuItem.Visible = false;
            ChartMenuItem.Enabled = false;
            DevDehumidifier.Checked = true;
            TimeSetToolStripMenuItem.Enabled = false;
            monLogViewerToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// VPN-1000 enables the time setting; chart and log viewer stay hidden.
        /// </summary>
        private void SelDevVPN1000()
        {
            MODBUS.Dehumidifier.SetVPN1000Params();
            UncheckDev();
            ChartMenuItem.Visible = false;
            ChartMenuItem.Enabled = false;
            вПН1000ToolStripMenuItem.Checked = true;
            TimeSetToolStripMenuItem.Enabled = true;
            monLogViewerToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// The battery monitor enables both the time setting and the log viewer.
        /// </summary>
        private void SelDevWBMD()
        {
            MODBUS.Dehumidifier.SetWBMDParams();
            UncheckDev();
            ChartMenuItem.Visible = false;
            ChartMenuItem.Enabled = false;
            MonitoringWagBatlStripMenuItem.Checked = true;
            monLogViewerToolStripMenuItem.Visible = true;
            TimeSetToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Resetting both show times to 1970 makes the direct tick call see more than 60 s, so both
        /// grids are rebuilt under the new language at once.
        /// </summary>
        private void русскийToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetRU();
            RPShow = new DateTime(1970, 1, 1);
            WPShow = new DateTime(1970, 1, 1);
            Timer1_Tick(sender, EventArgs.Empty);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetEN();
            RPShow = new DateTime(1970, 1, 1);
            WPShow = new DateTime(1970, 1, 1);
            Timer1_Tick(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Stores Spanish in Connection, relabels the menus and hides the two device items that
        /// only Russian offers.
        /// </summary>
        void SetSPA()
        {
            Connection.Selectlanguage = languages.SPA;

            OboutMenu.Text = "Sobre el programa (RU/EN)";
            DataMenu.Text = "Datos";
            ConnectionMenu.Text = "Conexión";
            cOMПортToolStripMenuItem.Text = "Puerto COM";
            адресУстройстаToolStripMenuItem.Text = "Dirección del dispositivo";
            закрытьСоедиенениеToolStripMenuItem.Text = "Cerrar conexión";
            DevicesToolStripMenuItem.Text = "Dispositivos";
            DevDehumidifier.Text = "Deshumidificadores de aire";
            DevInductionHeater.Text = "Calentadores de inducción";
            WriteToolStripMenuItem.Text = "Configurar parámetros";
            ClearToolStripMenuItem.Text = "Restablecer parámetros";
            TimeSetToolStripMenuItem.Text = "Fijar tiempo";
            ParamsToolStripMenuItem.Text = "Lista de parámetros";
            ChartMenuItem.Text = "Ver gráfico";
            оПрограммеFDConfiguratorToolStripMenuItem.Text = "Acerca del Configurador BELLERIA";

            españolToolStripMenuItem.Checked = true;
            русскийToolStripMenuItem.Checked = false;
            englishToolStripMenuItem.Checked = false;

            RPlabel.Text = "Parámetros";
            WPlabel.Text = "Ajustes";

            DevInductionHeater.Visible = false;
            вПН1000ToolStripMenuItem.Visible = false;

            языкToolStripMenuItem.Text = "Language (Язык)";
        }
            
        /// <summary>
        /// Same as SetSPA for English; the same two device items stay hidden.
        /// </summary>
        void SetEN()
        {
            Connection.Selectlanguage = languages.EN;

            OboutMenu.Text = "About (RU/SPA)";
            DataMenu.Text = "Data";
            ConnectionMenu.Text = "Connection";
            cOMПортToolStripMenuItem.Text = "COM port";
            адресУстройстаToolStripMenuItem.Text = "Device address";
            закрытьСоедиенениеToolStripMenuItem.Text = "Close connection";
            DevicesToolStripMenuItem.Text = "Devices";
            DevDehumidifier.Text = "Air dehumidifiers";
            DevInductionHeater.Text = "Induction heaters";
            WriteToolStripMenuItem.Text = "Write settings";
            ClearToolStripMenuItem.Text = "Reset settings";
            TimeSetToolStripMenuItem.Text = "Set time";
            ParamsToolStripMenuItem.Text = "Parameter List";
            ChartMenuItem.Text = "View chart";
            оПрограммеFDConfiguratorToolStripMenuItem.Text = "About BELLERIA Configurator";

            españolToolStripMenuItem.Checked = false;
            русскийToolStripMenuItem.Checked = false;
            englishToolStripMenuItem.Checked = true;

            RPlabel.Text = "Parameters";
            WPlabel.Text = "Settings";

            DevInductionHeater.Visible = false;

            вПН1000ToolStripMenuItem.Visible = false;

            языкToolStripMenuItem.Text = "Idioma (Язык)";
        }

        /// <summary>
        /// Russian is the only language that shows the induction heater and VPN-1000 items.
        /// </summary>
        void SetRU()
        {
            Connection.Selectlanguage = languages.RU;

            OboutMenu.Text = "О программе (EN/SPA)";
            DataMenu.Text = "Данные";
            ConnectionMenu.Text = "Связь";
            cOMПортToolStripMenuItem.Text = "COM порт";
            адресУстройстаToolStripMenuItem.Text = "Адрес устройства";
            закрытьСоедиенениеToolStripMenuItem.Text = "Закрыть соединение";
            DevicesToolStripMenuItem.Text = "Устройства";
            DevDehumidifier.Text = "Осушители воздуха";
            DevInductionHeater.Text = "Индукционные нагреватели";
            WriteToolStripMenuItem.Text = "Записать уставки";
            ClearToolStripMenuItem.Text = "Сбросить уставки";
            TimeSetToolStripMenuItem.Text = "Установить время";
            ParamsToolStripMenuItem.Text = "Список параметров";
            ChartMenuItem.Text = "Построить график";
            оПрограммеFDConfiguratorToolStripMenuItem.Text = "О программе BELLERIA Configurator";

            españolToolStripMenuItem.Checked = false;
            русскийToolStripMenuItem.Checked = true;
            englishToolStripMenuItem.Checked = false;

            RPlabel.Text = "Параметры";
            WPlabel.Text = "Настройки";

            DevInductionHeater.Visible = true;

            вПН1000ToolStripMenuItem.Visible = true;

            языкToolStripMenuItem.Text = "Language (Idioma)";
        }

        private void оПрограммеFDConfiguratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About Form = new About();
            Form.Show();
        }

        /// <summary>
        /// Like the induction heater item, this acts only under Russian.
        /// </summary>
        private void вПН1000ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Connection.Selectlanguage == languages.RU)
            {
                SelDevVPN1000();
            }
        }

        /// <summary>
        /// Same forced rebuild as the Russian and English handlers.
        /// </summary>
        private void españolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSPA();
            RPShow = new DateTime(1970, 1, 1);
            WPShow = new DateTime(1970, 1, 1);
            Timer1_Tick(sender, EventArgs.Empty);
        }

        private void MonitoringWagBatlStripMenuItem_Click(object sender, EventArgs e)
        {
            SelDevWBMD();
        }

        /// <summary>
        /// Only visible after the battery monitor was selected.
        /// </summary>
        private void monLogViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MonLogViewer Form = new MonLogViewer();
            Form.Show();
        }

        private void ParamsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Params Form = new Params();
            Form.Show();
        }
    }
}
