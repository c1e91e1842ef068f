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
            get { return WholeSeconds(StartPicker.Value); }
            set { StartPicker.Value = value; }
        }

        public DateTime EndDate
        {
            get { return WholeSeconds(EndPicker.Value); }
            set { EndPicker.Value = value; }
        }

        // Пикеры показывают целые секунды; доли секунды, оставшиеся от DateTime.Now, отбрасываются
        static DateTime WholeSeconds(DateTime date)
        {
            return date.AddTicks(-(date.Ticks % TimeSpan.TicksPerSecond));
        }
    }
}
