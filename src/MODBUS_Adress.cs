/*
 * Asks for a Modbus device address, checks that it lies in 1–247, and stores it in the shared
 * Connection.MODBUSAdress before closing the dialog. On load, the title, label and buttons are
 * relabelled in Russian, Spanish or English according to Connection.Selectlanguage. Cancel closes
 * the dialog without touching the stored address.
 */
using System;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    public partial class MODBUS_Adress : Form
    {
        public MODBUS_Adress()
        {
            InitializeComponent();
        }

        private void Adess_NOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Adess_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty or non-numeric text throws FormatException, and text beyond the int range
                // throws OverflowException; both reach the same catch as out-of-range numbers.
                int Num = Convert.ToInt32(AdressBox.Text);
                // For example, "0" or "248" throws here, so nothing is stored and the form stays
                // open for another try.
                if (Num < 1 || Num > 247) { throw new Exception(); }
                Connection.MODBUSAdress = Num;
                Close();
            }
            catch
            {
                // Any language other than RU or SPA gets the English warning.
                if (Connection.Selectlanguage == languages.RU) { MessageBox.Show("Значение должно находиться в диапазоне 1-247", "Modbus адрес ", MessageBoxButtons.OK); }
                else if (Connection.Selectlanguage == languages.SPA) { MessageBox.Show("Dirección de dispositivo incorrecta (rango 1-247)", "Dirección Modbus ", MessageBoxButtons.OK); }
                else { MessageBox.Show("Incorrect device address (range 1-247)", "Modbus address ", MessageBoxButtons.OK); }
            }
        }

        /// <summary>
        /// Runs before the form is shown and replaces the Russian texts set by the designer.
        /// </summary>
        private void MODBUS_Adress_Load(object sender, EventArgs e)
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
                SetEN();
            }
        }

        private void SetRU() 
        {
            this.Text = "Modbus адрес";
            Adress_Label.Text = "Адрес:";
            Adess_NOK.Text = "Отмена";
            Adess_OK.Text = "OK";
        }

        private void SetEN()
        {
            this.Text = "Modbus address";
            Adress_Label.Text = "Address:";
            Adess_NOK.Text = "Cancel";
            Adess_OK.Text = "OK";
        }

        private void SetSPA() 
        {
            this.Text = "Dirección Modbus";
            Adress_Label.Text = "Dirección:";
            Adess_NOK.Text = "Cancelar";
            Adess_OK.Text = "Confirmar";
        }
    }
}
