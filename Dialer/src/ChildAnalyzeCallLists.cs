namespace Dialer
{
   /// <summary>
   /// Analysis form with four charts built from AISRecords and filtered by call list and
   /// disposition. It redraws when shown, on each filter change and on each timer tick.
   /// </summary>
   public class ChildAnalyzeCallLists : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Timer tmrGraphCallRecords;
      public System.Data.DataSet dSetAllLists;
      private System.Windows.Forms.ListBox listBox1;
      private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
      private System.Windows.Forms.DataVisualization.Charting.Chart chart3;
      private System.Windows.Forms.DataVisualization.Charting.Chart chart4;
      private System.Windows.Forms.ComboBox cbAnalyzDisposition;
      public CDataAccessLayer pDataAccessLayerAllCallLists;
      /// <summary>
      /// False until both filter combo boxes are filled. It gates the SelectedIndexChanged
      /// handlers.
      /// </summary>
      public bool bCallListsLoaded;
      private System.Windows.Forms.Button bNextSetOfRecords;
      private System.Windows.Forms.Button bPreviuosSetOfRecords;
      /// <summary>
      /// Row index of the first agent shown in chart4. Only the paging buttons and the filter
      /// handlers change it, in steps of 8.
      /// </summary>
      public int iOffSet;
      /// <summary>
      /// Number of agent rows from the most recent agent query that returned rows. It is the upper
      /// bound for the Next button.
      /// </summary>
      public int iTotalRecords;
      public int iPrevOffSetValue;
      /// <summary>
      /// Re-entrancy guard for GraphAgentPerformance. It is true while points are being added
      /// across DoEvents calls.
      /// </summary>
      public bool bGraphingAgents;
      private System.Windows.Forms.ComboBox cbAnalyzeCallLists;
      private System.Windows.Forms.DataVisualization.Charting.Chart chart1;

      private System.ComponentModel.IContainer components = null;

      public ChildAnalyzeCallLists()
      {
         InitializeComponent();
         dSetAllLists = new System.Data.DataSet();
         pDataAccessLayerAllCallLists = new CDataAccessLayer();
         bCallListsLoaded = false;
         iOffSet = 0;
         iTotalRecords = 0;
         iPrevOffSetValue = 0;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Code de réalisation des composants
      /// <summary>
      /// Méthode requise pour la prise en charge du concepteur - ne pas utiliser un éditeur de code 
      /// pour modifier le contenu de cette méthode.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildAnalyzeCallLists));
         this.cbAnalyzeCallLists = new System.Windows.Forms.ComboBox();
         this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
         this.tmrGraphCallRecords = new System.Windows.Forms.Timer(this.components);
         this.listBox1 = new System.Windows.Forms.ListBox();
         this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
         this.chart3 = new System.Windows.Forms.DataVisualization.Charting.Chart();
         this.chart4 = new System.Windows.Forms.DataVisualization.Charting.Chart();
         this.cbAnalyzDisposition = new System.Windows.Forms.ComboBox();
         this.bNextSetOfRecords = new System.Windows.Forms.Button();
         this.bPreviuosSetOfRecords = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.chart3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.chart4)).BeginInit();
         this.SuspendLayout();
         // 
         // cbAnalyzeCallLists
         // 
         this.cbAnalyzeCallLists.FormattingEnabled = true;
         this.cbAnalyzeCallLists.Location = new System.Drawing.Point(784, 560);
         this.cbAnalyzeCallLists.Name = "cbAnalyzeCallLists";
         this.cbAnalyzeCallLists.Size = new System.Drawing.Size(149, 21);
         this.cbAnalyzeCallLists.TabIndex = 102;
         this.cbAnalyzeCallLists.SelectedIndexChanged += new System.EventHandler(this.cbAnalyzeCallLists_SelectedIndexChanged);
         // 
         // chart1
         // 
         this.chart1.BackImageTransparentColor = System.Drawing.Color.White;
         this.chart1.BackSecondaryColor = System.Drawing.Color.White;
         this.chart1.BorderlineColor = System.Drawing.Color.MidnightBlue;
         this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
         this.chart1.BorderSkin.BackColor = System.Drawing.Color.Transparent;
         this.chart1.BorderSkin.BackImageTransparentColor = System.Drawing.Color.Transparent;
         this.chart1.BorderSkin.BackSecondaryColor = System.Drawing.Color.Transparent;
         this.chart1.BorderSkin.BorderColor = System.Drawing.Color.White;
         this.chart1.BorderSkin.BorderWidth = 0;
         this.chart1.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
         chartArea1.BackColor = System.Drawing.Color.Transparent;
         chartArea1.Name = "Default";
         this.chart1.ChartAreas.Add(chartArea1);
         legend1.Alignment = System.Drawing.StringAlignment.Center;
         legend1.BackColor = System.Drawing.Color.Transparent;
         legend1.BorderColor = System.Drawing.Color.Transparent;
         legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
         legend1.Name = "Legend1";
         legend1.TextWrapThreshold = 35;
         this.chart1.Legends.Add(legend1);
         this.chart1.Location = new System.Drawing.Point(4, 5);
         this.chart1.Name = "chart1";
         series1.BorderColor = System.Drawing.Color.Transparent;
         series1.ChartArea = "Default";
         series1.Legend = "Legend1";
         series1.Name = "Default";
         this.chart1.Series.Add(series1);
         this.chart1.Size = new System.Drawing.Size(325, 300);
         this.chart1.TabIndex = 100;
         this.chart1.Text = "chart1";
         title1.Name = "Title1";
         this.chart1.Titles.Add(title1);
         // 
         // tmrGraphCallRecords
         // 
         this.tmrGraphCallRecords.Interval = 300000;
         this.tmrGraphCallRecords.Tick += new System.EventHandler(this.tmrGraphCallRecords_Tick);
         // 
         // listBox1
         // 
         this.listBox1.FormattingEnabled = true;
         this.listBox1.Location = new System.Drawing.Point(567, 12);
         this.listBox1.Name = "listBox1";
         this.listBox1.Size = new System.Drawing.Size(366, 30);
         this.listBox1.TabIndex = 103;
         this.listBox1.Visible = false;
         // 
         // chart2
         // 
         this.chart2.BackImageTransparentColor = System.Drawing.Color.White;
         this.chart2.BackSecondaryColor = System.Drawing.Color.White;
         this.chart2.BorderlineColor = System.Drawing.Color.MidnightBlue;
         this.chart2.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
         this.chart2.BorderSkin.BackColor = System.Drawing.Color.Transparent;
         this.chart2.BorderSkin.BackImageTransparentColor = System.Drawing.Color.Transparent;
         this.chart2.BorderSkin.BackSecondaryColor = System.Drawing.Color.Transparent;
         this.chart2.BorderSkin.BorderColor = System.Drawing.Color.White;
         this.chart2.BorderSkin.BorderWidth = 0;
         this.chart2.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
         chartArea2.BackColor = System.Drawing.Color.Transparent;
         chartArea2.Name = "Default";
         this.chart2.ChartAreas.Add(chartArea2);
         legend2.Alignment = System.Drawing.StringAlignment.Center;
         legend2.BackColor = System.Drawing.Color.Transparent;
         legend2.BorderColor = System.Drawing.Color.Transparent;
         legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
         legend2.Name = "Legend1";
         this.chart2.Legends.Add(legend2);
         this.chart2.Location = new System.Drawing.Point(331, 5);
         this.chart2.Name = "chart2";
         series2.BorderColor = System.Drawing.Color.Transparent;
         series2.ChartArea = "Default";
         series2.Legend = "Legend1";
         series2.Name = "Default";
         this.chart2.Series.Add(series2);
         this.chart2.Size = new System.Drawing.Size(325, 300);
         this.chart2.TabIndex = 104;
         this.chart2.Text = "chart2";
         title2.Name = "Title1";
         this.chart2.Titles.Add(title2);
         this.chart2.DoubleClick += new System.EventHandler(this.chart2_DoubleClick);
         // 
         // chart3
         // 
         this.chart3.BackImageTransparentColor = System.Drawing.Color.White;
         this.chart3.BackSecondaryColor = System.Drawing.Color.White;
         this.chart3.BorderlineColor = System.Drawing.Color.MidnightBlue;
         this.chart3.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
         this.chart3.BorderSkin.BackColor = System.Drawing.Color.Transparent;
         this.chart3.BorderSkin.BackImageTransparentColor = System.Drawing.Color.Transparent;
         this.chart3.BorderSkin.BackSecondaryColor = System.Drawing.Color.Transparent;
         this.chart3.BorderSkin.BorderColor = System.Drawing.Color.White;
         this.chart3.BorderSkin.BorderWidth = 0;
         this.chart3.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
         chartArea3.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
         chartArea3.BackColor = System.Drawing.Color.Transparent;
         chartArea3.Name = "Default";
         chartArea4.Name = "ChartArea1";
         this.chart3.ChartAreas.Add(chartArea3);
         this.chart3.ChartAreas.Add(chartArea4);
         legend3.Alignment = System.Drawing.StringAlignment.Center;
         legend3.BackColor = System.Drawing.Color.Transparent;
         legend3.BorderColor = System.Drawing.Color.Transparent;
         legend3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
         legend3.Name = "Legend1";
         this.chart3.Legends.Add(legend3);
         this.chart3.Location = new System.Drawing.Point(658, 5);
         this.chart3.Name = "chart3";
         this.chart3.RightToLeft = System.Windows.Forms.RightToLeft.No;
         series3.BorderColor = System.Drawing.Color.Transparent;
         series3.ChartArea = "Default";
         series3.Legend = "Legend1";
         series3.Name = "Leads Called";
         series4.ChartArea = "ChartArea1";
         series4.Legend = "Legend1";
         series4.Name = "Sales Revenue";
         this.chart3.Series.Add(series3);
         this.chart3.Series.Add(series4);
         this.chart3.Size = new System.Drawing.Size(325, 300);
         this.chart3.TabIndex = 105;
         this.chart3.Text = "chart3";
         title3.Name = "Title1";
         this.chart3.Titles.Add(title3);
         // 
         // chart4
         // 
         this.chart4.BackImageTransparentColor = System.Drawing.Color.White;
         this.chart4.BackSecondaryColor = System.Drawing.Color.White;
         this.chart4.BorderlineColor = System.Drawing.Color.MidnightBlue;
         this.chart4.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
         this.chart4.BorderSkin.BackColor = System.Drawing.Color.Transparent;
         this.chart4.BorderSkin.BackImageTransparentColor = System.Drawing.Color.Transparent;
         this.chart4.BorderSkin.BackSecondaryColor = System.Drawing.Color.Transparent;
         this.chart4.BorderSkin.BorderColor = System.Drawing.Color.White;
         this.chart4.BorderSkin.BorderWidth = 0;
         this.chart4.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
         chartArea5.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
         chartArea5.BackColor = System.Drawing.Color.Transparent;
         chartArea5.Name = "Default";
         this.chart4.ChartAreas.Add(chartArea5);
         legend4.Alignment = System.Drawing.StringAlignment.Center;
         legend4.BackColor = System.Drawing.Color.Transparent;
         legend4.BorderColor = System.Drawing.Color.Transparent;
         legend4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
         legend4.Name = "Legend1";
         this.chart4.Legends.Add(legend4);
         this.chart4.Location = new System.Drawing.Point(4, 307);
         this.chart4.Name = "chart4";
         this.chart4.RightToLeft = System.Windows.Forms.RightToLeft.No;
         series5.BorderColor = System.Drawing.Color.Transparent;
         series5.ChartArea = "Default";
         series5.Legend = "Legend1";
         series5.Name = "Calls Transferred";
         series6.ChartArea = "Default";
         series6.Legend = "Legend1";
         series6.Name = "Calls Dispositioned";
         this.chart4.Series.Add(series5);
         this.chart4.Series.Add(series6);
         this.chart4.Size = new System.Drawing.Size(979, 300);
         this.chart4.TabIndex = 106;
         this.chart4.Text = "chart4";
         title4.Name = "Title1";
         this.chart4.Titles.Add(title4);
         // 
         // cbAnalyzDisposition
         // 
         this.cbAnalyzDisposition.FormattingEnabled = true;
         this.cbAnalyzDisposition.Location = new System.Drawing.Point(69, 560);
         this.cbAnalyzDisposition.Name = "cbAnalyzDisposition";
         this.cbAnalyzDisposition.Size = new System.Drawing.Size(149, 21);
         this.cbAnalyzDisposition.TabIndex = 107;
         this.cbAnalyzDisposition.SelectedIndexChanged += new System.EventHandler(this.cbAnalyzDisposition_SelectedIndexChanged);
         // 
         // bNextSetOfRecords
         // 
         this.bNextSetOfRecords.ForeColor = System.Drawing.Color.White;
         this.bNextSetOfRecords.Image = ((System.Drawing.Image)(resources.GetObject("bNextSetOfRecords.Image")));
         this.bNextSetOfRecords.Location = new System.Drawing.Point(858, 322);
         this.bNextSetOfRecords.Name = "bNextSetOfRecords";
         this.bNextSetOfRecords.Size = new System.Drawing.Size(75, 23);
         this.bNextSetOfRecords.TabIndex = 108;
         this.bNextSetOfRecords.Text = "Next";
         this.bNextSetOfRecords.UseVisualStyleBackColor = true;
         this.bNextSetOfRecords.Click += new System.EventHandler(this.bNextSetOfRecords_Click);
         // 
         // bPreviuosSetOfRecords
         // 
         this.bPreviuosSetOfRecords.ForeColor = System.Drawing.Color.White;
         this.bPreviuosSetOfRecords.Image = ((System.Drawing.Image)(resources.GetObject("bPreviuosSetOfRecords.Image")));
         this.bPreviuosSetOfRecords.Location = new System.Drawing.Point(94, 322);
         this.bPreviuosSetOfRecords.Name = "bPreviuosSetOfRecords";
         this.bPreviuosSetOfRecords.Size = new System.Drawing.Size(75, 23);
         this.bPreviuosSetOfRecords.TabIndex = 109;
         this.bPreviuosSetOfRecords.Text = "Previous";
         this.bPreviuosSetOfRecords.UseVisualStyleBackColor = true;
         this.bPreviuosSetOfRecords.Click += new System.EventHandler(this.bPreviuosSetOfRecords_Click);
         // 
         // ChildAnalyzeCallLists
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.ClientSize = new System.Drawing.Size(984, 607);
         this.ControlBox = false;
         this.Controls.Add(this.bPreviuosSetOfRecords);
         this.Controls.Add(this.bNextSetOfRecords);
         this.Controls.Add(this.cbAnalyzDisposition);
         this.Controls.Add(this.cbAnalyzeCallLists);
         this.Controls.Add(this.listBox1);
         this.Controls.Add(this.chart4);
         this.Controls.Add(this.chart3);
         this.Controls.Add(this.chart2);
         this.Controls.Add(this.chart1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "ChildAnalyzeCallLists";
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Shown += new System.EventHandler(this.ChildAnalyzeCallLists_Shown);
         ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.chart3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.chart4)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      private void ChildAnalyzeCallLists_Shown(object sender, System.EventArgs e)
      {
         // If any step throws, the remaining steps are skipped without notice, including starting
         // the timer.
         try
         {
            LoadAnalyzeCallLists();
            LoadAnalyzeDispositions();
            // Set only after both combo boxes are filled. The SelectedIndexChanged events raised
            // while loading therefore do not trigger graphing before the charts are set up.
            bCallListsLoaded = true;

            // The setup methods run before the graph methods, so the first draw already uses the
            // configured chart types and styles.
            SetupGraphNoAnswerVSTransfer();
            SetupGraphTransferResults();
            SetupGraphLeadsToSalesRevenue();
            SetupGraphAgentPerformance();

            GraphNoAnswerVSTransfer();
            GraphTransferResults();
            GraphLeadsToSalesRevenue();
            GraphAgentPerformance();
            // The timer starts only after the first full draw. Its interval of 300000 ms refreshes
            // all four charts every 5 minutes.
            tmrGraphCallRecords.Enabled = true;
         }
         catch( System.Exception )
         {
         }
      }

      private void LoadAnalyzeDispositions()
      {
         System.Data.DataSet dSet = null;
         int iTotalRows = 0;
         CDataAccessLayer pDataAccessLayer = null;

         try
         {
            dSet = new System.Data.DataSet();
            pDataAccessLayer = new CDataAccessLayer();

            // "All" is added first and selected, so index 0 always means no disposition filter.
            // The database rows follow it.
            cbAnalyzDisposition.Items.Clear();
            cbAnalyzDisposition.Items.Add("All");
            cbAnalyzDisposition.SelectedIndex = 0;
            dSet = pDataAccessLayer.DataAccess("Select Description FROM Dispositions", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            if (dSet.Tables["dsRecords"].Rows.Count >= 1)
            {
               for (iTotalRows = 0; iTotalRows < dSet.Tables["dsRecords"].Rows.Count; iTotalRows++)
               {
                  cbAnalyzDisposition.Items.Add(dSet.Tables["dsRecords"].Rows[iTotalRows]["Description"].ToString());
               }
            }
         }
         catch( System.Exception )
         {
         }
      }

      private void LoadAnalyzeCallLists()
      {
         System.Data.DataSet dSet = null;
         int iTotalRows = 0;
         CDataAccessLayer pDataAccessLayer = null;

         try
         {
            dSet = new System.Data.DataSet();
            pDataAccessLayer = new CDataAccessLayer();

            // "All" is added first and selected, so index 0 always means every call list. The call
            // list names follow it.
            cbAnalyzeCallLists.Items.Clear();
            cbAnalyzeCallLists.Items.Add("All");
            cbAnalyzeCallLists.SelectedIndex = 0;
            dSet = pDataAccessLayer.DataAccess("Select CallListName FROM CallLists", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            if (dSet.Tables["dsRecords"].Rows.Count >= 1)
            {
               for (iTotalRows = 0; iTotalRows < dSet.Tables["dsRecords"].Rows.Count; iTotalRows++)
               {
                  cbAnalyzeCallLists.Items.Add(dSet.Tables["dsRecords"].Rows[iTotalRows]["CallListName"].ToString());
               }
            }
         }
         catch( System.Exception )
         {
         }
      }

      private void SetupGraphNoAnswerVSTransfer()
      {
         try
         {
            chart1.Titles[0].Text = "Call Center Performance Snapshot";
            chart1.Titles[0].Font = new System.Drawing.Font("Ariel", 12, System.Drawing.FontStyle.Bold);
            chart1.Series["Default"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut;
            chart1.Series["Default"]["PieLabelStyle"] = "Disabled";
            chart1.Series["Default"]["DoughnutRadius"] = "60";
            chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chart1.BackColor = System.Drawing.Color.Gainsboro;
            chart1.BackSecondaryColor = System.Drawing.Color.White;
            chart1.ChartAreas["Default"].Area3DStyle.Enable3D = false;
            chart1.Series["Default"]["PieDrawingStyle"] = "SoftEdge";
         }
         catch( System.Exception )
         {
         }
      }

      private void SetupGraphTransferResults()
      {
         try
         {
            chart2.Titles[0].Text = "Call Transfer Results";
            chart2.Titles[0].Font = new System.Drawing.Font("Ariel", 12, System.Drawing.FontStyle.Bold);
            chart2.Series["Default"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            chart2.Series["Default"]["PieLabelStyle"] = "Disabled";
            chart2.Series["Default"]["DoughnutRadius"]="60";
            // The tooltip refers to the DoubleClick handler on chart2, which opens the enlarged
            // disposition graph.
            chart2.Series["Default"].LegendToolTip = "Double click to enlarge";
            chart2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chart2.BackColor = System.Drawing.Color.Gainsboro;
            chart2.BackSecondaryColor = System.Drawing.Color.White;            
            chart2.ChartAreas["Default"].Area3DStyle.Enable3D = false;
            chart2.Series["Default"]["PieDrawingStyle"] = "Concave";
         }
         catch( System.Exception )
         {
         }
      }

      private void SetupGraphLeadsToSalesRevenue()
      {
         try
         {
            chart3.Titles[0].Text = "Leads Called to Sales Revenue";
            chart3.Titles[0].Font = new System.Drawing.Font("Ariel", 12, System.Drawing.FontStyle.Bold);
            chart3.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chart3.BackColor = System.Drawing.Color.Gainsboro;
            chart3.BackSecondaryColor = System.Drawing.Color.White; 
            chart3.Series["Leads Called"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar;
            chart3.ChartAreas["Default"].Area3DStyle.Enable3D = false;
            chart3.Series["Leads Called"]["DrawingStyle"] = "Cylinder";
            chart3.Series["Leads Called"].IsValueShownAsLabel = true;
            chart3.Series["Sales Revenue"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar;
            chart3.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = false;
            chart3.Series["Sales Revenue"]["DrawingStyle"] = "Cylinder";
            chart3.Series["Sales Revenue"].IsValueShownAsLabel = true;
         }
         catch( System.Exception )
         {
         }
      }

      private void SetupGraphAgentPerformance()
      {
         try
         {
            chart4.Titles[0].Text = "Agent Performance";
            chart4.Titles[0].Font = new System.Drawing.Font("Ariel", 12, System.Drawing.FontStyle.Bold);
            chart4.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chart4.BackColor = System.Drawing.Color.Gainsboro;
            chart4.BackSecondaryColor = System.Drawing.Color.White;             
            chart4.ChartAreas["Default"].Area3DStyle.Enable3D = false;
            chart4.Series["Calls Transferred"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            chart4.Series["Calls Transferred"]["DrawingStyle"] = "Cylinder";
            chart4.Series["Calls Transferred"].IsValueShownAsLabel = true;
            chart4.Series["Calls Dispositioned"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            chart4.Series["Calls Dispositioned"]["DrawingStyle"] = "Cylinder";
            chart4.Series["Calls Dispositioned"].IsValueShownAsLabel = true;
         }
         catch( System.Exception )
         {
         }
      }

      /// <summary>
      /// Fills chart4 with transferred and dispositioned counts per agent extension. It shows one
      /// page of up to 8 agents starting at iOffSet.
      /// </summary>
      private void GraphAgentPerformance()
      {
         System.Data.DataSet dSetRecords = null;
         int iRecordId = 0;
         CDataAccessLayer pDataAccessLayer = null;
         System.DateTime DateTimeVal;

         dSetRecords = new System.Data.DataSet();
         pDataAccessLayer = new CDataAccessLayer();

         // A click or a tick during the DoEvents below must not clear the points being added.
         if( bGraphingAgents )
         {
            return;
         }
         // Set before the try so that the finally below always clears it. If it stayed true, every
         // later call would return at once.
         bGraphingAgents = true;
         try
         {
            chart4.Series["Calls Transferred"].Points.Clear();
            chart4.Series["Calls Dispositioned"].Points.Clear();

            // "All" is the first entry the loaders add, and it means no filter on that column. The
            // four branches cover each combination of call list and disposition. A real list or
            // disposition whose name is exactly "All" cannot be told apart from it.
            if( string.Compare(cbAnalyzDisposition.Text, "All") == 0 && string.Compare(cbAnalyzeCallLists.Text, "All") != 0 )
            {
               // ResDisposition is a correlated subquery. For each AgentExtension in the outer
               // group, it counts that agent's transfers that have any non-null disposition,
               // within the same call list.
               dSetRecords = pDataAccessLayer.DataAccess("SELECT AgentExtension, COUNT(AgentExtension) AS CntAgentExtension, " +
                                                         "(SELECT COUNT(Disposition) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND Disposition IS NOT NULL AND AISRecords.AgentExtension=AISRecords_1.AgentExtension) AS ResDisposition " +
                                                          "FROM AISRecords AS AISRecords_1 " +
                                                          "WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND AgentExtension IS NOT NULL GROUP BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            if( string.Compare(cbAnalyzDisposition.Text, "All") == 0 && string.Compare(cbAnalyzeCallLists.Text, "All") == 0 )
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT AgentExtension, COUNT(AgentExtension) AS CntAgentExtension, " +
                                                         "(SELECT COUNT(Disposition) FROM AISRecords WHERE RecordProcessed=1 AND ASRText='Transfer To Agent' AND Disposition IS NOT NULL AND AISRecords.AgentExtension=AISRecords_1.AgentExtension) AS ResDisposition " +
                                                          "FROM AISRecords AS AISRecords_1 " +
                                                          "WHERE RecordProcessed=1 AND ASRText='Transfer To Agent' AND AgentExtension IS NOT NULL GROUP BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            if( string.Compare(cbAnalyzeCallLists.Text, "All") == 0 && string.Compare(cbAnalyzDisposition.Text, "All") != 0 )
            {
               // The disposition filter applies only to the ResDisposition subquery.
               // CntAgentExtension still counts all of the agent's transfers, so the two columns
               // in chart4 can differ even for one agent.
               dSetRecords = pDataAccessLayer.DataAccess("SELECT AgentExtension, COUNT(AgentExtension) AS CntAgentExtension, " +
                                                         "(SELECT COUNT(Disposition) FROM AISRecords WHERE RecordProcessed=1 AND ASRText='Transfer To Agent' AND Disposition='" + EscapeSqlText(cbAnalyzDisposition.Text) + "' AND AISRecords.AgentExtension=AISRecords_1.AgentExtension) AS ResDisposition " +
                                                          "FROM AISRecords AS AISRecords_1 " +
                                                          "WHERE RecordProcessed=1 AND ASRText='Transfer To Agent' AND AgentExtension IS NOT NULL GROUP BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT AgentExtension, COUNT(AgentExtension) AS CntAgentExtension, " +
                                                         "(SELECT COUNT(Disposition) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND Disposition='" + EscapeSqlText(cbAnalyzDisposition.Text) + "' AND AISRecords.AgentExtension=AISRecords_1.AgentExtension) AS ResDisposition " +
                                                          "FROM AISRecords AS AISRecords_1 " +
                                                          "WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND AgentExtension IS NOT NULL GROUP BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);               
            }

            if( dSetRecords.Tables["dsRecords"].Rows.Count >= 1 )
            {
               // This is the bound the Next button checks. It is updated only when the query
               // returns rows; on an empty result it keeps the previous count.
               iTotalRecords = dSetRecords.Tables["dsRecords"].Rows.Count;
               for( iRecordId = 0; iRecordId < dSetRecords.Tables["dsRecords"].Rows.Count; iRecordId++)
               {
                  DateTimeVal = System.DateTime.Now;
                  listBox1.Items.Add("["+DateTimeVal.ToString()+"]" + dSetRecords.Tables["dsRecords"].Rows[iRecordId]["AgentExtension"].ToString() + "-" + dSetRecords.Tables["dsRecords"].Rows[iRecordId]["CntAgentExtension"].ToString()+ "-" + dSetRecords.Tables["dsRecords"].Rows[iRecordId]["ResDisposition"].ToString());
                  // Shows at most 8 agents, starting at row iOffSet. The loop index numbers the
                  // chart points from 0, and iRecordId+iOffSet picks the row. For example, with 20
                  // rows and iOffSet 16, only iRecordId 0 to 3 pass, and they plot rows 16 to 19.
                  // The list box line above is still added for every row, whatever the offset.
                  if( iRecordId < 8 && iRecordId+iOffSet< dSetRecords.Tables["dsRecords"].Rows.Count )
                  {
                     // A value that Convert.ToInt32 cannot read throws into the catch below. Any
                     // remaining agents on this page are then not plotted.
                     chart4.Series["Calls Transferred"].Points.AddY(System.Convert.ToInt32(dSetRecords.Tables["dsRecords"].Rows[iRecordId+iOffSet]["CntAgentExtension"].ToString()));
                     chart4.Series["Calls Dispositioned"].Points.AddY(System.Convert.ToInt32(dSetRecords.Tables["dsRecords"].Rows[iRecordId + iOffSet]["ResDisposition"].ToString()));
                     // Only the "Calls Transferred" series gets axis labels. The index is
                     // iRecordId because both series were cleared at the start and gain exactly
                     // one point per plotted row.
                     chart4.Series["Calls Transferred"].Points[iRecordId].AxisLabel = dSetRecords.Tables["dsRecords"].Rows[iRecordId+iOffSet]["AgentExtension"].ToString();
                     // DoEvents lets the form repaint and handle input while points are added.
                     // Clicks and timer ticks that arrive then are turned away by bGraphingAgents.
                     System.Windows.Forms.Application.DoEvents();
                  }
               }               
            }
         }
         catch( System.Exception e )
         {
            // A failure while showing the message box is swallowed, so it cannot escape and skip
            // the finally block.
            try
            {
               System.Windows.Forms.MessageBox.Show(this, "Error (NON CRITICAL), click OK and send screen shot of error to support@vendor.example. [" + e.ToString() + "]", 
                                                          "PrileDor - Dialer",
                                                          System.Windows.Forms.MessageBoxButtons.OK, 
                                                          System.Windows.Forms.MessageBoxIcon.Exclamation, 
                                                          System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            catch( System.Exception )
            {
            }
         }
         finally
         {
            // Cleared even when a query or a conversion throws, so the next refresh, page click or
            // filter change can graph again.
            bGraphingAgents = false;
         }
      }

      /// <summary>
      /// Builds the outcome breakdown for chart1 from one row of counts. Each label carries the
      /// count and its share of processed calls.
      /// </summary>
      private void GraphNoAnswerVSTransfer()
      {
         System.Data.DataSet dSetRecords = null;
         string[] PointXValues = null;
         System.ValueType[] PointYValues = null;
         string selProcessedCalls = null, selCallsDisconnected=null, selCallsNotAnswered=null, selAnswerMachineFax=null, selNumberInDNCList=null, selTransferedCalls=null, selAbandonedCalls=null, selCallsNotFound=null;
         CDataAccessLayer pDataAccessLayer = null;

         // Only slots 1 to 7 are filled below. Slot 0 and slots 8 to 49 stay null.
         PointXValues = new string[50];
         PointYValues = new System.ValueType[50];
         dSetRecords = new System.Data.DataSet();
         pDataAccessLayer = new CDataAccessLayer();
         selProcessedCalls = "";
         selTransferedCalls = "";
         selCallsDisconnected = "";
         selCallsNotAnswered = "";
         selAnswerMachineFax = "";
         selNumberInDNCList = "";
         selAbandonedCalls = "";
         selCallsNotFound = "";

         try
         {
            if( string.Compare(cbAnalyzeCallLists.Text, "All") == 0 )
            {
               // Each subquery counts processed records in one outcome. The single row returned
               // supplies every slice of chart1.
               dSetRecords = pDataAccessLayer.DataAccess("SELECT COUNT(Id) AS TotalCallRecords," +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND WaitDays IS NULL"+ ") AS selProcessedCalls, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND WaitDays IS NULL) AS selTransferedCalls, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_CALL_DISCONNECTED') AS selCallsDisconnected, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_CALL_NOT_ANSWERED') AS selCallsNotAnswered, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_GOT_MACHINE') AS selAnswerMachineFax, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Number in DNC list') AS selNumberInDNCList, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_ABANDONED_CALL') AS selAbandonedCalls," +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_NOT_FOUND') AS selCallsNotFound" +
                                                         " FROM AISRecords", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
               // Every subquery repeats the CallList condition. The outer FROM alone does not
               // restrict the subqueries.
               dSetRecords = pDataAccessLayer.DataAccess("SELECT COUNT(Id) AS TotalCallRecords," +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND WaitDays IS NULL" + ") AS selProcessedCalls, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND WaitDays IS NULL) AS selTransferedCalls, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_CALL_DISCONNECTED') AS selCallsDisconnected, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_CALL_NOT_ANSWERED') AS selCallsNotAnswered, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_GOT_MACHINE') AS selAnswerMachineFax, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Number in DNC list') AS selNumberInDNCList, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_ABANDONED_CALL') AS selAbandonedCalls, " +
                                                         " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_NOT_FOUND') AS selCallsNotFound" +
                                                         " FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }

            if( dSetRecords.Tables["dsRecords"].Rows.Count >= 1)
            {                    
               selProcessedCalls = dSetRecords.Tables["dsRecords"].Rows[0]["selProcessedCalls"].ToString();
               selTransferedCalls = dSetRecords.Tables["dsRecords"].Rows[0]["selTransferedCalls"].ToString();
               // Each label's percentage is relative to selProcessedCalls, and Max(1, ...) keeps
               // the divisor at least 1. For example, 45 transferred of 300 processed gives 15%.
               // With 0 processed, the divisor becomes 1, so a count of 0 shows 0% instead of NaN.
               PointXValues[1]= "Transferred Calls: " + dSetRecords.Tables["dsRecords"].Rows[0]["selTransferedCalls"].ToString()+" (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selTransferedCalls) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[1] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selTransferedCalls"].ToString());
               selCallsDisconnected = dSetRecords.Tables["dsRecords"].Rows[0]["selCallsDisconnected"].ToString();
               PointXValues[2] = "Calls Disconnected: " + dSetRecords.Tables["dsRecords"].Rows[0]["selCallsDisconnected"].ToString() + " (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selCallsDisconnected) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[2] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selCallsDisconnected"].ToString());
               selCallsNotAnswered = dSetRecords.Tables["dsRecords"].Rows[0]["selCallsNotAnswered"].ToString();
               PointXValues[3] = "Calls Not Answered: " + dSetRecords.Tables["dsRecords"].Rows[0]["selCallsNotAnswered"].ToString() + " (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selCallsNotAnswered) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[3] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selCallsNotAnswered"].ToString());
               selAnswerMachineFax = dSetRecords.Tables["dsRecords"].Rows[0]["selAnswerMachineFax"].ToString();
               PointXValues[4] = "Ans/Fax Machines: " + dSetRecords.Tables["dsRecords"].Rows[0]["selAnswerMachineFax"].ToString() + " (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selAnswerMachineFax) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[4] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selAnswerMachineFax"].ToString());
               selNumberInDNCList = dSetRecords.Tables["dsRecords"].Rows[0]["selNumberInDNCList"].ToString();
               PointXValues[5] = "Numbers in DNC List: " + dSetRecords.Tables["dsRecords"].Rows[0]["selNumberInDNCList"].ToString() + " (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selNumberInDNCList) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[5] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selNumberInDNCList"].ToString());
               selAbandonedCalls = dSetRecords.Tables["dsRecords"].Rows[0]["selAbandonedCalls"].ToString();
               PointXValues[6] = "Abandoned Calls: " + dSetRecords.Tables["dsRecords"].Rows[0]["selAbandonedCalls"].ToString() + " (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selAbandonedCalls) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[6] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selAbandonedCalls"].ToString());
               selCallsNotFound = dSetRecords.Tables["dsRecords"].Rows[0]["selCallsNotFound"].ToString();
               PointXValues[7] = "Calls Not Found: " + dSetRecords.Tables["dsRecords"].Rows[0]["selCallsNotFound"].ToString() + " (" + System.Convert.ToString(System.Math.Round((System.Convert.ToDouble(selCallsNotFound) / System.Math.Max(1, System.Convert.ToDouble(selProcessedCalls))) * 100, 1)) + "%)";
               PointYValues[7] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[0]["selCallsNotFound"].ToString());                  
            }
            // Set series members names for the X axis values
            chart1.Series["Default"].Points.DataBindXY(PointXValues, PointYValues);
         }
         catch( System.Exception ex )
         {
            System.Windows.Forms.MessageBox.Show(this, "Error (NON CRITICAL), click OK and send screen shot of error to support@vendor.example. [" + ex.ToString() + "]", 
                                                       "PrileDor - Dialer",
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Exclamation, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
         }
      }

      private void GraphTransferResults()
      {
         int iTotalRows = 0;
         System.Data.DataSet dSetRecords = null;
         string[] PointXValues = null;
         System.ValueType[] PointYValues = null;
         CDataAccessLayer pDataAccessLayer = null;

         dSetRecords = new System.Data.DataSet();
         pDataAccessLayer = new CDataAccessLayer();

         try
         {
            if( string.Compare(cbAnalyzeCallLists.Text, "All") == 0 )
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT Disposition, COUNT(Id) AS CntDisposition FROM AISRecords WHERE RecordProcessed=1 AND ASRText='Transfer To Agent' GROUP BY Disposition", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT Disposition, COUNT(Id) AS CntDisposition FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND ASRText='Transfer To Agent' GROUP BY Disposition", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);               
            }

            // The arrays are sized to the row count. An empty result binds empty arrays, which
            // leaves chart2 with no points.
            PointXValues = new string[dSetRecords.Tables["dsRecords"].Rows.Count];
            PointYValues = new System.ValueType[PointXValues.Length];
            if( dSetRecords.Tables["dsRecords"].Rows.Count >= 1 )
            {
               for( iTotalRows = 0; iTotalRows < dSetRecords.Tables["dsRecords"].Rows.Count; iTotalRows++ )
               {
                  // A NULL Disposition becomes DBNull, and its ToString is an empty string, so
                  // that group is labelled "Not Set" rather than showing a bare count.
                  if( string.Compare(dSetRecords.Tables["dsRecords"].Rows[iTotalRows]["Disposition"].ToString(), "") != 0 )
                  {
                     PointXValues[iTotalRows] = dSetRecords.Tables["dsRecords"].Rows[iTotalRows]["Disposition"].ToString() + ": " + dSetRecords.Tables["dsRecords"].Rows[iTotalRows]["CntDisposition"].ToString();
                     PointYValues[iTotalRows] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[iTotalRows]["CntDisposition"].ToString());
                  }
                  else
                  {
                     PointXValues[iTotalRows] = "Not Set: " + dSetRecords.Tables["dsRecords"].Rows[iTotalRows]["CntDisposition"].ToString();
                     PointYValues[iTotalRows] = System.Convert.ToDouble(dSetRecords.Tables["dsRecords"].Rows[iTotalRows]["CntDisposition"].ToString());
                  }
               }
            }
            // DataBindXY replaces the series' existing points, so this chart needs no Points.Clear
            // before a refresh.
            chart2.Series["Default"].Points.DataBindXY(PointXValues, PointYValues);
         }
         catch( System.Exception ex )
         {
            System.Windows.Forms.MessageBox.Show(this, "Error (NON CRITICAL), click OK and send screen shot of error to support@vendor.example. [" + ex.ToString() + "]", 
                                                       "PrileDor - Dialer",
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Exclamation, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
         }
      }

      /// <summary>
      /// Shows two totals: records with an ASR result, and the sum of numeric CustomField2 values
      /// for the selected call list.
      /// </summary>
      private void GraphLeadsToSalesRevenue()
      {
         System.Data.DataSet dSetRecords = null;
         int iRowId = 0;
         CDataAccessLayer pDataAccessLayer = null;
         int iLeadsCalled = 0;
         double dSalesRevenue = 0;

         dSetRecords = new System.Data.DataSet();
         pDataAccessLayer = new CDataAccessLayer();
         iLeadsCalled = 0;
         dSalesRevenue = 0;

         try
         {
            // Each call adds exactly one point to each series, so both are cleared first to keep a
            // single bar each.
            chart3.Series["Leads Called"].Points.Clear();
            chart3.Series["Sales Revenue"].Points.Clear();

            if( string.Compare(cbAnalyzeCallLists.Text, "All") == 0 )
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT COUNT(Id) AS CntRecords FROM AISRecords WHERE RecordProcessed=1 AND ASRText IS NOT NULL", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT COUNT(Id) AS CntRecords FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND ASRText IS NOT NULL", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);               
            }
            if( dSetRecords.Tables["dsRecords"].Rows.Count >= 1 )
            {
               for( iRowId = 0; iRowId < dSetRecords.Tables["dsRecords"].Rows.Count; iRowId++)
               {
                  // A COUNT query returns a single row. The loop keeps the value of the last row
                  // read.
                  iLeadsCalled = System.Convert.ToInt32(dSetRecords.Tables["dsRecords"].Rows[iRowId]["CntRecords"].ToString());
               }
            }

            if( string.Compare(cbAnalyzeCallLists.Text, "All") == 0 )
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT CustomField2 FROM AISRecords WHERE RecordProcessed=1 AND isnumeric(CustomField2) = 1 AND CustomField2 is not null AND ASRText IS NOT NULL", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
               dSetRecords = pDataAccessLayer.DataAccess("SELECT CustomField2 FROM AISRecords WHERE CallList='" + EscapeSqlText(cbAnalyzeCallLists.Text) + "' AND RecordProcessed=1 AND isnumeric(CustomField2) = 1 AND CustomField2 is not null AND ASRText IS NOT NULL", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);               
            }
            if( dSetRecords.Tables["dsRecords"].Rows.Count >= 1 )
            {
               for( iRowId = 0; iRowId < dSetRecords.Tables["dsRecords"].Rows.Count; iRowId++)
               {
                  try
                  {
                     // The SQL isnumeric filter does not guarantee that Double.Parse accepts the
                     // text. A value that fails to parse is skipped here, so it does not abort the
                     // whole revenue total. NumberStyles.Any also accepts currency symbols and
                     // thousands separators of the current culture.
                     dSalesRevenue = dSalesRevenue + System.Double.Parse(dSetRecords.Tables["dsRecords"].Rows[iRowId]["CustomField2"].ToString(), System.Globalization.NumberStyles.Any);
                  }
                  catch( System.Exception )
                  {
                  }
                  System.Windows.Forms.Application.DoEvents();
               }
            }
            // The two series sit in separate chart areas, "Default" and "ChartArea1", each with
            // its own axes. A large revenue total therefore does not flatten the leads bar.
            chart3.Series["Leads Called"].Points.AddY(iLeadsCalled);
            chart3.Series["Sales Revenue"].Points.AddY(dSalesRevenue);
         }
         catch( System.Exception ex )
         {
            try
            {
               System.Windows.Forms.MessageBox.Show(this, "Error (NON CRITICAL), click OK and send screen shot of error to support@vendor.example. [" + ex.ToString() + "]", 
                                                          "PrileDor - Dialer",
                                                          System.Windows.Forms.MessageBoxButtons.OK, 
                                                          System.Windows.Forms.MessageBoxIcon.Exclamation, 
                                                          System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            catch( System.Exception )
            {
            }
         }
      }

      private static string EscapeSqlText(string sValue)
      {
         // Doubles every single quote so a name like O'Brien becomes O''Brien and stays inside the
         // SQL string literal. Null becomes an empty string, so the query still runs and matches
         // rows whose column equals ''.
         return sValue == null ? "" : sValue.Replace("'", "''");
      }

      private void bAnalyze_Click(object sender, System.EventArgs e)
      {
      }

      /// <summary>
      /// Refreshes all four charts with the current filters. iOffSet is not reset here, so the
      /// agent page shown is kept across ticks.
      /// </summary>
      private void tmrGraphCallRecords_Tick(object sender, System.EventArgs e)
      {
         try
         {
            GraphNoAnswerVSTransfer();
            GraphTransferResults();
            GraphLeadsToSalesRevenue();
            GraphAgentPerformance();
         }
         catch( System.Exception )
         {
         }
      }

      private void cbAnalyzeCallLists_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         System.Boolean truth = true;
         try
         {
            // The loaders below clear the combo boxes and set SelectedIndex to 0, which raises
            // this event. This flag stays false until both lists are filled, so no graph runs
            // against a half-loaded filter.
            if( bCallListsLoaded==truth)
            {
               // A new filter gives a different set of agents, so paging restarts at the first
               // page of 8.
               iOffSet = 0;
               GraphNoAnswerVSTransfer();
               GraphTransferResults();
               GraphLeadsToSalesRevenue();
               GraphAgentPerformance();
            }
         }
         catch( System.Exception )
         {
         }
      }

      private void cbAnalyzDisposition_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         System.Boolean truth = true;
         try
         {
            if( bCallListsLoaded==truth)
            {
               // Same reason as for the call-list filter: the agent rows change, so paging
               // restarts at 0.
               iOffSet = 0;
               GraphNoAnswerVSTransfer();
               GraphTransferResults();
               GraphLeadsToSalesRevenue();
               GraphAgentPerformance();
            }
         }
         catch( System.Exception )
         {
         }
      }

      private void bNextSetOfRecords_Click(object sender, System.EventArgs e)
      {
         try
         {
            iPrevOffSetValue = iOffSet;
            // Moves forward only while another page exists. For example, with iTotalRecords 20,
            // offset 8 becomes 16; at 16, 16+8 >= 20, so the offset stays 16. The offset therefore
            // stays a multiple of 8 below iTotalRecords, or 0.
            if( (iOffSet+8)>=iTotalRecords )
            {
               // This assigns back the value saved above, so the offset does not change at the
               // last page. The chart is still redrawn below.
               iOffSet= iPrevOffSetValue;
            }
            else
            {
               iOffSet = iOffSet + 8;
            }
            GraphAgentPerformance();
         }
         catch( System.Exception )
         {
         }
      }

      private void bPreviuosSetOfRecords_Click(object sender, System.EventArgs e)
      {
         try
         {
            // Steps back one page of 8 and clamps at 0. For example, offset 8 goes to 0, and
            // offset 0 stays 0.
            iOffSet = iOffSet-8;
            if( iOffSet < 0 )
            {
               iOffSet = 0;
            }
            GraphAgentPerformance();
         }
         catch( System.Exception )
         {
         }
      }

      private void chart2_DoubleClick(object sender, System.EventArgs e)
      {
         CallResultsDispositionGraph ChildForm = null;

         try
         {
            // The dialog receives the current call-list text, so it opens on the same filter.
            ChildForm = new CallResultsDispositionGraph();
            ChildForm.sAnalyzeCallLists = cbAnalyzeCallLists.Text;
            ChildForm.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after it returns.
            ChildForm.Dispose();
         }
         catch( System.Exception )
         {
         }         
      }
   }
}
