// Stand-in for System.Windows.Forms.DataVisualization.Charting: Mono's assembly throws
// NotImplementedException on the first ChartAreas.Add, and no registry serves a working one.
// Only the members the program calls. The chart paints each series as a polyline scaled to the
// control (primary and secondary Y axes) and the series names as a legend.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }
    public enum ChartValueType { Auto, Double, DateTime }
    public enum AxisType { Primary, Secondary }
    public enum AxisEnabled { Auto, True, False }
    public enum Docking { Top, Right, Bottom, Left }

    /// <summary>A list that tells its chart to repaint when it changes.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action Changed;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        /// <summary>
        /// Enabled and IsMarginVisible are stored but never read when painting, while the library
        /// uses them to hide an axis and to pad the data range.
        /// </summary>
        public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
        public bool IsStartedFromZero { get; set; } = true;
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public bool IsMarginVisible { get; set; } = true;
    }

    public class ChartArea
    {
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    public class DataPoint
    {
        public double XValue;
        public double YValue;
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        /// <summary>Adds one point per item, reading the named properties of each.</summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            // Only one Y field is read, as a single property name, and otherFields is ignored; the
            // library takes a comma-separated list of Y fields and uses otherFields.
            foreach (object item in dataSource)
                AddXY(item.GetType().GetProperty(xField).GetValue(item), Convert.ToDouble(item.GetType().GetProperty(yFields).GetValue(item)));
        }

        public void AddXY(object xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue is DateTime date ? date.ToOADate() : Convert.ToDouble(xValue), YValue = yValue });
        }
    }

    public class Series
    {
        public Series(string name) { Name = name; }
        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color Color { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Legend
    {
        public Docking Docking { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    public class Chart : Control
    {
        public ChartElementCollection<ChartArea> ChartAreas { get; } = new ChartElementCollection<ChartArea>();
        public ChartElementCollection<Series> Series { get; } = new ChartElementCollection<Series>();
        public ChartElementCollection<Legend> Legends { get; } = new ChartElementCollection<Legend>();
        // Colours of series that set none
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            ChartAreas.Changed = Legends.Changed = Invalidate;
            Series.Changed = () =>
            {
                foreach (Series series in Series)
                    series.Points.Changed = Invalidate;
                Invalidate();
            };
        }

        private Color ColorOf(Series series)
        {
            return series.Color.IsEmpty ? Palette[Series.IndexOf(series) % Palette.Length] : series.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<DataPoint> all = Series.SelectMany(s => s.Points).ToList();
            if (ChartAreas.Count == 0 || all.Count == 0)
                return;
            Graphics g = e.Graphics;
            // Only the first chart area is drawn and every series goes into it; the library draws
            // every area and puts each series in the area it names.
            ChartArea area = ChartAreas[0];
            // Legend entries run in rows across the bottom of the control
            List<RectangleF> entries = new List<RectangleF>();
            float entryX = 70, entryY = 0;
            foreach (Series series in Series)
            {
                float width = 30 + g.MeasureString(series.Name, Font).Width;
                if (entryX + width > ClientSize.Width && entryX > 70) { entryX = 70; entryY += Font.Height + 4; }
                entries.Add(new RectangleF(entryX, entryY, width, Font.Height));
                entryX += width;
            }
            // Legend Docking and Alignment are ignored and the legend always runs across the
            // bottom, whereas the library honours Docking, which defaults to Right.
            int legendHeight = Legends.Count > 0 ? (int)entryY + Font.Height + 8 : 0;
            Rectangle plot = new Rectangle(70, 25, ClientSize.Width - 140, ClientSize.Height - 75 - legendHeight);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            g.DrawRectangle(Pens.Gray, plot);

            double xMin = all.Min(p => p.XValue), xMax = all.Max(p => p.XValue);
            if (xMax == xMin) { xMin -= 1; xMax += 1; }
            bool dates = Series.Any(s => s.XValueType == ChartValueType.DateTime);
            string XText(double x) => dates ? DateTime.FromOADate(x).ToString(area.AxisX.LabelStyle.Format) : x.ToString(area.AxisX.LabelStyle.Format);
            g.DrawString(XText(xMin), Font, Brushes.Black, plot.Left, plot.Bottom + 4);
            string last = XText(xMax);
            g.DrawString(last, Font, Brushes.Black, plot.Right - g.MeasureString(last, Font).Width, plot.Bottom + 4);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2 - 20, plot.Bottom + 4);

            foreach (AxisType type in new[] { AxisType.Primary, AxisType.Secondary })
            {
                List<Series> onAxis = Series.Where(s => s.YAxisType == type && s.Points.Count > 0).ToList();
                if (onAxis.Count == 0)
                    continue;
                Axis axis = type == AxisType.Primary ? area.AxisY : area.AxisY2;
                double yMin = double.IsNaN(axis.Minimum) ? onAxis.SelectMany(s => s.Points).Min(p => p.YValue) : axis.Minimum;
                double yMax = double.IsNaN(axis.Maximum) ? onAxis.SelectMany(s => s.Points).Max(p => p.YValue) : axis.Maximum;
                if (axis.IsStartedFromZero) { yMin = Math.Min(yMin, 0); yMax = Math.Max(yMax, 0); }
                if (yMax == yMin) { yMin -= 1; yMax += 1; }
                float labelX = type == AxisType.Primary ? 2 : plot.Right + 4;
                g.DrawString(yMax.ToString(axis.LabelStyle.Format), Font, Brushes.Black, labelX, plot.Top);
                g.DrawString(yMin.ToString(axis.LabelStyle.Format), Font, Brushes.Black, labelX, plot.Bottom - Font.Height);
                g.DrawString(axis.Title, Font, Brushes.Black, type == AxisType.Primary ? plot.Left : plot.Right - g.MeasureString(axis.Title, Font).Width, 4);

                foreach (Series series in onAxis)
                {
                    PointF[] points = series.Points.OrderBy(p => p.XValue).Select(p => new PointF(
                        plot.Left + (float)((p.XValue - xMin) / (xMax - xMin) * plot.Width),
                        plot.Bottom - (float)((p.YValue - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                    using (Pen pen = new Pen(ColorOf(series), series.BorderWidth))
                    {
                        if (points.Length > 1)
                            g.DrawLines(pen, points);
                        else
                            g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                    }
                }
            }

            if (Legends.Count > 0)
            {
                float top = ClientSize.Height - legendHeight;
                for (int i = 0; i < entries.Count; i++)
                {
                    using (SolidBrush brush = new SolidBrush(ColorOf(Series[i])))
                        g.FillRectangle(brush, entries[i].X, top + entries[i].Y + 4, 12, 8);
                    g.DrawString(Series[i].Name, Font, Brushes.Black, entries[i].X + 16, top + entries[i].Y);
                }
            }
        }
    }
}
