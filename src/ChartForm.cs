/*
 * On load it takes the readable parameters from MODBUS.Dehumidifier and drops hidden ones unless
 * Connection.DM is set. It then adds one DateTime line series per kept parameter, named in the
 * current language. Each timer tick appends the current time and value to the series of each
 * actual parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Конфигуратор_FB
{
    /// <summary>
    /// График входных регистров, которые показывает таблица параметров: раз в секунду точка
    /// для каждого параметра с актуальным значением.
    /// </summary>
    public partial class ChartForm : Form
    {
        /// <summary>
        /// Index i in this list matches Chart.Series[i], because series are added in list order;
        /// ChartTimer_Tick relies on that pairing.
        /// </summary>
        private List<MODBUSParameter> Parameters = new List<MODBUSParameter>();

        public ChartForm()
        {
            InitializeComponent();
        }

        private void ChartForm_Load(object sender, EventArgs e)
        {
            Parameters = MODBUS.Dehumidifier.GetReadParam().Where(p => Connection.DM || !p.Hidden).ToList();
            foreach (MODBUSParameter p in Parameters)
            {
                string Name;
                // Spanish falls back to English, then Russian: for SPA with a null DescriptionSPA,
                // a non-null DescriptionEN is used, otherwise Description.
                if (Connection.Selectlanguage == languages.SPA && p.DescriptionSPA != null) Name = p.DescriptionSPA;
                else if (Connection.Selectlanguage != languages.RU && p.DescriptionEN != null) Name = p.DescriptionEN;
                else Name = p.Description;
                Chart.Series.Add(new Series(Name) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, BorderWidth = 2 });
            }

            if (Connection.Selectlanguage == languages.RU)
            {
                this.Text = "График";
                Chart.ChartAreas[0].AxisX.Title = "Время";
            }
            else if (Connection.Selectlanguage == languages.SPA)
            {
                this.Text = "Gráfico";
                Chart.ChartAreas[0].AxisX.Title = "Tiempo";
            }
            else
            {
                this.Text = "Chart";
                Chart.ChartAreas[0].AxisX.Title = "Time";
            }
        }

        private void ChartTimer_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < Parameters.Count; i++)
            {
                // A parameter that is not actual gets no point, so its line joins its last and
                // next points across the gap.
                if (Parameters[i].IsActual)
                    Chart.Series[i].Points.AddXY(DateTime.Now, Parameters[i].Value);
            }
        }
    }
}
