/*
 * Draws two charts side by side: a pie of ChannelStatus rows counted by status, and a column chart
 * of today's CallRecords counted by termination status. Both are drawn when the form loads and
 * again every 5 seconds by the timer. Each pass replaces the previous points.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Dialer
{
    /// <summary>
    /// System Overview Graphs: the dialer's channels by their state now, and today's calls by
    /// their result, refreshed every few seconds.
    /// </summary>
    public class ChildGeneralOverview : Form
    {
        public Chart chartChannels;
        public Chart chartCalls;
        private Timer tmrRefresh;

        public ChildGeneralOverview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every chart gets a series named 'Default' on the area 'Default', and Graph looks that
        /// series up by name.
        /// </summary>
        private static Chart NewChart(string sTitle, SeriesChartType chartType)
        {
            Chart chart = new Chart { Dock = DockStyle.Fill };
            chart.ChartAreas.Add(new ChartArea { Name = "Default" });
            chart.Legends.Add(new Legend { Name = "Legend1", Docking = Docking.Bottom });
            chart.Titles.Add(new Title { Name = "Title1", Text = sTitle });
            chart.Series.Add(new Series { Name = "Default", ChartArea = "Default", Legend = "Legend1", ChartType = chartType, IsValueShownAsLabel = true });
            return chart;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel pnlCharts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            pnlCharts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            pnlCharts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            this.chartChannels = NewChart("Channels Now", SeriesChartType.Pie);
            this.chartCalls = NewChart("Today's Calls", SeriesChartType.Column);
            pnlCharts.Controls.Add(this.chartChannels, 0, 0);
            pnlCharts.Controls.Add(this.chartCalls, 1, 0);
            this.tmrRefresh = new Timer { Interval = 5000 };
            this.tmrRefresh.Tick += new EventHandler(this.tmrRefresh_Tick);
            this.ClientSize = new Size(900, 450);
            this.Controls.Add(pnlCharts);
            this.ControlBox = false;
            this.Name = "ChildGeneralOverview";
            this.Text = "System Overview Graphs";
            this.Load += new EventHandler(this.ChildGeneralOverview_Load);
        }

        private void ChildGeneralOverview_Load(object sender, EventArgs e)
        {
            GraphOverview();
            // The timer starts only after the first draw, so the charts are already filled when
            // the form first shows.
            tmrRefresh.Enabled = true;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            GraphOverview();
        }

        public void GraphOverview()
        {
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            Graph(chartChannels, pDataAccessLayer.DataAccess("SELECT ChannelStatus, COUNT(Id) AS Channels FROM ChannelStatus GROUP BY ChannelStatus ORDER BY ChannelStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL, null));
            // @Today is midnight of the local date, so only calls started since then are counted;
            // after midnight the column chart starts again from zero.
            Graph(chartCalls, pDataAccessLayer.DataAccess("SELECT CallTermStatus, COUNT(Id) AS Calls FROM CallRecords WHERE CallStartTime >= @Today GROUP BY CallTermStatus ORDER BY CallTermStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                new SqlParameter[] { new SqlParameter("@Today", DateTime.Today) }));
        }

        private static void Graph(Chart chart, DataSet dSetPoints)
        {
            // A null result leaves the chart's current points as they are.
            if (dSetPoints == null)
                return;
            DataTable dtPoints = dSetPoints.Tables["dsRecords"];
            string[] sLabels = new string[dtPoints.Rows.Count];
            int[] iValues = new int[dtPoints.Rows.Count];
            for (int i = 0; i < dtPoints.Rows.Count; i++)
            {
                // The first query column becomes the label and the second the value, so a row
                // (status, 12) becomes a point labelled with that status at height 12.
                sLabels[i] = dtPoints.Rows[i][0].ToString();
                iValues[i] = Convert.ToInt32(dtPoints.Rows[i][1]);
            }
            chart.Series["Default"].Points.DataBindXY(sLabels, iValues);
        }
    }
}
