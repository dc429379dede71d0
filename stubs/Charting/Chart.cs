/*
 * Stand-in for System.Windows.Forms.DataVisualization (the Chart control, a renderer): Mono's
 * build of it throws NotImplementedException on ChartAreas.Add, so the Chart does not run here.
 * This assembly of the same name holds only the members that DrabeTix and ValvoRa use. Chart is a
 * Control that paints the first series' points as plain columns, each in its point's colour, side
 * by side in the order of the points and scaled to the largest Y value. Axes, titles, legends and
 * custom properties are kept as set and not drawn.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only three of the library's many chart types.
    /// </summary>
    public enum SeriesChartType { Point, Line, Column }

    public enum ChartValueType { Auto, Double, DateTime }

    public class Chart : Control, ISupportInitialize
    {
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public SeriesCollection Series { get; }

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Series.Count == 0 || Series[0].Points.Count == 0) return;
            IList<DataPoint> points = Series[0].Points;
            double max = 0;
            foreach (DataPoint point in points) max = Math.Max(max, point.YValues[0]);
            float width = (float)ClientSize.Width / points.Count;
            for (int i = 0; i < points.Count; i++)
            {
                // Negative Y values become zero-height columns here, while the library draws them
                // below the zero line.
                float height = max > 0 ? (float)(Math.Max(0, points[i].YValues[0]) / max * (ClientSize.Height - 1)) : 0;
                // A series whose Color stays empty paints transparent here, while the library
                // gives it a palette colour.
                using (Brush brush = new SolidBrush(points[i].Color.IsEmpty ? Series[0].Color : points[i].Color))
                    e.Graphics.FillRectangle(brush, i * width + 1, ClientSize.Height - height, Math.Max(1, width - 2), height);
            }
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis[] Axes { get; } = { new Axis(), new Axis(), new Axis(), new Axis() };
    }

    public class Axis
    {
        public string Title { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; }
        public int Angle { get; set; }
        public string Format { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Series
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        internal Chart Owner;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public Color Color { get; set; }
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public DataPointCollection Points { get; }

        public string this[string name]
        {
            get { return customProperties.TryGetValue(name, out string value) ? value : ""; }
            set { customProperties[name] = value; }
        }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public Color Color { get; set; }
    }

    public class ChartAreaCollection : Collection<ChartArea> { }

    public class LegendCollection : Collection<Legend> { }

    // the collections that change the picture repaint their chart
    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart owner;

        internal SeriesCollection(Chart owner) { this.owner = owner; }

        protected override void InsertItem(int index, Series item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series) { this.series = series; }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Owner?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Owner?.Invalidate();
        }
    }
}
