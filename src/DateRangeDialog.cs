using System;
using System.Windows.Forms;

namespace Конфигуратор_FB
{
    /// <summary>
    /// Диапазон дат для анализатора логов; обе границы включаются в фильтр.
    /// </summary>
    public partial class DateRangeDialog : Form
    {
        public DateRangeDialog()
        {
            InitializeComponent();
        }

        public DateTime StartDate
        {
            get { return StartPicker.Value; }
            set { StartPicker.Value = value; }
        }

        public DateTime EndDate
        {
            get { return EndPicker.Value; }
            set { EndPicker.Value = value; }
        }
    }
}
