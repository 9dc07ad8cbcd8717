// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart (Mono's copy throws on
// Series.Add): keeps the series, points and titles the program sets and draws them with ZedGraph,
// pie and doughnut series as slices with a legend, the others as bars or columns.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Bar, Column, Pie, Doughnut, Area }
    public enum GradientStyle { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum BorderSkinStyle { None, Emboss, Raised, Sunken }
    [Flags] public enum AreaAlignmentOrientations { None = 0, Vertical = 1, Horizontal = 2, All = 3 }

    public class NamedCollection<T> : Collection<T> where T : class
    {
        readonly Func<T, string> name;
        internal Action Changed;

        internal NamedCollection(Func<T, string> name) { this.name = name; }

        public T this[string key] => this.FirstOrDefault(x => name(x) == key) ?? throw new ArgumentException("No item named " + key);

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
    }

    public class ChartArea3DStyle { public bool Enable3D { get; set; } }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class Legend
    {
        public string Name { get; set; }
        public StringAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Docking Docking { get; set; }
        public int TextWrapThreshold { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
    }

    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
        public int BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color BackImageTransparentColor { get; set; }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; } = "";
        public double[] YValues { get; set; } = new double[1];
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Action Changed;

        public void AddY(object y)
        {
            Add(new DataPoint { YValues = new[] { Convert.ToDouble(y) } });
        }

        public void DataBindXY(IEnumerable xValues, params IEnumerable[] yValues)
        {
            Clear();
            // Only the first y list is read, with 0 where it runs short. The library's DataBindXY
            // gives each point one y value per list passed.
            var ys = yValues[0].Cast<object>().ToList();
            int i = 0;
            foreach (var x in xValues)
            {
                var y = i < ys.Count ? ys[i] : null;
                Add(new DataPoint { AxisLabel = Convert.ToString(x), YValues = new[] { y == null ? 0 : Convert.ToDouble(y) } });
                i++;
            }
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class Series
    {
        readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public Series() { Points.Changed = () => Changed?.Invoke(); }

        internal Action Changed;
        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public Color BorderColor { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public string LegendToolTip { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        public string this[string name]
        {
            // Custom attributes are only stored here and nothing draws with them, whereas the
            // library applies them to how the series is drawn.
            get { return attributes.TryGetValue(name, out var v) ? v : null; }
            set { attributes[name] = value; }
        }
    }

    public class Chart : ZedGraphControl, ISupportInitialize
    {
        static readonly Color[] Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Teal, Color.IndianRed, Color.OliveDrab };

        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>(a => a.Name);
        public NamedCollection<Series> Series { get; } = new NamedCollection<Series>(s => s.Name);
        public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>(l => l.Name);
        public NamedCollection<Title> Titles { get; } = new NamedCollection<Title>(t => t.Name);
        /// <summary>
        /// Border skin, gradient, back and border line settings are kept but never read by Build,
        /// and so are chart areas, legends and 3D. The library draws all of them.
        /// </summary>
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color BackImageTransparentColor { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }

        public Chart()
        {
            IsShowContextMenu = false;
            IsEnableZoom = false;
            Series.Changed = () => { foreach (var s in Series) s.Changed = Invalidate; Invalidate(); };
            Titles.Changed = Invalidate;
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Build();
            base.OnPaint(e);
        }

        // Lays the series out on the graph pane as they are now.
        void Build()
        {
            var pane = GraphPane;
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            pane.Title.Text = string.Join(" ", Titles.Select(t => t.Text).Where(t => !string.IsNullOrEmpty(t)));
            pane.Title.IsVisible = pane.Title.Text.Length > 0;
            pane.XAxis.Title.IsVisible = pane.YAxis.Title.IsVisible = false;
            pane.Legend.Position = LegendPos.Bottom;
            // Only the first pie or doughnut series is drawn, as a full pie even for a doughnut,
            // and it hides every other series. The library draws each series in its own chart area
            // and draws a doughnut as a ring.
            var pie = Series.FirstOrDefault(s => s.ChartType == SeriesChartType.Pie || s.ChartType == SeriesChartType.Doughnut);
            pane.XAxis.IsVisible = pane.YAxis.IsVisible = pie == null;
            pane.Chart.Border.IsVisible = pie == null;
            if (pie != null)
            {
                int i = 0;
                foreach (var p in pie.Points)
                {
                    var slice = pane.AddPieSlice(p.YValues[0], Palette[i++ % Palette.Length], 0, p.AxisLabel);
                    slice.LabelType = PieLabelType.Name_Value;
                }
            }
            else
            {
                bool horizontal = Series.Any(s => s.ChartType == SeriesChartType.Bar);
                pane.BarSettings.Base = horizontal ? BarBase.Y : BarBase.X;
                var labels = Series.SelectMany(s => s.Points.Select((p, n) => new { p.AxisLabel, n })).GroupBy(x => x.n).Select(g => g.Select(x => x.AxisLabel).FirstOrDefault(l => l.Length > 0) ?? (g.Key + 1).ToString()).ToArray();
                var labelAxis = horizontal ? (Axis)pane.YAxis : pane.XAxis;
                labelAxis.Type = AxisType.Text;
                (horizontal ? (Axis)pane.XAxis : pane.YAxis).Type = AxisType.Linear;
                labelAxis.Scale.TextLabels = labels;
                int i = 0;
                foreach (var s in Series)
                {
                    var values = s.Points.Select(p => p.YValues[0]).ToArray();
                    var positions = Enumerable.Range(1, values.Length).Select(n => (double)n).ToArray();
                    var bar = horizontal ? pane.AddBar(s.Name, values, positions, Palette[i++ % Palette.Length]) : pane.AddBar(s.Name, positions, values, Palette[i++ % Palette.Length]);
                    bar.Bar.Fill = new Fill(bar.Color);
                }
                pane.AxisChange();
                if (Series.Any(s => s.IsValueShownAsLabel))
                    BarItem.CreateBarLabels(pane, false, "f0");
            }
            pane.AxisChange();
        }
    }
}
