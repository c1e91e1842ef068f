/*
 * Shows the About dialog. On load it copies the open MainForm's title into the name label, then
 * sets the window caption and the version line in the language chosen in Connection: Russian,
 * Spanish, or English for any other value. OK just closes it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void About_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Имя программы берётся из заголовка главного окна.
        /// </summary>
        private void About_Load(object sender, EventArgs e)
        {
            // If no MainForm is open, FirstOrDefault yields null.
            NameLabel.Text = Application.OpenForms.OfType<MainForm>().Select(f => f.Text).FirstOrDefault();
            if (Connection.Selectlanguage == languages.RU)
            {
                this.Text = "О программе";
                VersionLabel.Text = "Версия " + Application.ProductVersion;
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                this.Text = "Acerca del programa";
                VersionLabel.Text = "Versión " + Application.ProductVersion;
            }
            else
            {
                this.Text = "About";
                VersionLabel.Text = "Version " + Application.ProductVersion;
            }
        }
    }
}
