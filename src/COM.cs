/*
 * Edits the serial-link settings held in the static Connection class. On load it translates the
 * labels and fills the parity list in the current language. On OK it requires a port name, copies
 * each picked field into Connection, switches the connection mode from TCP to COM and closes.
 * Cancel closes without touching Connection.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    public partial class COM : Form
    {
        public COM()
        {
            InitializeComponent();
        }

        private void COM_NOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void COM_OK_Click(object sender, EventArgs e)
        {
            // Имя порта можно выбрать из списка или ввести вручную.
            if (COMSelectBox.Text == "")
            {
                // The prompt uses the same three-way language choice as COM_Load, and the return
                // leaves the dialog open with nothing saved.
                if (Connection.Selectlanguage == languages.RU) { MessageBox.Show("Выберите COM порт", "COM порт", MessageBoxButtons.OK); }
                else if (Connection.Selectlanguage == languages.SPA) { MessageBox.Show("Seleccione el puerto COM", "Puerto COM", MessageBoxButtons.OK); }
                else { MessageBox.Show("Select a COM port", "COM port", MessageBoxButtons.OK); }
                return;
            }
            // The text is stored as typed, so a hand-entered name not in the list is kept too.
            Connection.COMPortName = COMSelectBox.Text;
            // Невыбранные поля оставляют прежние настройки.
            if (COMSpeedSelectBox.SelectedIndex >= 0)
                Connection.COMPortSpeed = Convert.ToInt32(COMSpeedSelectBox.SelectedItem);
            // Items "1" and "2" convert to the integers 1 and 2, which the cast turns into
            // StopBits.One and StopBits.Two.
            if (COMStopBitsSelectBox.SelectedIndex >= 0)
                Connection.COMPortStopBits = (StopBits)Convert.ToInt32(COMStopBitsSelectBox.SelectedItem);
            // Порядок пунктов чётности: нет, чет, нечет.
            if (COMParitySelectBox.SelectedIndex >= 0)
                Connection.COMPortParity = new[] { Parity.None, Parity.Even, Parity.Odd }[COMParitySelectBox.SelectedIndex];
            // Only one of the two mode flags is left set, so choosing COM replaces any earlier TCP
            // choice.
            Connection.TCPConnectionEnable = false;
            Connection.COMConnectionEnable = true;
            Close();
        }

        /// <summary>
        /// Пункты чётности заполняются здесь: MainForm выбирает их по тексту текущего языка сразу
        /// после Show().
        /// </summary>
        private void COM_Load(object sender, EventArgs e)
        {
            if (Connection.Selectlanguage == languages.RU)
            {
                SetRU();
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                SetSPA();
            }
            else
            {
                // Any value other than RU or SPA, including EN, gets the English texts.
                SetEN();
            }
        }

        private void SetRU()
        {
            this.Text = "Параметры COM порта";
            PortLabel.Text = "Порт:";
            SpeedLabel.Text = "Скорость:";
            StopBitsLabel.Text = "Стоп-биты:";
            ParityLabel.Text = "Чётность:";
            COM_OK.Text = "OK";
            COM_NOK.Text = "Отмена";
            // AddRange appends to the list the designer leaves empty, so these items must keep
            // this order: COM_OK_Click maps SelectedIndex 1 to Parity.Even and 2 to Parity.Odd.
            COMParitySelectBox.Items.AddRange(new object[] { "Нет", "Чет", "Нечет" });
        }

        private void SetEN()
        {
            this.Text = "COM port parameters";
            PortLabel.Text = "Port:";
            SpeedLabel.Text = "Baud rate:";
            StopBitsLabel.Text = "Stop bits:";
            ParityLabel.Text = "Parity:";
            COM_OK.Text = "OK";
            COM_NOK.Text = "Cancel";
            COMParitySelectBox.Items.AddRange(new object[] { "None", "Even", "Odd" });
        }

        private void SetSPA()
        {
            this.Text = "Parámetros del puerto COM";
            PortLabel.Text = "Puerto:";
            SpeedLabel.Text = "Velocidad:";
            StopBitsLabel.Text = "Bits de parada:";
            ParityLabel.Text = "Paridad:";
            // Only the Spanish set renames the OK button; the other two keep "OK".
            COM_OK.Text = "Confirmar";
            COM_NOK.Text = "Cancelar";
            COMParitySelectBox.Items.AddRange(new object[] { "No", "Par", "Impar" });
        }
    }
}
