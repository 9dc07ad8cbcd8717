/*
 * Shows a fixed-size window with a pie chart counting processed records whose ASR text is
 * "Transfer To Agent", one slice per disposition. The caller sets sAnalyzeCallLists before the
 * form loads. On Load the chart is styled first, then the counts are queried and bound. The query
 * covers every call list when the field is "All" and otherwise only the named list. Any failure
 * while querying or binding is shown in a warning box instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;


namespace Dialer
{
    public class CallResultsDispositionGraph : Form
    {

        #region Local Variables

        /// <summary>
        /// Call list to chart, read only at Load, so set it after construction (which resets it to
        /// "") and before showing the form; only the exact, case-sensitive "All" skips the list
        /// filter, and any other value, including "", filters on CallList equal to it.
        /// </summary>
        public string sAnalyzeCallLists;

        /// <summary>
        /// Other methods reach the single series and chart area by the name "Default" set in
        /// InitializeComponent, so renaming them there breaks those lookups.
        /// </summary>
        private Chart chart2;
        private Container components = null;

        #endregion Local Variables


        public CallResultsDispositionGraph()
        {
            InitializeComponent();
            
            // Initialize
            sAnalyzeCallLists = "";
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose; it is never assigned
        /// here, so normally just the base form cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CallResultsDispositionGraph));
            this.chart2 = new Chart();
            ((ISupportInitialize)(this.chart2)).BeginInit();
            this.SuspendLayout();
            // 
            // chart2
            // 
            this.chart2.BackImageTransparentColor = Color.White;
            this.chart2.BackSecondaryColor = Color.White;
            this.chart2.BorderlineColor = Color.MidnightBlue;
            this.chart2.BorderlineDashStyle = ChartDashStyle.Solid;
            this.chart2.BorderSkin.BackColor = Color.Transparent;
            this.chart2.BorderSkin.BackImageTransparentColor = Color.Transparent;
            this.chart2.BorderSkin.BackSecondaryColor = Color.Transparent;
            this.chart2.BorderSkin.BorderColor = Color.White;
            this.chart2.BorderSkin.BorderWidth = 0;
            this.chart2.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chartArea1.BackColor = Color.Transparent;
            chartArea1.Name = "Default";
            this.chart2.ChartAreas.Add(chartArea1);
            legend1.Alignment = StringAlignment.Center;
            legend1.BackColor = Color.Transparent;
            legend1.BorderColor = Color.Transparent;
            legend1.Docking = Docking.Bottom;
            legend1.Name = "Legend1";
            this.chart2.Legends.Add(legend1);
            this.chart2.Location = new Point(3, 7);
            this.chart2.Name = "chart2";
            series1.BorderColor = Color.Transparent;
            series1.ChartArea = "Default";
            series1.Legend = "Legend1";
            series1.Name = "Default";
            this.chart2.Series.Add(series1);
            this.chart2.Size = new Size(677, 600);
            this.chart2.TabIndex = 105;
            this.chart2.Text = "chart2";
            title1.Name = "Title1";
            this.chart2.Titles.Add(title1);
            // 
            // CallResultsDispositionGraph
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(677, 605);
            this.Controls.Add(this.chart2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CallResultsDispositionGraph";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Call Transfer Results";
            this.Load += new EventHandler(this.CallResultsDispositionGraph_Load);
            ((ISupportInitialize)(this.chart2)).EndInit();
            this.ResumeLayout(false);
        }

        #region Form Load
        /*****************************************************************
         ************************* Form Load *****************************
         *****************************************************************/
        private void CallResultsDispositionGraph_Load(object sender, EventArgs e)
        {
            // Styling runs before binding so the chart type and labels are in place when points
            // arrive.
            SetupGraphTransferResults();
            GraphTransferResults();
        }
        #endregion Form Load


        #region Graph Functions

        /// <summary>
        /// Setup graph area
        /// </summary>
        private void SetupGraphTransferResults()
        {
            // Set the chart title
            chart2.Titles[0].Text = "Call Transfer Results";

            // Set title fonts
            chart2.Titles[0].Font = new Font("Ariel", 12, System.Drawing.FontStyle.Bold);

            // set chart style to pie chart
            chart2.Series["Default"].ChartType = SeriesChartType.Pie;
            // Pie options are set through string custom properties on the series; "Outside" draws
            // each label outside its slice.
            chart2.Series["Default"]["PieLabelStyle"] = "Outside";
            chart2.Series["Default"]["DoughnutRadius"] = "60";

            // Set background gradient style to top bottom
            chart2.BackGradientStyle = GradientStyle.TopBottom;

            // Set the background color.
            chart2.BackColor = Color.Gainsboro;
            // Secondary colour is the gradient's end, so the background fades from Gainsboro at
            // the top to White at the bottom.
            chart2.BackSecondaryColor = Color.White;

            // Set 3D off
            chart2.ChartAreas["Default"].Area3DStyle.Enable3D = false;

            // Set pie chart style
            chart2.Series["Default"]["PieDrawingStyle"] = "Concave";
        }   // End SetupGraphTransferResults()

        /***********************************************************
         ******** Update Transfer Results Graph ********************
         ***********************************************************/
        private void GraphTransferResults()
        {

            // Local variables
            int iLoop;
            DataSet _dsGraph;
            string[] sPoint = null;
            // Values are kept as boxed doubles so the arrays can be handed straight to DataBindXY
            // with the label array.
            ValueType[] iPoint = null;
            CDataAccessLayer objDataAccess;

            // Initialize
            _dsGraph = new DataSet();
            objDataAccess = new CDataAccessLayer();

            try
            {
                // Transfer To agent
                if (string.Compare(sAnalyzeCallLists, "All") == 0)
                {
                    _dsGraph = objDataAccess.DataAccess("SELECT Disposition, COUNT(Id) AS CntDisposition FROM AISRecords WHERE RecordProcessed=1 AND ASRText='Transfer To Agent' GROUP BY Disposition", (int)sqlConnectDatabase.sqlPrimaryDatabase,(int)sqlExecuteType.sqlSELECT);
                }
                else
                {
                    // Single quotes are doubled so a list name such as O'Brien stays inside the
                    // SQL string literal, and a null name becomes "".
                    _dsGraph = objDataAccess.DataAccess("SELECT Disposition, COUNT(Id) AS CntDisposition FROM AISRecords WHERE CallList='" + (sAnalyzeCallLists ?? "").Replace("'", "''") + "' AND RecordProcessed=1 AND ASRText='Transfer To Agent' GROUP BY Disposition", (int)sqlConnectDatabase.sqlPrimaryDatabase, (int)sqlExecuteType.sqlSELECT);
                }

                #region Transfer To Agent

                // One data point for each disposition group
                sPoint = new string[_dsGraph.Tables["dsRecords"].Rows.Count];
                // Labels and values are parallel arrays indexed by row, one slice per row; with
                // zero rows the loop is skipped and empty arrays are bound.
                iPoint = new ValueType[sPoint.Length];

                // Set the values for the graph
                if (_dsGraph.Tables["dsRecords"].Rows.Count >= 1)
                {
                    for (iLoop = 0; iLoop < _dsGraph.Tables["dsRecords"].Rows.Count; iLoop++)
                    {
                        // A blank disposition, including a database null (its ToString is ""), is
                        // labelled "Not Set"; a row with Disposition "Sale" and count 12 becomes
                        // the label "Sale: 12" with value 12.0.
                        if (string.Compare(_dsGraph.Tables["dsRecords"].Rows[iLoop]["Disposition"].ToString(), "") != 0)
                        {
                            sPoint[iLoop] = _dsGraph.Tables["dsRecords"].Rows[iLoop]["Disposition"].ToString() + ": " + _dsGraph.Tables["dsRecords"].Rows[iLoop]["CntDisposition"].ToString();
                            iPoint[iLoop] = Convert.ToDouble(_dsGraph.Tables["dsRecords"].Rows[iLoop]["CntDisposition"].ToString());
                        }
                        else
                        {
                            sPoint[iLoop] = "Not Set: " + _dsGraph.Tables["dsRecords"].Rows[iLoop]["CntDisposition"].ToString();
                            iPoint[iLoop] = Convert.ToDouble(_dsGraph.Tables["dsRecords"].Rows[iLoop]["CntDisposition"].ToString());
                        }
                    }
                }

                // Bind graph data
                chart2.Series["Default"].Points.DataBindXY(sPoint, iPoint);
                #endregion Transfer To Agent
            }
            catch (Exception ex)
            {
                // Reports the full exception text, including any missing "dsRecords" table or
                // count that fails conversion, and leaves the form open.
                MessageBox.Show(this, "Error (NON CRITICAL), click OK and send screen shot of error to support@helpdesk.example. [" + ex.ToString() + "]", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }   // End GraphTransferResults()

        #endregion

    }   // End public class CallResultsDispositionGraph : Form
}   // End namespace Dialer
