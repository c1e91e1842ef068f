/*
 * Shows the device parameter table in a maximized, read-only grid and sets the window title from
 * the shared language setting. On Load the title is chosen by Connection.Selectlanguage. On Shown
 * the grid is bound to Dehumidifier.GetParamTable(), then the description column is left to
 * stretch while the others fit their content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static Конфигуратор_FB.MODBUS;

namespace Конфигуратор_FB
{
    public partial class Params : Form
    {
        public Params()
        {
            InitializeComponent();
        }

        private void Params_Shown(object sender, EventArgs e)
        {
            // Columns are generated from the bound table, so the sizing loop below must run after
            // this assignment.
            ParamsGridView.DataSource = Dehumidifier.GetParamTable();

            for(int i = 0;i<ParamsGridView.ColumnCount;i++)
            {
                // The description column is skipped under either its Russian or English name; it
                // keeps the grid-wide mode set next, so it takes the leftover width.
                if (ParamsGridView.Columns[i].Name != "Описание" && ParamsGridView.Columns[i].Name != "Description")
                    ParamsGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }

            ParamsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }

        private void Params_Load(object sender, EventArgs e)
        {
            // Any language other than RU or SPA falls back to English.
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
            this.Text = "List of device parameters";
        }
        private void SetSPA()
        {
            this.Text = "Lista de parámetros del dispositivo";
        }
        private void SetRU()
        {
            this.Text = "Список парамертов прибора";

        }

    }
}
