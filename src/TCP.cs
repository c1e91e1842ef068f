/*
 * Dialog that collects an IP address and port and writes them into the static Connection settings.
 * OK parses the port first. Only if that succeeds does it store the address, switch from COM to
 * TCP and close. On failure the dialog stays open and shows a message in the selected language.
 * Cancel closes without touching Connection, and Load localizes the captions.
 */
using System;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    public partial class TCP : Form
    {
        public TCP()
        {
            InitializeComponent();
        }

        private void TCP_NOK_Click(object sender, EventArgs e)
        {
                Close();
        }

        private void TCP_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsing comes first so bad input changes nothing in Connection: "502" gives 502,
                // while "70000" overflows and "abc" or an empty box fail to parse, and each goes
                // to the catch.
                Connection.TCPPort = Convert.ToUInt16(Port_Text.Text);
                // The address is stored exactly as typed, with no check here.
                Connection.TCPAdress = URL_Text.Text;
                // Both flags are set together so that TCP ends up the only enabled connection.
                Connection.COMConnectionEnable = false;
                Connection.TCPConnectionEnable = true;
                Close();
            }
            catch
            {
                // The Russian message states the 0-65535 range; the other two only say the port is
                // wrong.
                if (Connection.Selectlanguage == languages.RU)
                {
                    MessageBox.Show("Значение должно находиться в диапазоне 0-65535", "TCP Порт", MessageBoxButtons.OK);
                }
                else if (Connection.Selectlanguage == languages.SPA)
                {
                    MessageBox.Show("Número de puerto incorrecto", "Puerto TCP", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Incorrect port number", "TCP Port", MessageBoxButtons.OK);
                }
            }
        }

        private void TCP_Load(object sender, EventArgs e)
        {
            // Same selection as in Params: anything not RU or SPA gets English.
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
                SetEN();
            }
        }

        private void SetEN()
        {
            TCP_OK.Text = "OK";
            TCP_NOK.Text = "Cancel";
            URL.Text = "IP address:";
            PORT.Text = "Port:";

            this.Text = "TCP parameters";

        }
        private void SetRU()
        {
            TCP_OK.Text = "OK";
            TCP_NOK.Text = "Отмена";
            URL.Text = "IP адрес:";
            PORT.Text = "Порт:";

            this.Text = "Параметры TCP соединения";
        }
        private void SetSPA()
        {
            TCP_OK.Text = "Confirmar";
            TCP_NOK.Text = "Cancelar";
            URL.Text = "Dirección IP:";
            PORT.Text = "Puerto:";

            this.Text = "Parámetros de la codificación TCP";
        }



    }
}
