/*
 * Main MDI window of a call-center manager dashboard that works entirely through a shared SQL
 * database via CDataAccessLayer and never places calls itself: starting or stopping calls only
 * changes flags in the SystemStatus table. On Shown it opens a splash, probes the database, checks
 * a marker row in Adi, optionally loops a login dialog, adds any missing columns and tables, fills
 * the ribbon counters once, and only then starts most of the polling timers. Those timers keep
 * reading SystemStatus, ChannelStatus, CallRecords, AdiInstances and InstantMessaging and write
 * the results into ribbon text boxes, the status line and the window caption. Pages are MDI
 * children held as one instance each; every page handler first calls CloseAllOpenForms so that
 * only one child is shown, and passes sCCMAgentExtension from the login into the pages that take
 * it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Configuration;
using System.IO;
using System.Net;

namespace Dialer
{
    public class Form1 : Form
    {
        /// <summary>
        /// Becomes true only near the end of Form1_Shown, after schema setup and the first counter
        /// refresh; any early return from Shown (bad connection, marker check, cancelled login)
        /// leaves it false.
        /// </summary>
        public bool bSystemInit;
        public uint ap_Global_sip_port;

        public bool bVarExitUDP;
        /// <summary>
        /// Shared text buffer for the DDL built by AppendToSQLString. Each schema helper sets it to
        /// empty before appending and then runs it, so the helpers have to run one after another; a
        /// helper that skipped the reset would send the previous statement glued to its own.
        /// </summary>
        public string m_AppendedSQLString;
        public string sTotalChannels;

        public string sQueueExtensionTransferList;
        public string sExtensionsInQueueTransferList;

        public CDataAccessLayer pDataAccessLayerRegistration;
        /// <summary>
        /// Used only by GraphCallRecordsStatusInfo, whose one-row result is kept in
        /// dSetGetAISRecordsFirst below.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerGraphCalls;
        public DataSet dSetGetAISRecordsFirst;
        public int iLastCount;

        /// <summary>
        /// Reused on every tmrActiveChannels tick for both counting queries.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerCheckActiveChannels;
        /// <summary>
        /// Reused by tmrStartStopButtonStatus_Tick to read SystemStartStopFlag every five seconds.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerSSB;
        /// <summary>
        /// Shared by tmrCheckDaysLeft_Tick and by the bad-call query in GetCountersAndStatus.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerCheckLoadDate;
        /// <summary>
        /// Used by CheckForImportantInformation both to read the message and to clear it.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerCheckImportantInformation;

        /// <summary>
        /// Connection text copied from the data access object near the end of Form1_Shown and
        /// handed to every AgentDispositions dialog; it stays null if Shown returned early.
        /// </summary>
        public string sDBDispositionConn;
        public AppSettingsReader configurationAppSettings;

        public int iCountAgentStatusChecks;

        /// <summary>
        /// One instance per child page, all built in the constructor so each handler can show one
        /// at once. A modeless form that is closed gets disposed, so CloseAllOpenForms replaces the
        /// page it closes with a fresh instance.
        /// </summary>
        public ChildGeneralOverview pChlGenOverview;
        public ChildManageCallLists pChlManCallLists;
        /// <summary>
        /// Window caption saved as the last step of Form1_Shown. tmrCheckDaysLeft_Tick rebuilds the
        /// caption from it on each tick, so trial notices replace one another instead of piling up.
        /// </summary>
        public string sCurrentFormHeadingText;
        public ChildAnalyzeCallLists pChlAnalyzeCallLists;
        public ChildBackupCallLists pChlBackupCallLists;
        public ChildAgentPerformanceSystemReports pChlAgentPerformanceSystemReports;
        public ChildCallRecords pChlCallRecords;
        public ChildAgentView pChildAgentView;
        public ChildSystemSettings pChildSystemSettings;
        public ChildEmailManager pChildEmailManager;
        public ChildSearchCallListsRecordings pChlSearchCallListsRecordings;
        public ChildAgentGroupsPredictiveAlgorithm pChildAgentGroupsPredictiveAlgorithm;
        public ChildAgentAdministration pChildAgentAdministration;
        public ChildAgentScriptsCustomLabels pChildAgentScriptsCustomLabels;
        public ChildCustomLabels pChildCustomLabels;
        public ChildInstantMessaging pChildInstantMessaging;
        public ChildCampaigns pChildCampaigns;
        public CallListScheduler pCallListScheduler;

        /// <summary>
        /// Dedicated data access object for CheckForInstantMessages, which is called once from
        /// Shown and then every 15 seconds by tmrCheckIM.
        /// </summary>
        public CDataAccessLayer pDataAccessObjInstantMessages;
        /// <summary>
        /// Unread counter shown in rlInstantMessageCounter. CheckForInstantMessages adds to it, and
        /// every handler that opens the messaging page sets it back to zero.
        /// </summary>
        public int iCountInstantMessages;
        /// <summary>
        /// Watermark for the message poll: only rows with a MessageDateTime later than this string
        /// are fetched, and each fetched row moves it forward.
        /// </summary>
        public string sInstantMessageStartDateTime;
        /// <summary>
        /// Identity this dashboard uses in the InstantMessaging table, compared with FromAgent and
        /// ToAgent.
        /// </summary>
        public string sExtension;
        /// <summary>
        /// Extension of the manager who logged in through Form1_Shown. It stays empty when no
        /// account requires login, and InsertIntoActivityLog writes nothing while it is empty.
        /// </summary>
        public string sCCMAgentExtension;

        private System.Windows.Forms.ToolStripMenuItem fAQsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Timer tmrCheck3CXController;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.Timer tmrCPM;
        /// <summary>
        /// Fires every 5000 ms once Shown enables it, and keeps the start and stop buttons in line
        /// with the database flag.
        /// </summary>
        private System.Windows.Forms.Timer tmrStartStopButtonStatus;
        private System.Windows.Forms.ToolStripMenuItem agentInterfaceConfigurationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureSurveyQuestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureDispositionsToolStripMenuItem;
        /// <summary>
        /// The single status line: it shows progress steps during Form1_Shown, then the
        /// SystemStatus text written by GetCountersAndStatus, in red when recent calls are failing.
        /// </summary>
        private System.Windows.Forms.TextBox txtStatusPerfAgent;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem callListsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchCallListsRecordingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backedUpCallListsToolStripMenuItem;
        private System.Windows.Forms.Ribbon ribbon1;
        /// <summary>
        /// Quick-access start button. bStartCalls_Click and bStopCalls_Click keep it opposite to
        /// bStopCalls, and the Manage Dialer Calls menu items call the same handlers.
        /// </summary>
        private System.Windows.Forms.RibbonButton bStartCalls;
        private System.Windows.Forms.RibbonButton bStopCalls;
        private System.Windows.Forms.RibbonTab ribbonTab1;
        private System.Windows.Forms.RibbonTab ribbonTab2;
        private System.Windows.Forms.RibbonPanel ribbonPanel1;
        private System.Windows.Forms.RibbonButton rbOverView;
        private System.Windows.Forms.RibbonOrbRecentItem ribbonOrbRecentItem1;
        private System.Windows.Forms.RibbonOrbRecentItem ribbonOrbRecentItem2;
        private System.Windows.Forms.RibbonOrbMenuItem rbMnuConfigureSurveyQuestions;
        private System.Windows.Forms.RibbonOrbMenuItem rbMnuDispositions;
        /// <summary>
        /// Fires every 60000 ms once Shown enables it, refreshing calls per minute and checking for
        /// an important-information message.
        /// </summary>
        private System.Windows.Forms.Timer tmrGraphCallRecords;
        private System.Windows.Forms.Timer tmrAgentStatus;
        private System.Windows.Forms.RibbonPanel ribbonPanel2;
        private System.Windows.Forms.RibbonPanel ribbonPanel6;
        /// <summary>
        /// Read-only ribbon box for the sum of RecordsProcessed over all call lists, written by
        /// GetCountersAndStatus.
        /// </summary>
        private System.Windows.Forms.RibbonTextBox txtTotalCalls;
        private System.Windows.Forms.RibbonPanel ribbonPanel7;
        /// <summary>
        /// Read-only ribbon box for the number of calls started in the last minute, written by
        /// GraphCallRecordsStatusInfo.
        /// </summary>
        private System.Windows.Forms.RibbonTextBox txtCPM;
        private System.Windows.Forms.RibbonButton rbCallLists;
        private System.Windows.Forms.RibbonPanel ribbonPanel8;
        /// <summary>
        /// Fires every 2500 ms once Shown has finished setup, refreshing the active-channel and
        /// waiting-agent counts.
        /// </summary>
        private System.Windows.Forms.Timer tmrActiveChannels;
        /// <summary>
        /// Count of channels whose status is dialing or ringing.
        /// </summary>
        private System.Windows.Forms.RibbonTextBox txtActiveChannels;
        private System.Windows.Forms.RibbonPanel ribbonPanel9;
        /// <summary>
        /// Count of AdiInstances rows in the ready-to-receive state.
        /// </summary>
        private System.Windows.Forms.RibbonTextBox txtAgentsWaitingForCalls;
        private System.Windows.Forms.RibbonPanel ribbonbManageCallLists;
        private System.Windows.Forms.RibbonButton rbManageCallLists;
        private System.Windows.Forms.RibbonPanel ribbonPanel10;
        private System.Windows.Forms.RibbonButton rbBackedCallLists;
        private System.Windows.Forms.RibbonTab ribbonTab3;
        private System.Windows.Forms.RibbonPanel ribbonPanel11;
        private System.Windows.Forms.RibbonButton rbAgentPerformanceGrid;
        private System.Windows.Forms.RibbonTab ribbonTab4;
        private System.Windows.Forms.RibbonPanel ribbonPanel3;
        private System.Windows.Forms.RibbonButton rbCallRecordsReports;
        private System.Windows.Forms.RibbonPanel ribbonPanel4;
        private System.Windows.Forms.RibbonButton rbSearchCallLists;
        /// <summary>
        /// Starts disabled. It is enabled together with rlInstantMessageCounter only when unread
        /// messages are counted.
        /// </summary>
        private System.Windows.Forms.RibbonButton bInstantMessages;
        private System.Windows.Forms.RibbonOrbOptionButton ribbonOrbOptionButton1;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator1;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator2;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator3;
        private System.Windows.Forms.RibbonPanel ribbonPanel5;
        private System.Windows.Forms.RibbonButton rbAgentGroupsPdAlg;
        private System.Windows.Forms.RibbonOrbMenuItem romSystemOverView;
        private System.Windows.Forms.RibbonOrbMenuItem romCallListGraphs;
        private System.Windows.Forms.RibbonOrbMenuItem romManageCallLists;
        private System.Windows.Forms.RibbonOrbMenuItem romBackedUpCallLists;
        private System.Windows.Forms.RibbonOrbMenuItem romSearchCallLists;
        private System.Windows.Forms.RibbonOrbMenuItem romAgentPerformanceGridReports;
        private System.Windows.Forms.RibbonOrbMenuItem romAgentGroupsPredictiveDialingAlgorithm;
        private System.Windows.Forms.RibbonOrbMenuItem romCallRecords;
        private System.Windows.Forms.RibbonPanel ribbonPanel12;
        private System.Windows.Forms.RibbonButton ribbonButton4;
        private System.Windows.Forms.RibbonOrbMenuItem romViewAgents;
        private System.Windows.Forms.RibbonTab rbTabSystemSettings;
        private System.Windows.Forms.RibbonPanel ribbonPanel13;
        private System.Windows.Forms.RibbonButton rbSettings;
        private System.Windows.Forms.RibbonOrbMenuItem rmOrbSettings;
        private System.Windows.Forms.RibbonPanel ribbonPanel14;
        private System.Windows.Forms.RibbonButton rbEmailManager;
        private System.Windows.Forms.RibbonOrbMenuItem rmOrbEmailManager;
        private System.Windows.Forms.RibbonPanel ribbonPanel15;
        private System.Windows.Forms.RibbonButton rbAdministrateAgents;
        private System.Windows.Forms.RibbonPanel ribbonPanel16;
        private System.Windows.Forms.RibbonButton rbAgentScriptsLabels;
        private System.Windows.Forms.RibbonOrbMenuItem rOrbAgentScriptsCustomLabels;
        private System.Windows.Forms.RibbonPanel ribbonPanel17;
        private System.Windows.Forms.RibbonButton rbCustomFields;
        private System.Windows.Forms.RibbonOrbMenuItem rbOrbCustomFields;
        /// <summary>
        /// The only timer the designer enables, so it runs from construction. With an interval of
        /// 3600000 ms the first trial check comes an hour after start, by which time Shown has
        /// saved sCurrentFormHeadingText.
        /// </summary>
        private System.Windows.Forms.Timer tmrCheckDaysLeft;
        private System.Windows.Forms.RibbonTab rbTools;
        private System.Windows.Forms.RibbonPanel ribbonPanel18;
        private System.Windows.Forms.RibbonButton rbInstantMessaging;
        private System.Windows.Forms.RibbonOrbMenuItem rbOrbInstantMessaging;
        /// <summary>
        /// Fires every 15000 ms once Shown enables it, and polls for new instant messages with
        /// bOnLoad false.
        /// </summary>
        private System.Windows.Forms.Timer tmrCheckIM;
        private System.Windows.Forms.RibbonLabel rlInstantMessageCounter;
        private System.Windows.Forms.RibbonButton ribbonButton1;
        private System.Windows.Forms.RibbonOrbMenuItem rbOrbAgentCCMAdministration;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator4;
        private System.Windows.Forms.ToolStripMenuItem manageDialerCallsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripStartDialer;
        private System.Windows.Forms.ToolStripMenuItem toolStripStopDialer;
        private System.Windows.Forms.ToolStripMenuItem toolStripDisconnectAllCallStopDialer;
        private System.Windows.Forms.RibbonPanel ribbonPanel19;
        private System.Windows.Forms.RibbonButton rbCampaigns;
        private System.Windows.Forms.RibbonOrbMenuItem rbOrbCampaigns;
        private System.Windows.Forms.RibbonOrbMenuItem rbOrbScheduling;
        private System.Windows.Forms.ToolStripMenuItem gridViewDispositionsToolStripMenuItem;
        private System.Windows.Forms.RibbonPanel ribbonPanel20;
        private System.Windows.Forms.RibbonButton rbScheduling;
        private System.Windows.Forms.ToolStripMenuItem addCallRecordsManuallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem callListBatchProcessingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenerateSequentialCallList;
        public string m_sLocalIP;
        private System.Windows.Forms.MenuStrip mnMain;
        private System.Windows.Forms.ToolStripMenuItem mnFile;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem websiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecordProcessed;
        private System.Windows.Forms.DataGridViewTextBoxColumn InsuranceResult;
        protected string sLastRecordIDDoNotCall;
        protected string sFirstRecordIDDoNotCall;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        /// <summary>
        /// Fires every 15000 ms once Shown enables it, refreshing the status line and the
        /// records-processed total.
        /// </summary>
        private System.Windows.Forms.Timer tmrChannelSatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
        /// <summary>
        /// Container that the designer hands to each Timer; disposing it in Dispose stops and
        /// releases all of them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent has to run first, because the remaining lines and all later handlers
        /// use the controls it creates. After it, the constructor builds the data access objects
        /// and one instance of every child page without showing any; all database work waits for
        /// Form1_Shown.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            bSystemInit = false;
            m_sLocalIP = "";

            pDataAccessLayerRegistration = new CDataAccessLayer();
            pDataAccessLayerGraphCalls = new CDataAccessLayer();
            dSetGetAISRecordsFirst = new DataSet();

            iCountAgentStatusChecks = 0;

            pDataAccessLayerCheckActiveChannels = new CDataAccessLayer();
            pDataAccessLayerCheckLoadDate = new CDataAccessLayer();
            pDataAccessLayerCheckImportantInformation = new CDataAccessLayer();

            pChlGenOverview = new ChildGeneralOverview();
            pChlManCallLists = new ChildManageCallLists();
            pChlAnalyzeCallLists = new ChildAnalyzeCallLists();
            pChlBackupCallLists = new ChildBackupCallLists();
            pChlAgentPerformanceSystemReports = new ChildAgentPerformanceSystemReports();
            pChlCallRecords = new ChildCallRecords();
            pChildAgentView = new ChildAgentView();
            pChildSystemSettings = new ChildSystemSettings();
            pChildEmailManager = new ChildEmailManager();
            pChlSearchCallListsRecordings = new ChildSearchCallListsRecordings();
            pChildCampaigns = new ChildCampaigns();
            pCallListScheduler = new CallListScheduler();
            pChildAgentGroupsPredictiveAlgorithm = new ChildAgentGroupsPredictiveAlgorithm();
            pChildAgentAdministration = new ChildAgentAdministration();
            pChildAgentScriptsCustomLabels = new ChildAgentScriptsCustomLabels();
            pChildCustomLabels = new ChildCustomLabels();
            pChildInstantMessaging = new ChildInstantMessaging();

            pDataAccessLayerSSB = new CDataAccessLayer();

            pDataAccessObjInstantMessages = new CDataAccessLayer();
            iCountInstantMessages = 0;
            // An early start value, so the first poll, made from Shown with bOnLoad true, reads
            // the existing history, moves the watermark to its newest row and counts none of it as
            // unread.
            sInstantMessageStartDateTime = "1980-01-01 12:00:00";
            // Matched against FromAgent and ToAgent in the message query; rows sent from this
            // value are never counted as unread.
            sExtension = "CCM";
            sCCMAgentExtension = "";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The timers were created with this container, so this also stops them from
                    // firing on a disposed form.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the menu strip, the ribbon with its orb menu, quick-access
        /// toolbar and six tabs, the status label and box, and the timers with their intervals.
        /// Most page commands exist twice, once as a tab button and once as an orb item, wired to
        /// separate handlers that do the same thing. IsMdiContainer is set here, which lets the
        /// child pages be shown inside this window. Only tmrCheckDaysLeft starts enabled;
        /// Form1_Shown switches the others on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txtStatusPerfAgent = new System.Windows.Forms.TextBox();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mnMain = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCallRecordsManuallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callListBatchProcessingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateSequentialCallList = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageDialerCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStartDialer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStopDialer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDisconnectAllCallStopDialer = new System.Windows.Forms.ToolStripMenuItem();
            this.callListsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchCallListsRecordingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backedUpCallListsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agentInterfaceConfigurationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureSurveyQuestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureDispositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.websiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewDispositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RecordProcessed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrChannelSatus = new System.Windows.Forms.Timer(this.components);
            this.tmrCheck3CXController = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrCPM = new System.Windows.Forms.Timer(this.components);
            this.tmrStartStopButtonStatus = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ribbon1 = new System.Windows.Forms.Ribbon();
            this.rbMnuDispositions = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rbMnuConfigureSurveyQuestions = new System.Windows.Forms.RibbonOrbMenuItem();
            this.ribbonSeparator1 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonSeparator2 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonSeparator3 = new System.Windows.Forms.RibbonSeparator();
            this.rbOrbAgentCCMAdministration = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romAgentGroupsPredictiveDialingAlgorithm = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romAgentPerformanceGridReports = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romBackedUpCallLists = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romCallListGraphs = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romCallRecords = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romManageCallLists = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romSystemOverView = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romSearchCallLists = new System.Windows.Forms.RibbonOrbMenuItem();
            this.romViewAgents = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rmOrbSettings = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rmOrbEmailManager = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rOrbAgentScriptsCustomLabels = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rbOrbCustomFields = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rbOrbInstantMessaging = new System.Windows.Forms.RibbonOrbMenuItem();
            this.ribbonSeparator4 = new System.Windows.Forms.RibbonSeparator();
            this.rbOrbCampaigns = new System.Windows.Forms.RibbonOrbMenuItem();
            this.rbOrbScheduling = new System.Windows.Forms.RibbonOrbMenuItem();
            this.ribbonOrbRecentItem1 = new System.Windows.Forms.RibbonOrbRecentItem();
            this.ribbonOrbRecentItem2 = new System.Windows.Forms.RibbonOrbRecentItem();
            this.bStartCalls = new System.Windows.Forms.RibbonButton();
            this.bStopCalls = new System.Windows.Forms.RibbonButton();
            this.bInstantMessages = new System.Windows.Forms.RibbonButton();
            this.rlInstantMessageCounter = new System.Windows.Forms.RibbonLabel();
            this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
            this.ribbonTab1 = new System.Windows.Forms.RibbonTab();
            this.ribbonPanel1 = new System.Windows.Forms.RibbonPanel();
            this.rbOverView = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel2 = new System.Windows.Forms.RibbonPanel();
            this.rbCallLists = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel6 = new System.Windows.Forms.RibbonPanel();
            this.txtTotalCalls = new System.Windows.Forms.RibbonTextBox();
            this.ribbonPanel7 = new System.Windows.Forms.RibbonPanel();
            this.txtCPM = new System.Windows.Forms.RibbonTextBox();
            this.ribbonPanel8 = new System.Windows.Forms.RibbonPanel();
            this.txtActiveChannels = new System.Windows.Forms.RibbonTextBox();
            this.ribbonPanel9 = new System.Windows.Forms.RibbonPanel();
            this.txtAgentsWaitingForCalls = new System.Windows.Forms.RibbonTextBox();
            this.ribbonTab2 = new System.Windows.Forms.RibbonTab();
            this.ribbonbManageCallLists = new System.Windows.Forms.RibbonPanel();
            this.rbManageCallLists = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel10 = new System.Windows.Forms.RibbonPanel();
            this.rbBackedCallLists = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel4 = new System.Windows.Forms.RibbonPanel();
            this.rbSearchCallLists = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel19 = new System.Windows.Forms.RibbonPanel();
            this.rbCampaigns = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel20 = new System.Windows.Forms.RibbonPanel();
            this.rbScheduling = new System.Windows.Forms.RibbonButton();
            this.ribbonTab3 = new System.Windows.Forms.RibbonTab();
            this.ribbonPanel11 = new System.Windows.Forms.RibbonPanel();
            this.rbAgentPerformanceGrid = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel5 = new System.Windows.Forms.RibbonPanel();
            this.rbAgentGroupsPdAlg = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel12 = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton4 = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel15 = new System.Windows.Forms.RibbonPanel();
            this.rbAdministrateAgents = new System.Windows.Forms.RibbonButton();
            this.ribbonTab4 = new System.Windows.Forms.RibbonTab();
            this.ribbonPanel3 = new System.Windows.Forms.RibbonPanel();
            this.rbCallRecordsReports = new System.Windows.Forms.RibbonButton();
            this.rbTabSystemSettings = new System.Windows.Forms.RibbonTab();
            this.ribbonPanel14 = new System.Windows.Forms.RibbonPanel();
            this.rbEmailManager = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel13 = new System.Windows.Forms.RibbonPanel();
            this.rbSettings = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel16 = new System.Windows.Forms.RibbonPanel();
            this.rbAgentScriptsLabels = new System.Windows.Forms.RibbonButton();
            this.ribbonPanel17 = new System.Windows.Forms.RibbonPanel();
            this.rbCustomFields = new System.Windows.Forms.RibbonButton();
            this.rbTools = new System.Windows.Forms.RibbonTab();
            this.ribbonPanel18 = new System.Windows.Forms.RibbonPanel();
            this.rbInstantMessaging = new System.Windows.Forms.RibbonButton();
            this.tmrGraphCallRecords = new System.Windows.Forms.Timer(this.components);
            this.tmrAgentStatus = new System.Windows.Forms.Timer(this.components);
            this.tmrActiveChannels = new System.Windows.Forms.Timer(this.components);
            this.ribbonOrbOptionButton1 = new System.Windows.Forms.RibbonOrbOptionButton();
            this.tmrCheckDaysLeft = new System.Windows.Forms.Timer(this.components);
            this.tmrCheckIM = new System.Windows.Forms.Timer(this.components);
            this.mnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            this.txtStatusPerfAgent.BackColor = System.Drawing.Color.White;
            this.txtStatusPerfAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatusPerfAgent.Location = new System.Drawing.Point(55, 770);
            this.txtStatusPerfAgent.Name = "txtStatusPerfAgent";
            this.txtStatusPerfAgent.ReadOnly = true;
            this.txtStatusPerfAgent.Size = new System.Drawing.Size(943, 23);
            this.txtStatusPerfAgent.TabIndex = 14;
            this.txtStatusPerfAgent.TabStop = false;
            this.txtStatusPerfAgent.Text = "Running";

            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";

            this.mnMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(63)))), ((int)(((byte)(154)))));
            this.mnMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.manageDialerCallsToolStripMenuItem,
            this.callListsToolStripMenuItem,
            this.agentInterfaceConfigurationsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnMain.Location = new System.Drawing.Point(0, 0);
            this.mnMain.Name = "mnMain";
            this.mnMain.Size = new System.Drawing.Size(993, 24);
            this.mnMain.TabIndex = 1;
            this.mnMain.Text = "menuStrip1";

            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationFileToolStripMenuItem,
            this.addCallRecordsManuallyToolStripMenuItem,
            this.callListBatchProcessingToolStripMenuItem,
            this.mnuGenerateSequentialCallList,
            this.exitToolStripMenuItem});
            this.mnFile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(35, 20);
            this.mnFile.Text = "&File";

            this.configurationFileToolStripMenuItem.Name = "configurationFileToolStripMenuItem";
            this.configurationFileToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.configurationFileToolStripMenuItem.Text = "&Configuration File";
            this.configurationFileToolStripMenuItem.Click += new System.EventHandler(this.configurationFileToolStripMenuItem_Click);

            this.addCallRecordsManuallyToolStripMenuItem.Name = "addCallRecordsManuallyToolStripMenuItem";
            this.addCallRecordsManuallyToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.addCallRecordsManuallyToolStripMenuItem.Text = "&Add New Prospect";
            this.addCallRecordsManuallyToolStripMenuItem.Visible = false;
            this.addCallRecordsManuallyToolStripMenuItem.Click += new System.EventHandler(this.addCallRecordsManuallyToolStripMenuItem_Click);

            this.callListBatchProcessingToolStripMenuItem.Name = "callListBatchProcessingToolStripMenuItem";
            this.callListBatchProcessingToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.callListBatchProcessingToolStripMenuItem.Text = "Call List Batch Processing";
            this.callListBatchProcessingToolStripMenuItem.Click += new System.EventHandler(this.callListBatchProcessingToolStripMenuItem_Click);

            this.mnuGenerateSequentialCallList.Name = "mnuGenerateSequentialCallList";
            this.mnuGenerateSequentialCallList.Size = new System.Drawing.Size(211, 22);
            this.mnuGenerateSequentialCallList.Text = "Generate Sequential Call List";
            this.mnuGenerateSequentialCallList.Click += new System.EventHandler(this.mnuGenerateSequentialCallList_Click);

            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);

            this.manageDialerCallsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStartDialer,
            this.toolStripStopDialer,
            this.toolStripDisconnectAllCallStopDialer});
            this.manageDialerCallsToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.manageDialerCallsToolStripMenuItem.Name = "manageDialerCallsToolStripMenuItem";
            this.manageDialerCallsToolStripMenuItem.Size = new System.Drawing.Size(112, 20);
            this.manageDialerCallsToolStripMenuItem.Text = "Manage Dialer Calls";

            this.toolStripStartDialer.Name = "toolStripStartDialer";
            this.toolStripStartDialer.Size = new System.Drawing.Size(227, 22);
            this.toolStripStartDialer.Text = "Start";
            this.toolStripStartDialer.Click += new System.EventHandler(this.toolStripStartDialer_Click);

            this.toolStripStopDialer.Name = "toolStripStopDialer";
            this.toolStripStopDialer.Size = new System.Drawing.Size(227, 22);
            this.toolStripStopDialer.Text = "Stop";
            this.toolStripStopDialer.Click += new System.EventHandler(this.toolStripStopDialer_Click);

            this.toolStripDisconnectAllCallStopDialer.Name = "toolStripDisconnectAllCallStopDialer";
            this.toolStripDisconnectAllCallStopDialer.Size = new System.Drawing.Size(227, 22);
            this.toolStripDisconnectAllCallStopDialer.Text = "Disconnect All Calls - Stop Dialer";
            this.toolStripDisconnectAllCallStopDialer.Click += new System.EventHandler(this.toolStripDisconnectAllCallStopDialer_Click);

            this.callListsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchCallListsRecordingsToolStripMenuItem,
            this.backedUpCallListsToolStripMenuItem});
            this.callListsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.callListsToolStripMenuItem.Name = "callListsToolStripMenuItem";
            this.callListsToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.callListsToolStripMenuItem.Text = "Call Lists";
            this.callListsToolStripMenuItem.Visible = false;

            this.searchCallListsRecordingsToolStripMenuItem.Name = "searchCallListsRecordingsToolStripMenuItem";
            this.searchCallListsRecordingsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.searchCallListsRecordingsToolStripMenuItem.Text = "Search &Call Lists/Recordings";
            this.searchCallListsRecordingsToolStripMenuItem.Click += new System.EventHandler(this.searchCallListsRecordingsToolStripMenuItem_Click);

            this.backedUpCallListsToolStripMenuItem.Name = "backedUpCallListsToolStripMenuItem";
            this.backedUpCallListsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.backedUpCallListsToolStripMenuItem.Text = "Backed Up Call Lists ";
            this.backedUpCallListsToolStripMenuItem.Click += new System.EventHandler(this.backedUpCallListsToolStripMenuItem_Click);

            this.agentInterfaceConfigurationsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureSurveyQuestionsToolStripMenuItem,
            this.configureDispositionsToolStripMenuItem});
            this.agentInterfaceConfigurationsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.agentInterfaceConfigurationsToolStripMenuItem.Name = "agentInterfaceConfigurationsToolStripMenuItem";
            this.agentInterfaceConfigurationsToolStripMenuItem.Size = new System.Drawing.Size(169, 20);
            this.agentInterfaceConfigurationsToolStripMenuItem.Text = "Agent Interface Configurations";
            this.agentInterfaceConfigurationsToolStripMenuItem.Visible = false;

            this.configureSurveyQuestionsToolStripMenuItem.Name = "configureSurveyQuestionsToolStripMenuItem";
            this.configureSurveyQuestionsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.configureSurveyQuestionsToolStripMenuItem.Text = "Configure &Survey Questions";
            this.configureSurveyQuestionsToolStripMenuItem.Click += new System.EventHandler(this.configureSurveyQuestionsToolStripMenuItem_Click);

            this.configureDispositionsToolStripMenuItem.Name = "configureDispositionsToolStripMenuItem";
            this.configureDispositionsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.configureDispositionsToolStripMenuItem.Text = "Configure &Dispositions";
            this.configureDispositionsToolStripMenuItem.Click += new System.EventHandler(this.configureDispositionsToolStripMenuItem_Click);

            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.supportToolStripMenuItem,
            this.toolStripSeparator1,
            this.websiteToolStripMenuItem,
            this.fAQsToolStripMenuItem,
            this.gridViewDispositionsToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";

            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.supportToolStripMenuItem.Text = "&Contact Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(174, 6);

            this.websiteToolStripMenuItem.Name = "websiteToolStripMenuItem";
            this.websiteToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.websiteToolStripMenuItem.Text = "&Website";
            this.websiteToolStripMenuItem.Click += new System.EventHandler(this.websiteToolStripMenuItem_Click);

            this.fAQsToolStripMenuItem.Name = "fAQsToolStripMenuItem";
            this.fAQsToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.fAQsToolStripMenuItem.Text = "&FAQ's";
            this.fAQsToolStripMenuItem.Click += new System.EventHandler(this.fAQsToolStripMenuItem_Click);

            this.gridViewDispositionsToolStripMenuItem.Name = "gridViewDispositionsToolStripMenuItem";
            this.gridViewDispositionsToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.gridViewDispositionsToolStripMenuItem.Text = "Grid View Dispositions";
            this.gridViewDispositionsToolStripMenuItem.Click += new System.EventHandler(this.gridViewDispositionsToolStripMenuItem_Click);

            this.RecordProcessed.Name = "RecordProcessed";
            this.Result.Name = "Result";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
            this.dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            this.dataGridViewTextBoxColumn43.Name = "dataGridViewTextBoxColumn43";
            this.dataGridViewTextBoxColumn44.Name = "dataGridViewTextBoxColumn44";
            this.dataGridViewTextBoxColumn45.Name = "dataGridViewTextBoxColumn45";

            this.tmrChannelSatus.Interval = 15000;
            this.tmrChannelSatus.Tick += new System.EventHandler(this.tmrChannelSatus_Tick);

            this.tmrCheck3CXController.Interval = 25000;
            this.tmrCheck3CXController.Tick += new System.EventHandler(this.tmrCheck3CXController_Tick);

            this.dataGridViewTextBoxColumn12.DataPropertyName = "GroupName";
            dataGridViewCellStyle1.Format = "t";
            dataGridViewCellStyle1.NullValue = null;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn12.HeaderText = "Group Name";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Width = 630;

            this.dataGridViewTextBoxColumn14.DataPropertyName = "SimChannels";
            dataGridViewCellStyle2.Format = "t";
            dataGridViewCellStyle2.NullValue = null;
            this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn14.HeaderText = "Simultaneous Dialer Channels";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.Width = 200;

            this.tmrCPM.Interval = 60000;
            this.tmrCPM.Tick += new System.EventHandler(this.tmrCPM_Tick);

            this.tmrStartStopButtonStatus.Interval = 5000;
            this.tmrStartStopButtonStatus.Tick += new System.EventHandler(this.tmrStartStopButtonStatus_Tick);

            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
            this.label3.Location = new System.Drawing.Point(2, 771);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 19);
            this.label3.TabIndex = 15;
            this.label3.Text = "Status:";

            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(941, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(53, 23);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;

            this.ribbon1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ribbon1.Location = new System.Drawing.Point(0, 24);
            this.ribbon1.Minimized = false;
            this.ribbon1.Name = "ribbon1";
            this.ribbon1.OrbDropDown.BorderRoundness = 8;
            this.ribbon1.OrbDropDown.Location = new System.Drawing.Point(0, 0);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbMnuDispositions);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbMnuConfigureSurveyQuestions);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ribbonSeparator1);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ribbonSeparator2);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ribbonSeparator3);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbOrbAgentCCMAdministration);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romAgentGroupsPredictiveDialingAlgorithm);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romAgentPerformanceGridReports);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romBackedUpCallLists);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romCallListGraphs);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romCallRecords);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romManageCallLists);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romSystemOverView);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romSearchCallLists);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.romViewAgents);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rmOrbSettings);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rmOrbEmailManager);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rOrbAgentScriptsCustomLabels);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbOrbCustomFields);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbOrbInstantMessaging);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ribbonSeparator4);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbOrbCampaigns);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.rbOrbScheduling);
            this.ribbon1.OrbDropDown.Name = "";
            this.ribbon1.OrbDropDown.RecentItems.Add(this.ribbonOrbRecentItem1);
            this.ribbon1.OrbDropDown.RecentItems.Add(this.ribbonOrbRecentItem2);
            this.ribbon1.OrbDropDown.Size = new System.Drawing.Size(527, 920);
            this.ribbon1.OrbDropDown.TabIndex = 0;
            this.ribbon1.OrbImage = ((System.Drawing.Image)(resources.GetObject("ribbon1.OrbImage")));
            this.ribbon1.QuickAcessToolbar.Items.Add(this.bStartCalls);
            this.ribbon1.QuickAcessToolbar.Items.Add(this.bStopCalls);
            this.ribbon1.QuickAcessToolbar.Items.Add(this.bInstantMessages);
            this.ribbon1.QuickAcessToolbar.Items.Add(this.rlInstantMessageCounter);
            this.ribbon1.QuickAcessToolbar.Items.Add(this.ribbonButton1);
            this.ribbon1.Size = new System.Drawing.Size(993, 133);
            this.ribbon1.TabIndex = 17;
            this.ribbon1.Tabs.Add(this.ribbonTab1);
            this.ribbon1.Tabs.Add(this.ribbonTab2);
            this.ribbon1.Tabs.Add(this.ribbonTab3);
            this.ribbon1.Tabs.Add(this.ribbonTab4);
            this.ribbon1.Tabs.Add(this.rbTabSystemSettings);
            this.ribbon1.Tabs.Add(this.rbTools);
            this.ribbon1.TabsMargin = new System.Windows.Forms.Padding(12, 26, 20, 0);
            this.ribbon1.Text = "ribbon1";
            this.ribbon1.TabIndexChanged += new System.EventHandler(this.ribbon1_TabIndexChanged);

            this.rbMnuDispositions.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbMnuDispositions.Image = ((System.Drawing.Image)(resources.GetObject("rbMnuDispositions.Image")));
            this.rbMnuDispositions.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbMnuDispositions.SmallImage")));
            this.rbMnuDispositions.Text = "Configure Dispositions/Call Rules";
            this.rbMnuDispositions.Click += new System.EventHandler(this.rbMnuDispositions_Click);

            this.rbMnuConfigureSurveyQuestions.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbMnuConfigureSurveyQuestions.Image = ((System.Drawing.Image)(resources.GetObject("rbMnuConfigureSurveyQuestions.Image")));
            this.rbMnuConfigureSurveyQuestions.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbMnuConfigureSurveyQuestions.SmallImage")));
            this.rbMnuConfigureSurveyQuestions.Text = "Configure Survey Questions";
            this.rbMnuConfigureSurveyQuestions.Click += new System.EventHandler(this.rbMnuConfigureSurveyQuestions_Click);

            this.rbOrbAgentCCMAdministration.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbOrbAgentCCMAdministration.Image = ((System.Drawing.Image)(resources.GetObject("rbOrbAgentCCMAdministration.Image")));
            this.rbOrbAgentCCMAdministration.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOrbAgentCCMAdministration.SmallImage")));
            this.rbOrbAgentCCMAdministration.Text = "Agent/CCM Administration";
            this.rbOrbAgentCCMAdministration.Click += new System.EventHandler(this.rbOrbAgentCCMAdministration_Click);

            this.romAgentGroupsPredictiveDialingAlgorithm.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romAgentGroupsPredictiveDialingAlgorithm.Image = ((System.Drawing.Image)(resources.GetObject("romAgentGroupsPredictiveDialingAlgorithm.Image")));
            this.romAgentGroupsPredictiveDialingAlgorithm.SmallImage = ((System.Drawing.Image)(resources.GetObject("romAgentGroupsPredictiveDialingAlgorithm.SmallImage")));
            this.romAgentGroupsPredictiveDialingAlgorithm.Text = "Agent Groups/Predictive Dialing Algorithm";
            this.romAgentGroupsPredictiveDialingAlgorithm.Click += new System.EventHandler(this.romAgentGroupsPredictiveDialingAlgorithm_Click);

            this.romAgentPerformanceGridReports.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romAgentPerformanceGridReports.Image = ((System.Drawing.Image)(resources.GetObject("romAgentPerformanceGridReports.Image")));
            this.romAgentPerformanceGridReports.SmallImage = ((System.Drawing.Image)(resources.GetObject("romAgentPerformanceGridReports.SmallImage")));
            this.romAgentPerformanceGridReports.Text = "Agent Performance Grid";
            this.romAgentPerformanceGridReports.Click += new System.EventHandler(this.romAgentPerformanceGridReports_Click);

            this.romBackedUpCallLists.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romBackedUpCallLists.Image = ((System.Drawing.Image)(resources.GetObject("romBackedUpCallLists.Image")));
            this.romBackedUpCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("romBackedUpCallLists.SmallImage")));
            this.romBackedUpCallLists.Text = "Backed Up Call Lists";
            this.romBackedUpCallLists.Click += new System.EventHandler(this.romBackedUpCallLists_Click);

            this.romCallListGraphs.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romCallListGraphs.Image = ((System.Drawing.Image)(resources.GetObject("romCallListGraphs.Image")));
            this.romCallListGraphs.SmallImage = ((System.Drawing.Image)(resources.GetObject("romCallListGraphs.SmallImage")));
            this.romCallListGraphs.Text = "Call List Graphs";
            this.romCallListGraphs.Click += new System.EventHandler(this.romCallListGraphs_Click);

            this.romCallRecords.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romCallRecords.Image = ((System.Drawing.Image)(resources.GetObject("romCallRecords.Image")));
            this.romCallRecords.SmallImage = ((System.Drawing.Image)(resources.GetObject("romCallRecords.SmallImage")));
            this.romCallRecords.Text = "Call Records/System Reports";
            this.romCallRecords.Click += new System.EventHandler(this.romCallRecords_Click);

            this.romManageCallLists.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romManageCallLists.Image = ((System.Drawing.Image)(resources.GetObject("romManageCallLists.Image")));
            this.romManageCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("romManageCallLists.SmallImage")));
            this.romManageCallLists.Text = "Manage Call Lists";
            this.romManageCallLists.Click += new System.EventHandler(this.romManageCallLists_Click);

            this.romSystemOverView.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romSystemOverView.Image = ((System.Drawing.Image)(resources.GetObject("romSystemOverView.Image")));
            this.romSystemOverView.SmallImage = ((System.Drawing.Image)(resources.GetObject("romSystemOverView.SmallImage")));
            this.romSystemOverView.Text = "System Overview Graphs";
            this.romSystemOverView.Click += new System.EventHandler(this.romSystemOverView_Click);

            this.romSearchCallLists.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romSearchCallLists.Image = ((System.Drawing.Image)(resources.GetObject("romSearchCallLists.Image")));
            this.romSearchCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("romSearchCallLists.SmallImage")));
            this.romSearchCallLists.Text = "Search Call Lists";
            this.romSearchCallLists.Click += new System.EventHandler(this.romSearchCallLists_Click);

            this.romViewAgents.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.romViewAgents.Image = ((System.Drawing.Image)(resources.GetObject("romViewAgents.Image")));
            this.romViewAgents.SmallImage = ((System.Drawing.Image)(resources.GetObject("romViewAgents.SmallImage")));
            this.romViewAgents.Text = "View Agents";
            this.romViewAgents.Click += new System.EventHandler(this.romViewAgents_Click);

            this.rmOrbSettings.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rmOrbSettings.Image = ((System.Drawing.Image)(resources.GetObject("rmOrbSettings.Image")));
            this.rmOrbSettings.SmallImage = ((System.Drawing.Image)(resources.GetObject("rmOrbSettings.SmallImage")));
            this.rmOrbSettings.Text = "Settings";
            this.rmOrbSettings.Click += new System.EventHandler(this.rmOrbSettings_Click);

            this.rmOrbEmailManager.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rmOrbEmailManager.Image = ((System.Drawing.Image)(resources.GetObject("rmOrbEmailManager.Image")));
            this.rmOrbEmailManager.SmallImage = ((System.Drawing.Image)(resources.GetObject("rmOrbEmailManager.SmallImage")));
            this.rmOrbEmailManager.Text = "Email Manager";
            this.rmOrbEmailManager.Click += new System.EventHandler(this.rmOrbEmailManager_Click);

            this.rOrbAgentScriptsCustomLabels.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rOrbAgentScriptsCustomLabels.Image = ((System.Drawing.Image)(resources.GetObject("rOrbAgentScriptsCustomLabels.Image")));
            this.rOrbAgentScriptsCustomLabels.SmallImage = ((System.Drawing.Image)(resources.GetObject("rOrbAgentScriptsCustomLabels.SmallImage")));
            this.rOrbAgentScriptsCustomLabels.Text = "Agent Scripts/Custom Labels";
            this.rOrbAgentScriptsCustomLabels.Click += new System.EventHandler(this.rOrbAgentScriptsCustomLabels_Click);

            this.rbOrbCustomFields.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbOrbCustomFields.Image = ((System.Drawing.Image)(resources.GetObject("rbOrbCustomFields.Image")));
            this.rbOrbCustomFields.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOrbCustomFields.SmallImage")));
            this.rbOrbCustomFields.Text = "Custom Fields (Agent Interface)";
            this.rbOrbCustomFields.Click += new System.EventHandler(this.rbOrbCustomFields_Click);

            this.rbOrbInstantMessaging.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbOrbInstantMessaging.Image = ((System.Drawing.Image)(resources.GetObject("rbOrbInstantMessaging.Image")));
            this.rbOrbInstantMessaging.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOrbInstantMessaging.SmallImage")));
            this.rbOrbInstantMessaging.Text = "Instant Messaging";
            this.rbOrbInstantMessaging.Click += new System.EventHandler(this.rbOrbInstantMessaging_Click);

            this.rbOrbCampaigns.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbOrbCampaigns.Image = ((System.Drawing.Image)(resources.GetObject("rbOrbCampaigns.Image")));
            this.rbOrbCampaigns.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOrbCampaigns.SmallImage")));
            this.rbOrbCampaigns.Text = "Campaigns";
            this.rbOrbCampaigns.Click += new System.EventHandler(this.rbOrbCampaigns_Click);

            this.rbOrbScheduling.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.rbOrbScheduling.Image = ((System.Drawing.Image)(resources.GetObject("rbOrbScheduling.Image")));
            this.rbOrbScheduling.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOrbScheduling.SmallImage")));
            this.rbOrbScheduling.Text = "Call List Scheduling";
            this.rbOrbScheduling.Click += new System.EventHandler(this.rbOrbScheduling_Click);

            this.ribbonOrbRecentItem1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonOrbRecentItem1.Image")));
            this.ribbonOrbRecentItem1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonOrbRecentItem1.SmallImage")));

            this.ribbonOrbRecentItem2.Image = ((System.Drawing.Image)(resources.GetObject("ribbonOrbRecentItem2.Image")));
            this.ribbonOrbRecentItem2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonOrbRecentItem2.SmallImage")));

            this.bStartCalls.Image = ((System.Drawing.Image)(resources.GetObject("bStartCalls.Image")));
            this.bStartCalls.MaximumSize = new System.Drawing.Size(16, 16);
            this.bStartCalls.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.bStartCalls.SmallImage = ((System.Drawing.Image)(resources.GetObject("bStartCalls.SmallImage")));
            this.bStartCalls.Text = "File";
            this.bStartCalls.ToolTip = "Start Dialer";
            this.bStartCalls.Click += new System.EventHandler(this.bStartCalls_Click);

            this.bStopCalls.Image = ((System.Drawing.Image)(resources.GetObject("bStopCalls.Image")));
            this.bStopCalls.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.bStopCalls.SmallImage = ((System.Drawing.Image)(resources.GetObject("bStopCalls.SmallImage")));
            this.bStopCalls.Text = "ribbonButton2";
            this.bStopCalls.ToolTip = "Stop Dialer";
            this.bStopCalls.Click += new System.EventHandler(this.bStopCalls_Click);

            this.bInstantMessages.Enabled = false;
            this.bInstantMessages.Image = ((System.Drawing.Image)(resources.GetObject("bInstantMessages.Image")));
            this.bInstantMessages.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.bInstantMessages.SmallImage = ((System.Drawing.Image)(resources.GetObject("bInstantMessages.SmallImage")));
            this.bInstantMessages.Text = "";
            this.bInstantMessages.Click += new System.EventHandler(this.bInstantMessages_Click);

            this.rlInstantMessageCounter.Enabled = false;
            this.rlInstantMessageCounter.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.rlInstantMessageCounter.Text = "0";
            this.rlInstantMessageCounter.TextAlignment = System.Windows.Forms.RibbonItem.RibbonItemTextAlignment.Center;
            this.rlInstantMessageCounter.Click += new System.EventHandler(this.rlInstantMessageCounter_Click);

            this.ribbonButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Image")));
            this.ribbonButton1.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Text = "ribbonButton1";

            this.ribbonTab1.Panels.Add(this.ribbonPanel1);
            this.ribbonTab1.Panels.Add(this.ribbonPanel2);
            this.ribbonTab1.Panels.Add(this.ribbonPanel6);
            this.ribbonTab1.Panels.Add(this.ribbonPanel7);
            this.ribbonTab1.Panels.Add(this.ribbonPanel8);
            this.ribbonTab1.Panels.Add(this.ribbonPanel9);
            this.ribbonTab1.Text = "Statistics/Graphs";
            this.ribbonTab1.PressedChanged += new System.EventHandler(this.ribbonTab1_PressedChanged);
            this.ribbonTab1.ActiveChanged += new System.EventHandler(this.ribbonTab1_ActiveChanged);
            this.ribbonTab1.TextChanged += new System.EventHandler(this.ribbonTab1_TextChanged);

            this.ribbonPanel1.ButtonMoreEnabled = false;
            this.ribbonPanel1.ButtonMoreVisible = false;
            this.ribbonPanel1.Items.Add(this.rbOverView);
            this.ribbonPanel1.Text = "";

            this.rbOverView.Image = ((System.Drawing.Image)(resources.GetObject("rbOverView.Image")));
            this.rbOverView.MinimumSize = new System.Drawing.Size(150, 0);
            this.rbOverView.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOverView.SmallImage")));
            this.rbOverView.Text = "System Overview Graphs";
            this.rbOverView.Click += new System.EventHandler(this.rbOverView_Click);

            this.ribbonPanel2.ButtonMoreVisible = false;
            this.ribbonPanel2.Items.Add(this.rbCallLists);
            this.ribbonPanel2.Text = "";

            this.rbCallLists.Image = ((System.Drawing.Image)(resources.GetObject("rbCallLists.Image")));
            this.rbCallLists.MinimumSize = new System.Drawing.Size(110, 0);
            this.rbCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbCallLists.SmallImage")));
            this.rbCallLists.Text = "Call List Graphs";
            this.rbCallLists.Click += new System.EventHandler(this.rbCallLists_Click);

            this.ribbonPanel6.ButtonMoreVisible = false;
            this.ribbonPanel6.Items.Add(this.txtTotalCalls);
            this.ribbonPanel6.Text = "";

            this.txtTotalCalls.AllowTextEdit = false;
            this.txtTotalCalls.Text = " Records Processed:";
            this.txtTotalCalls.TextBoxText = "";
            this.txtTotalCalls.TextBoxWidth = 50;

            this.ribbonPanel7.ButtonMoreVisible = false;
            this.ribbonPanel7.Items.Add(this.txtCPM);
            this.ribbonPanel7.Text = "";

            this.txtCPM.AllowTextEdit = false;
            this.txtCPM.Text = "Calls Per Minute:";
            this.txtCPM.TextBoxText = "";
            this.txtCPM.TextBoxWidth = 30;

            this.ribbonPanel8.ButtonMoreVisible = false;
            this.ribbonPanel8.Items.Add(this.txtActiveChannels);
            this.ribbonPanel8.Text = "";

            this.txtActiveChannels.AllowTextEdit = false;
            this.txtActiveChannels.Text = "Active Channels:";
            this.txtActiveChannels.TextBoxText = "";
            this.txtActiveChannels.TextBoxWidth = 30;

            this.ribbonPanel9.ButtonMoreVisible = false;
            this.ribbonPanel9.Items.Add(this.txtAgentsWaitingForCalls);
            this.ribbonPanel9.Text = "";

            this.txtAgentsWaitingForCalls.AllowTextEdit = false;
            this.txtAgentsWaitingForCalls.Text = "Agents Waiting For Calls:";
            this.txtAgentsWaitingForCalls.TextBoxText = "";
            this.txtAgentsWaitingForCalls.TextBoxWidth = 47;

            this.ribbonTab2.Panels.Add(this.ribbonbManageCallLists);
            this.ribbonTab2.Panels.Add(this.ribbonPanel10);
            this.ribbonTab2.Panels.Add(this.ribbonPanel4);
            this.ribbonTab2.Panels.Add(this.ribbonPanel19);
            this.ribbonTab2.Panels.Add(this.ribbonPanel20);
            this.ribbonTab2.Text = "Call Lists Management";

            this.ribbonbManageCallLists.ButtonMoreEnabled = false;
            this.ribbonbManageCallLists.Items.Add(this.rbManageCallLists);
            this.ribbonbManageCallLists.Text = "";

            this.rbManageCallLists.Image = ((System.Drawing.Image)(resources.GetObject("rbManageCallLists.Image")));
            this.rbManageCallLists.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbManageCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbManageCallLists.SmallImage")));
            this.rbManageCallLists.Text = "Manage Call Lists";
            this.rbManageCallLists.Click += new System.EventHandler(this.rbManageCallLists_Click);

            this.ribbonPanel10.ButtonMoreVisible = false;
            this.ribbonPanel10.Items.Add(this.rbBackedCallLists);
            this.ribbonPanel10.Text = "";

            this.rbBackedCallLists.Image = ((System.Drawing.Image)(resources.GetObject("rbBackedCallLists.Image")));
            this.rbBackedCallLists.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbBackedCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBackedCallLists.SmallImage")));
            this.rbBackedCallLists.Text = "Backed Up Call Lists";
            this.rbBackedCallLists.Click += new System.EventHandler(this.rbBackedCallLists_Click);

            this.ribbonPanel4.ButtonMoreVisible = false;
            this.ribbonPanel4.Items.Add(this.rbSearchCallLists);
            this.ribbonPanel4.Text = "";

            this.rbSearchCallLists.Image = ((System.Drawing.Image)(resources.GetObject("rbSearchCallLists.Image")));
            this.rbSearchCallLists.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbSearchCallLists.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSearchCallLists.SmallImage")));
            this.rbSearchCallLists.Text = "Search Call Lists";
            this.rbSearchCallLists.Click += new System.EventHandler(this.rbSearchCallLists_Click);

            this.ribbonPanel19.ButtonMoreEnabled = false;
            this.ribbonPanel19.ButtonMoreVisible = false;
            this.ribbonPanel19.Items.Add(this.rbCampaigns);
            this.ribbonPanel19.Text = "";

            this.rbCampaigns.Image = ((System.Drawing.Image)(resources.GetObject("rbCampaigns.Image")));
            this.rbCampaigns.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbCampaigns.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbCampaigns.SmallImage")));
            this.rbCampaigns.Text = "Campaigns";
            this.rbCampaigns.Click += new System.EventHandler(this.rbCampaigns_Click);

            this.ribbonPanel20.ButtonMoreEnabled = false;
            this.ribbonPanel20.ButtonMoreVisible = false;
            this.ribbonPanel20.Items.Add(this.rbScheduling);
            this.ribbonPanel20.Text = "";

            this.rbScheduling.Image = ((System.Drawing.Image)(resources.GetObject("rbScheduling.Image")));
            this.rbScheduling.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbScheduling.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbScheduling.SmallImage")));
            this.rbScheduling.Text = "Call List Scheduling";
            this.rbScheduling.Click += new System.EventHandler(this.rbScheduling_Click);

            this.ribbonTab3.Panels.Add(this.ribbonPanel11);
            this.ribbonTab3.Panels.Add(this.ribbonPanel5);
            this.ribbonTab3.Panels.Add(this.ribbonPanel12);
            this.ribbonTab3.Panels.Add(this.ribbonPanel15);
            this.ribbonTab3.Text = "Agent Performance";

            this.ribbonPanel11.ButtonMoreVisible = false;
            this.ribbonPanel11.Items.Add(this.rbAgentPerformanceGrid);
            this.ribbonPanel11.Text = "";

            this.rbAgentPerformanceGrid.Image = ((System.Drawing.Image)(resources.GetObject("rbAgentPerformanceGrid.Image")));
            this.rbAgentPerformanceGrid.MinimumSize = new System.Drawing.Size(200, 0);
            this.rbAgentPerformanceGrid.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAgentPerformanceGrid.SmallImage")));
            this.rbAgentPerformanceGrid.Text = "Agent Performance Grid";
            this.rbAgentPerformanceGrid.Click += new System.EventHandler(this.rbAgentPerformanceGrid_Click);

            this.ribbonPanel5.ButtonMoreVisible = false;
            this.ribbonPanel5.Items.Add(this.rbAgentGroupsPdAlg);
            this.ribbonPanel5.Text = "";

            this.rbAgentGroupsPdAlg.Image = ((System.Drawing.Image)(resources.GetObject("rbAgentGroupsPdAlg.Image")));
            this.rbAgentGroupsPdAlg.MinimumSize = new System.Drawing.Size(300, 0);
            this.rbAgentGroupsPdAlg.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAgentGroupsPdAlg.SmallImage")));
            this.rbAgentGroupsPdAlg.Text = "Agent Groups/Predictive Dialing Algorithm";
            this.rbAgentGroupsPdAlg.Click += new System.EventHandler(this.rbAgentGroupsPdAlg_Click);

            this.ribbonPanel12.ButtonMoreVisible = false;
            this.ribbonPanel12.Items.Add(this.ribbonButton4);
            this.ribbonPanel12.Text = "";

            this.ribbonButton4.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.Image")));
            this.ribbonButton4.MinimumSize = new System.Drawing.Size(200, 0);
            this.ribbonButton4.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.SmallImage")));
            this.ribbonButton4.Text = "View Agents";
            this.ribbonButton4.Click += new System.EventHandler(this.ribbonButton4_Click);

            this.ribbonPanel15.ButtonMoreVisible = false;
            this.ribbonPanel15.Items.Add(this.rbAdministrateAgents);
            this.ribbonPanel15.Text = "";

            this.rbAdministrateAgents.Image = ((System.Drawing.Image)(resources.GetObject("rbAdministrateAgents.Image")));
            this.rbAdministrateAgents.MinimumSize = new System.Drawing.Size(200, 0);
            this.rbAdministrateAgents.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAdministrateAgents.SmallImage")));
            this.rbAdministrateAgents.Text = "Agent/CCM Administration";
            this.rbAdministrateAgents.Click += new System.EventHandler(this.rbAdministrateAgents_Click);

            this.ribbonTab4.Panels.Add(this.ribbonPanel3);
            this.ribbonTab4.Text = "Call Records/System Reports";

            this.ribbonPanel3.ButtonMoreVisible = false;
            this.ribbonPanel3.Items.Add(this.rbCallRecordsReports);
            this.ribbonPanel3.Text = "";

            this.rbCallRecordsReports.Image = ((System.Drawing.Image)(resources.GetObject("rbCallRecordsReports.Image")));
            this.rbCallRecordsReports.MinimumSize = new System.Drawing.Size(230, 0);
            this.rbCallRecordsReports.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbCallRecordsReports.SmallImage")));
            this.rbCallRecordsReports.Text = "Call Records/System Reports";
            this.rbCallRecordsReports.Click += new System.EventHandler(this.rbCallRecordsReports_Click);

            this.rbTabSystemSettings.Panels.Add(this.ribbonPanel14);
            this.rbTabSystemSettings.Panels.Add(this.ribbonPanel13);
            this.rbTabSystemSettings.Panels.Add(this.ribbonPanel16);
            this.rbTabSystemSettings.Panels.Add(this.ribbonPanel17);
            this.rbTabSystemSettings.Text = "System Settings";

            this.ribbonPanel14.ButtonMoreVisible = false;
            this.ribbonPanel14.Items.Add(this.rbEmailManager);
            this.ribbonPanel14.Text = "";

            this.rbEmailManager.Image = ((System.Drawing.Image)(resources.GetObject("rbEmailManager.Image")));
            this.rbEmailManager.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbEmailManager.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEmailManager.SmallImage")));
            this.rbEmailManager.Text = "Email Manager";
            this.rbEmailManager.Click += new System.EventHandler(this.rbEmailManager_Click);

            this.ribbonPanel13.ButtonMoreEnabled = false;
            this.ribbonPanel13.ButtonMoreVisible = false;
            this.ribbonPanel13.Items.Add(this.rbSettings);
            this.ribbonPanel13.Text = "";

            this.rbSettings.Image = ((System.Drawing.Image)(resources.GetObject("rbSettings.Image")));
            this.rbSettings.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbSettings.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSettings.SmallImage")));
            this.rbSettings.Text = "Settings";
            this.rbSettings.Click += new System.EventHandler(this.rbSettings_Click);

            this.ribbonPanel16.ButtonMoreVisible = false;
            this.ribbonPanel16.Items.Add(this.rbAgentScriptsLabels);
            this.ribbonPanel16.Text = "";

            this.rbAgentScriptsLabels.Image = ((System.Drawing.Image)(resources.GetObject("rbAgentScriptsLabels.Image")));
            this.rbAgentScriptsLabels.MinimumSize = new System.Drawing.Size(120, 0);
            this.rbAgentScriptsLabels.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAgentScriptsLabels.SmallImage")));
            this.rbAgentScriptsLabels.Text = "Agent Scripts";
            this.rbAgentScriptsLabels.Click += new System.EventHandler(this.rbAgentScriptsLabels_Click);

            this.ribbonPanel17.ButtonMoreVisible = false;
            this.ribbonPanel17.Items.Add(this.rbCustomFields);
            this.ribbonPanel17.Text = "";

            this.rbCustomFields.Image = ((System.Drawing.Image)(resources.GetObject("rbCustomFields.Image")));
            this.rbCustomFields.MinimumSize = new System.Drawing.Size(200, 0);
            this.rbCustomFields.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbCustomFields.SmallImage")));
            this.rbCustomFields.Text = "Custom Labels (Agent Interface)";
            this.rbCustomFields.Click += new System.EventHandler(this.rbCustomFields_Click);

            this.rbTools.Panels.Add(this.ribbonPanel18);
            this.rbTools.Text = "Tools";

            this.ribbonPanel18.ButtonMoreVisible = false;
            this.ribbonPanel18.Items.Add(this.rbInstantMessaging);
            this.ribbonPanel18.Text = "";

            this.rbInstantMessaging.Image = ((System.Drawing.Image)(resources.GetObject("rbInstantMessaging.Image")));
            this.rbInstantMessaging.MinimumSize = new System.Drawing.Size(160, 0);
            this.rbInstantMessaging.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbInstantMessaging.SmallImage")));
            this.rbInstantMessaging.Text = "Instant Messaging";
            this.rbInstantMessaging.Click += new System.EventHandler(this.rbInstantMessaging_Click);

            this.tmrGraphCallRecords.Interval = 60000;
            this.tmrGraphCallRecords.Tick += new System.EventHandler(this.tmrGraphCallRecords_Tick_1);

            this.tmrAgentStatus.Interval = 2500;
            this.tmrAgentStatus.Tick += new System.EventHandler(this.tmrAgentStatus_Tick_1);

            this.tmrActiveChannels.Interval = 2500;
            this.tmrActiveChannels.Tick += new System.EventHandler(this.tmrActiveChannels_Tick);

            this.ribbonOrbOptionButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonOrbOptionButton1.Image")));
            this.ribbonOrbOptionButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonOrbOptionButton1.SmallImage")));
            this.ribbonOrbOptionButton1.Text = "ribbonOrbOptionButton1";

            this.tmrCheckDaysLeft.Enabled = true;
            this.tmrCheckDaysLeft.Interval = 3600000;
            this.tmrCheckDaysLeft.Tick += new System.EventHandler(this.tmrCheckDaysLeft_Tick);

            this.tmrCheckIM.Interval = 15000;
            this.tmrCheckIM.Tick += new System.EventHandler(this.tmrCheckIM_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 791);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ribbon1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtStatusPerfAgent);
            this.Controls.Add(this.mnMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnMain;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrileDor Call Center Manager Dashboard - Version 6.0.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.mnMain.ResumeLayout(false);
            this.mnMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which writes the logout entry.
            Close();
        }

        private void RegisterWithIPPBX()
        {
        }

        /// <summary>
        /// Get the mac address of the machine 
        /// </summary>
        /// <returns>String.  Machine mac address</returns>
        private string GetMACAddress()
        {
            // Returns the physical address of the first adapter, in the order
            // GetAllNetworkInterfaces lists them, whose address text is not empty;
            // PhysicalAddress.ToString gives hex digits with no separators. With no adapters the
            // result is an empty string. When adapters exist but every one has an empty address,
            // the loop finds nothing and null is returned.
            NetworkInterface[] nics;
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            string sMacAddress = null;

            nics = NetworkInterface.GetAllNetworkInterfaces();

            if ((nics == null) || (nics.Length < 1))
            {
                sMacAddress = "";
            }
            else
            {
                foreach (NetworkInterface adapter in nics)
                {
                    // Adapters such as loopback report an empty address and are skipped; break
                    // keeps the first match.
                    if (string.Compare(adapter.GetPhysicalAddress().ToString(), "") != 0)
                    {
                        sMacAddress = adapter.GetPhysicalAddress().ToString();
                        break;
                    }
                }
            }

            return sMacAddress;
        }
		
		/// <summary>
        /// Check if there is a valid license with only one Agent Interface allowed
        /// If license already exists for more than one instance then we do not need to run another instance of Agent Interface   
        /// </summary>
        private bool CheckDBLicenseForAgentInterfaceInstance()
        {
            // Reads the Max column from the first row of Adi and compares it with a fixed marker.
            // On a match the user is asked to launch the dialer first, the form is closed, and
            // false tells Form1_Shown to stop. Any other value, including an empty one, passes. If
            // Adi has no rows, Rows[0] throws.
            bool bSuccessful;
            string sMacAddress = null;
            string sReadLicense;
            DataTable dtRecordInstance;
            CDataAccessLayer pDataAccessLayerCheckForInstance;

            sMacAddress = "";
            dtRecordInstance = null;
            pDataAccessLayerCheckForInstance = new CDataAccessLayer();
            dtRecordInstance = pDataAccessLayerCheckForInstance.DataAccess("SELECT Max FROM Adi", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];

            sReadLicense = dtRecordInstance.Rows[0]["Max"].ToString();

            if (string.Compare(sReadLicense, "EEEE") == 0)
            {
                MessageBox.Show(this, "Please launch the Predictive Dialer before launching your Call Center Manager/Dashboard.", "PrileDor - Dialer", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.Close();
                bSuccessful = false;
            }
            else
            {
                bSuccessful = true;
            }

            return (bSuccessful);
        }
		
		/// <summary>
		/// Built SQL String 
		/// </summary>
		/// <param name="sAppendString">Append SQL Update</param>
        private void AppendToSQLString(string sAppendString)
        {
            // Plain concatenation with no separator, so each piece must carry its own commas and
            // spacing; callers set m_AppendedSQLString to empty before the first piece.
            m_AppendedSQLString = m_AppendedSQLString + sAppendString;
        }
		
		/// <summary>
		/// Add HuntStrategy to Agent Groups if, there is not already in the Agent Groups fields 
		/// If the fields does not exist then ADD the Field 
		/// </summary>
		private void CheckAndCreateHuntStrategyAgentGroups()
        {
            // Looks up the HuntStrategy column of AgentGroups in INFORMATION_SCHEMA.Columns. An
            // empty result means the column is missing, and it is added as a nullable
            // NVARCHAR(50), so existing rows get NULL. A second run finds the column and does
            // nothing.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'AgentGroups' AND COLUMN_NAME = 'HuntStrategy'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.AgentGroups ADD HuntStrategy NVARCHAR(50) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }

		
		/// <summary>
		/// Add extra Field in Call Records - Disposition
		/// If already exist remain unchanged, if not, ADD field 
		/// </summary>
		private void CheckAndCreateDispositionFieldInCallRecords()
        {
            // Same check-then-add pattern for a nullable Disposition column on CallRecords; when
            // the column already exists, the table is left untouched.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'CallRecords' AND COLUMN_NAME = 'Disposition'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.CallRecords ADD Disposition NVARCHAR(100) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }

		
		/// <summary>
        /// Check the agent extension assignment field in AISRecords and also in AISRecordsBackupTable
		/// If already exist remain unchanged, if not, ADD field 
		/// </summary>
		private void CheckAndCreateAgentExtensionAssignmentInAISRecords()
        {
            // Runs two independent checks, one for AISRecords and one for AISRecordsBackupTable,
            // so a database that already has AgentAssignedExt in one table gets it added only to
            // the other.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'AISRecords' AND COLUMN_NAME = 'AgentAssignedExt'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.AISRecords ADD AgentAssignedExt NVARCHAR(5) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }

            // The same access object and result variable are reused here, because the first result
            // is no longer needed.
            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'AISRecordsBackupTable' AND COLUMN_NAME = 'AgentAssignedExt'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.AISRecordsBackupTable ADD AgentAssignedExt NVARCHAR(5) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }

		
		/// <summary>
		/// Create the Dispositions fields CallRule and WaitDays 
		/// If already exist remain unchanged, if not, ADD field 
		/// </summary>
		private void CheckAndCreaterCallRuleDaysDispositionFields()
        {
            // Only CallRule is checked. When it is missing, CallRule and WaitDays are both added,
            // each with its own ALTER TABLE; a database that already has CallRule gets no WaitDays
            // check at all.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'Dispositions' AND COLUMN_NAME = 'CallRule'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.Dispositions ADD CallRule NVARCHAR(100) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.Dispositions ADD WaitDays NVARCHAR(3) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }

		
		/// <summary>
		/// Check if the CallCenterManagerFlag exist, if not, create Indicator
		/// If already exist remain unchanged, if not, ADD field 
		/// </summary>
		private void CheckAndCreateCallCenterManagerIndicatorField()
        {
            // Form1_Shown calls this before its first query that filters Agents on
            // CallCenterManagerFlag, because that query would fail on a database without the
            // column.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'Agents' AND COLUMN_NAME = 'CallCenterManagerFlag'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                // Create the new Agents fields 
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.Agents ADD CallCenterManagerFlag TINYINT NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }

		
		/// <summary>
        /// Add the Campaign Caller ID field to the Campaigns table
		/// If already exist remain unchanged, if not, ADD field 
		/// </summary>
		private void CheckAndCreateCampaignCallerIDField()
        {
            // Adds a nullable CampaignCallerID of up to 25 characters to Campaigns when the lookup
            // finds none.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'Campaigns' AND COLUMN_NAME = 'CampaignCallerID'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.Campaigns ADD CampaignCallerID NVARCHAR(25) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }
		
		/// <summary>
		///     Reprocessing CallRecords in CallLists for Disconnected Calls etc 
		/// </summary>
		private void CheckAndCreateCallListReprocessedFlag()
        {
            // Adds a one-character CallListReprocessed column to CallLists when it is missing; the
            // backup table is handled separately by the next helper.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'CallLists' AND COLUMN_NAME = 'CallListReprocessed'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                // Create CallLists Reprocessed field 
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.CallLists ADD CallListReprocessed NVARCHAR(1) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }
		
		/// <summary>
		///     Reprocessing CallRecords to CallListsBackup for Disconnected Calls etc 
		/// </summary>
		private void CheckAndCreateCallListBackupReprocessedFlag()
        {
            // Mirror of the previous helper for CallListsBackupTable, checked on its own so that
            // each table is brought up to date independently.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'CallListsBackupTable' AND COLUMN_NAME = 'CallListReprocessed'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                // Create the new Field to reprocess Backed up CallLists 
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.CallListsBackupTable ADD CallListReprocessed NVARCHAR(1) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            
        }
		
		/// <summary>
		/// Check if the ignore Dispositions while Reprocessing the CallLists setting is there, if not, create field 
		/// </summary>
		private void CheckAndCreateConfigurationSettingIgnoreDispositionOnReprocess()
        {
            // Adds a nullable Disposition column of 50 characters to ConfigurationSettings when it
            // is missing.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'ConfigurationSettings' AND COLUMN_NAME = 'Disposition'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                // Create the new field to Reprocess Call List that have Dispositions 
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.ConfigurationSettings ADD Disposition NVARCHAR(50) NULL");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }
		
		/// <summary>
		/// Create a new field in the Configuration Settings for Minimum Delay Between Disconnected Calls which has the default value of 0 seconds
		/// </summary>
		private void CheckAndCreateMinimumMarginDelayBetweenCallsAfterDisconnect()
        {
            // The new column is NOT NULL with a default, so SQL Server fills every existing
            // ConfigurationSettings row with '0' while adding it; a nullable column would have
            // left those rows NULL.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'ConfigurationSettings' AND COLUMN_NAME = 'MinDelayBetweenDisconnectedCalls'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("ALTER TABLE dbo.ConfigurationSettings ADD MinDelayBetweenDisconnectedCalls NVARCHAR(3) NOT NULL DEFAULT '0'");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }

        }
		
		/// <summary>
		/// Create Scheduling Table 
		/// If already exist remain unchanged, if not, ADD table 
		/// </summary>
		private void CheckAndCreateSchedulingTable()
        {
            // Filtering INFORMATION_SCHEMA.Columns on the table name alone returns one row per
            // column, so zero rows means the Scheduling table does not exist at all.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            pDataAccessLayerGetSchemaInfo = null;
            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'Scheduling'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                // The CREATE TABLE text is built piece by piece. Each piece ends with the comma or
                // parenthesis the next one needs, and the last column has no trailing comma.
                AppendToSQLString("CREATE TABLE [dbo].[Scheduling](");
                AppendToSQLString("[ID] [int] IDENTITY(1,1) NOT NULL,");
                AppendToSQLString("[CallList] [nvarchar](50) NULL,");
                AppendToSQLString("[Action] [nvarchar](60) NULL,");
                AppendToSQLString("[Disposition] [nvarchar](100) NULL,");
                AppendToSQLString("[Occurrence] [nvarchar](10) NULL,");
                AppendToSQLString("[Day] [nvarchar](15) NULL,");
                AppendToSQLString("[Time] [nvarchar](15) NULL");
                AppendToSQLString(") ON [PRIMARY]");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }

        }
		
		/// <summary>
		/// Create Agent Interface Options for the language 
		/// If already exist remain unchanged, if not, ADD table & option
		/// </summary>
		private void CheckAndCreateAgentInterfaceLanguageTable()
        {
            // Creates AgentInterfaceLanguage when no columns are listed for it, then seeds it with
            // one English row.
            CDataAccessLayer pDataAccessLayer = null;
            DataSet dSetGetSchemaInfo = null;
            string sAppendString = null;

            dSetGetSchemaInfo = null;
            pDataAccessLayer = null;
            sAppendString = "";

            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayer = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayer.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'AgentInterfaceLanguage'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("CREATE TABLE [dbo].[AgentInterfaceLanguage](");
                AppendToSQLString("[ID] [int] IDENTITY(1,1) NOT NULL,");
                AppendToSQLString("[Language] [nvarchar](100) NULL");
                AppendToSQLString(") ON [PRIMARY]");
                pDataAccessLayer.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                // The seed row is inserted only in the branch that created the table, so reruns
                // never add duplicates. It is sent with iBrivoLiaDBUpdate, whereas the DDL above
                // used iBrivoLiaDB.
                sAppendString = "INSERT INTO AgentInterfaceLanguage (Language) VALUES ('English')";
                pDataAccessLayer.DataAccess(sAppendString, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
            }
        }
		
		/// <summary>
		/// Create Instant Messaging Table if there is not one
		/// </summary>
		private void CheckAndCreateInstantMessagingTable()
        {
            // The columns created here are the ones CheckForInstantMessages selects and filters
            // on, and Form1_Shown runs this before its first message poll.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            dSetGetSchemaInfo = null;
            pDataAccessLayerGetSchemaInfo = null;

            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'InstantMessaging'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("CREATE TABLE [dbo].[InstantMessaging](");
                AppendToSQLString("[ID] [int] IDENTITY(1,1) NOT NULL,");
                AppendToSQLString("[MessageDateTime] [datetime] NULL,");
                AppendToSQLString("[FromAgent] [nvarchar](10) NULL,");
                AppendToSQLString("[ToAgent] [nvarchar](10) NULL,");
                AppendToSQLString("[Message] [nvarchar](512) NULL");
                AppendToSQLString(") ON [PRIMARY]");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }
		
		/// <summary>
		/// Create Company Information Table if there is none 
		/// </summary>
		private void CheckAndCreateCompanyInformationTable()
        {
            // Creates an empty CompanyInformation table when none exists; no row is inserted.
            CDataAccessLayer pDataAccessLayerGetSchemaInfo;
            DataSet dSetGetSchemaInfo = null;

            dSetGetSchemaInfo = null;
            pDataAccessLayerGetSchemaInfo = null;

            dSetGetSchemaInfo = new DataSet();
            pDataAccessLayerGetSchemaInfo = new CDataAccessLayer();

            dSetGetSchemaInfo = pDataAccessLayerGetSchemaInfo.DataAccess("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'CompanyInformation'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetGetSchemaInfo.Tables["dsRecords"].Rows.Count == 0)
            {
                m_AppendedSQLString = "";
                AppendToSQLString("CREATE TABLE [dbo].[CompanyInformation](");
                AppendToSQLString("[Id] [int] IDENTITY(1,1) NOT NULL,");
                AppendToSQLString("[CompanyName] [nvarchar](150) NULL,");
                AppendToSQLString("[Address] [nvarchar](300) NULL,");
                AppendToSQLString("[City] [nvarchar](150) NULL,");
                AppendToSQLString("[StateProvince] [nvarchar](150) NULL,");
                AppendToSQLString("[Country] [nvarchar](150) NULL");
                AppendToSQLString(") ON [PRIMARY]");
                pDataAccessLayerGetSchemaInfo.DataAccess(m_AppendedSQLString, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
        }
		
		/// <summary>
		/// Add Login/Logout Activities to Database where User are CCM Agents
		/// </summary>
		/// <param name="sExtension"></param>
		/// <param name="sActivityDateTime"></param>
		/// <param name="sActivity"></param>
		/// <param name="sRecordID"></param>
		private void InsertIntoActivityLog(string sExtension, string sActivityDateTime, string sActivity, string sRecordID)
        {
            // Nothing is written unless a manager logged in, which is when sCCMAgentExtension is
            // set. The sExtension parameter hides the field of the same name, so the value logged
            // is whatever the caller passes. Extension and RecordID go into the statement
            // unquoted, as numbers, while the date text and the activity are quoted. Any error is
            // dropped, so logging never stops login or closing.
            CDataAccessLayer pDataAccessLayerInstance = null;

            try
            {
                if (string.Compare(sCCMAgentExtension, "") != 0)
                {
                    pDataAccessLayerInstance = new CDataAccessLayer();

                    pDataAccessLayerInstance.DataAccess("INSERT INTO AgentsActivityLog (Extension, ActivityDateTime, Activity, RecordID) VALUES (" + sExtension + ",'" + sActivityDateTime + "','" + sActivity + "'," + sRecordID + ")", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
            }
            catch (Exception ex)
            {
            }
        }
		
		/// <summary>
		///     Preform first time start up of the Dashboard
		/// </summary>
		private void Form1_Shown(object sender, EventArgs e)
        {
            // Runs once, when the window first appears after the constructor. Each early exit
            // closes the form and returns before bSystemInit is set and before any polling timer
            // other than tmrCheckDaysLeft is enabled.
            LogIn pLogIn = null;
            DataSet dALHRecords;
            LoadingPleaseWait pLoadingPleaseWait = null;
            DataSet dALHRecordsContainState = null;
            CCMConfigurationFile pCCMConfigurationFile;
            CDataAccessLayer pDataAccessLayerGetCountryCode = null;
            pCCMConfigurationFile = null;
            dALHRecords = null;
            pLogIn = null;
            CDataAccessLayer pDataAccessLayerInstance;
            AppSettingsReader configurationAppSettings;
            string sURL = null;

            configurationAppSettings = null;
            sURL = "";

            sTotalChannels = "";
            pLoadingPleaseWait = new LoadingPleaseWait();
            // The splash is shown first, and DoEvents runs twice so it paints before the blocking
            // database calls below.
            pLoadingPleaseWait.Show();
            Application.DoEvents();
            Application.DoEvents();

            try
            {
                dALHRecordsContainState = new DataSet();
                pDataAccessLayerGetCountryCode = new CDataAccessLayer();
                // Probe query. Any exception here, such as an unreachable server, is treated as a
                // wrong connection setting: the configuration dialog opens and the dashboard
                // closes instead of continuing.
                dALHRecordsContainState = pDataAccessLayerGetCountryCode.DataAccess("Select * FROM ChannelStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                int dtRows = dALHRecordsContainState.Tables["dsRecords"].Rows.Count;
            }
            catch (Exception ex)
            {
                Application.DoEvents();
                MessageBox.Show(this, "Your Dialer/Predictive Dialer Call Center Manager needs to be configured to point at the SQL database on your Predictive Dialer/Dialer computer please make this change on the configuration form and restart the Dialer/Predictive Dialer Dashboard.", "PrileDor - Dialer", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Application.DoEvents();
                pCCMConfigurationFile = new CCMConfigurationFile();
                pCCMConfigurationFile.ShowDialog();
                Close();
                return;
            }

            // Stops here when the marker check failed; that method has already closed the form.
            if (!CheckDBLicenseForAgentInterfaceInstance())
                return;

            // Must come before the next query, which filters on the column this adds.
            CheckAndCreateCallCenterManagerIndicatorField();
            dALHRecordsContainState = new DataSet();
            pDataAccessLayerInstance = new CDataAccessLayer();

            dALHRecordsContainState = pDataAccessLayerInstance.DataAccess("SELECT Extension FROM Agents WHERE LoginRequired=1 AND CallCenterManagerFlag=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            // Login is required only when at least one agent has both LoginRequired=1 and
            // CallCenterManagerFlag=1. Otherwise sCCMAgentExtension stays empty and the dashboard
            // opens without asking.
            if (dALHRecordsContainState.Tables["dsRecords"].Rows.Count >= 1)
            {
                // Check login
                pLogIn = new LogIn();

                // The same LogIn dialog is shown again after each failed attempt. The loop ends
                // only on a match or on cancel, and cancel closes the dashboard.
                while (true)
                {
                    pLogIn.ShowDialog();

                    if (pLogIn.bCancelled)
                    {
                        Close();
                        return;
                    }

                    dALHRecords = new DataSet();
                    // Single quotes in the typed username and password are doubled before they are
                    // placed inside the literals, and a null from the dialog becomes an empty
                    // string.
                    dALHRecords = pDataAccessLayerInstance.DataAccess("SELECT Extension FROM Agents WHERE LoginRequired=1 AND CallCenterManagerFlag=1 AND Username='" +
                        (pLogIn.sUsername ?? "").Replace("'", "''") + "' AND Password='" + (pLogIn.sPassword ?? "").Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                    if (dALHRecords.Tables["dsRecords"].Rows.Count > 0)
                        break;
                    else
                    {
                        MessageBox.Show(this, "The username or password you entered does not match, please try again.", "PrileDor - Dialer", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // The first matching row supplies the manager extension used by the pages and by
                // the activity log.
                sCCMAgentExtension = dALHRecords.Tables["dsRecords"].Rows[0]["Extension"].ToString();
                InsertIntoActivityLog(sCCMAgentExtension, System.DateTime.Now.ToString(), "Login", "0");
            }

            // These timers start before the schema updates and the first refresh below. The
            // DoEvents calls that follow pump the message loop, so their ticks can run during the
            // rest of the setup.
            tmrCheckIM.Enabled = true;

            tmrChannelSatus.Enabled = true;
            tmrAgentStatus.Enabled = true;
            tmrStartStopButtonStatus.Enabled = true;

            // The counters show 0 until the first refreshes fill them.
            txtTotalCalls.TextBoxText = "0";
            txtCPM.TextBoxText = "0";
            txtActiveChannels.TextBoxText = "0";
            txtAgentsWaitingForCalls.TextBoxText = "0";
            txtStatusPerfAgent.Text = "Loading Database";

            // Schema upgrades run on every start. Each one checks first, so on an up-to-date
            // database they only issue lookups, and they come before the first refreshes that read
            // the tables and columns they add.
            CheckAndCreaterCallRuleDaysDispositionFields();
            CheckAndCreateCompanyInformationTable();
            CheckAndCreateInstantMessagingTable();
            CheckAndCreateCampaignCallerIDField();
            CheckAndCreateDispositionFieldInCallRecords();
            CheckAndCreateSchedulingTable();
            CheckAndCreateAgentExtensionAssignmentInAISRecords();
            CheckAndCreateConfigurationSettingIgnoreDispositionOnReprocess();
            CheckAndCreateCallListReprocessedFlag();
            CheckAndCreateCallListBackupReprocessedFlag();
            CheckAndCreateHuntStrategyAgentGroups();
            CheckAndCreateMinimumMarginDelayBetweenCallsAfterDisconnect();
            CheckAndCreateAgentInterfaceLanguageTable();
            Application.DoEvents();
            GetChannelStatusRecords();
            txtStatusPerfAgent.Text = "Loading Records";
            Application.DoEvents();

            // First fill of calls per minute, the status line, the total and the messages; bOnLoad
            // true treats existing messages as already read.
            GraphCallRecordsStatusInfo();
            GetCountersAndStatus();
            CheckForInstantMessages(true);

            txtStatusPerfAgent.Text = "Check 3CX";
            Application.DoEvents();

            Check3CXConnection();

            txtStatusPerfAgent.Text = "Loading";
            Application.DoEvents();

            bSystemInit = true;

            // The minute timer starts only after GraphCallRecordsStatusInfo has filled the box
            // once.
            tmrGraphCallRecords.Enabled = true;

            configurationAppSettings = new System.Configuration.AppSettingsReader();
            sURL = "";

            // Copied from the access object used for the login and Agents queries, for the
            // dispositions dialogs.
            sDBDispositionConn = pDataAccessLayerInstance.sReturnDBDispositionConn;

            Application.DoEvents();

            bStartCalls.Text = "Start Calls";
            // Enabled here, but tmrStartStopButtonStatus resets both the start and stop buttons
            // from SystemStartStopFlag within about five seconds.
            bStartCalls.Enabled = true;

            // Shows the overview page as the first MDI child.
            LoadFirstChildPage();
            // Active-channel polling starts only once the first page is shown.
            tmrActiveChannels.Enabled = true;

            pLoadingPleaseWait.Close();

            // The caption is saved last, after all setup, as the base text that
            // tmrCheckDaysLeft_Tick appends trial notices to.
            sCurrentFormHeadingText = Text;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the logout entry; InsertIntoActivityLog ignores it when nobody logged in. Errors
        /// are dropped, so closing is never blocked.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                System.DateTime dt = System.DateTime.Now;

                InsertIntoActivityLog(sCCMAgentExtension, dt.ToString(), "Logout", "0");

                if (!bSystemInit)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void GetChannelStatusRecords()
        {
            try
            {
            }
            catch (Exception ex)
            {
            }
        }

        private void SetMaxAgentInterfaces(int iAmountOfChannels)
        {
            string sEncodeString;
            int i = 0;
            int iDigit;
            string sIntValue = null;
            sEncodeString = null;
            CDataAccessLayer pDataAccessLayerEngine = null;

            try
            {
                sIntValue = iAmountOfChannels.ToString();
                sEncodeString = "";
                pDataAccessLayerEngine = new CDataAccessLayer();

                for (i = 0; i < sIntValue.Length; i++)
                {
                    // Assigning a char to an int gives its character code. Subtracting 48, the
                    // code of '0', in the switch turns '0' to '9' into 0 to 9; a leading minus
                    // sign still gets the U prefix but matches no case.
                    iDigit = sIntValue[i];

                    if (i == 0)
                    {
                        sEncodeString = sEncodeString + "U";
                    }

                    if (i == 1)
                    {
                        sEncodeString = sEncodeString + "I";
                    }
                    else if (i == 2)
                    {
                        sEncodeString = sEncodeString + "Z";
                    }

                    switch (iDigit - 48)
                    {
                        case 0:
                            sEncodeString = sEncodeString + "HGT5";
                            break;
                        case 1:
                            sEncodeString = sEncodeString + "AS4R";
                            break;
                        case 2:
                            sEncodeString = sEncodeString + "N6WE";
                            break;
                        case 3:
                            sEncodeString = sEncodeString + "FR01";
                            break;
                        case 4:
                            sEncodeString = sEncodeString + "BCF2";
                            break;
                        case 5:
                            sEncodeString = sEncodeString + "DCS8";
                            break;
                        case 6:
                            sEncodeString = sEncodeString + "S224";
                            break;
                        case 7:
                            sEncodeString = sEncodeString + "KLP3";
                            break;
                        case 8:
                            sEncodeString = sEncodeString + "JXQ9";
                            break;
                        case 9:
                            sEncodeString = sEncodeString + "T4HV";
                            break;
                    }
                }

                pDataAccessLayerEngine.DataAccess("UPDATE Adi SET Max='" + sEncodeString + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Replaces the whole ChannelStatus table with one idle row per channel, ChannelIDs 1 to
        /// iAmountOfChannels; for 3 that gives rows 1, 2 and 3. A zero or negative count leaves the
        /// table empty. Each insert is a separate call with its errors dropped, so a failure part
        /// way leaves only the rows inserted so far.
        /// </summary>
        private void AddChannelStatusRecords(int iAmountOfChannels)
        {
            int i;
            CDataAccessLayer pDataAccessLayerEngine = null;

            try
            {
                pDataAccessLayerEngine = new CDataAccessLayer();

                pDataAccessLayerEngine.DataAccess("DELETE From ChannelStatus", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                for (i = 1; i < iAmountOfChannels + 1; i++)
                {
                    // Every new row starts as EV_IDLE, with RecordId and EnquiryNoPerChannel at 0
                    // and the text columns set to 'none'.
                    pDataAccessLayerEngine.DataAccess("INSERT INTO ChannelStatus (ChannelID, RecordId, FirstName, EnquiryNoPerChannel, ChannelStatus, ASRText) VALUES (" + i.ToString() + ", 0, 'none', 0, 'EV_IDLE', 'none')", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                }
            }
            catch (Exception ex)
            {
            }
        }
		
		private void bResetCounters_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Validate the license activation against the activation server.
		/// </summary>
		/// <returns></returns>
		private bool CheckValidLicense()
        {
            // Picks one of several fixed keys at random, sends it with the MAC address to a remote
            // activation page, and accepts the answer only if it contains the token paired with
            // that key. Random.Next(1, 9) returns 1 to 8, so x - 1 runs from 0 to 7. A failed
            // download shows a connection message and returns false.
            string sLicenseNumber2 = null;
            string sLicenseNumberGenerated;
            bool bValidate = false;
            int x;
            string MACAddress2;
            object MACAddress1 = null;
            WebClient wConnectPrileDor = null;
            Random pRandomLicenseNumber = null;
            MACAddress2 = null;
            MACAddress1 = null;

            wConnectPrileDor = null;
            bValidate = false;

            sLicenseNumber2 = "";
            pRandomLicenseNumber = new Random();
            sLicenseNumberGenerated = pRandomLicenseNumber.Next(1, 9).ToString();
            x = int.Parse(sLicenseNumberGenerated);
            MACAddress2 = "";
            switch (x - 1)
            {
                case 0:
                    sLicenseNumber2 = "DF23KBN1M-DD1WE96FCG";
                    break;
                case 1:
                    sLicenseNumber2 = "BF80KBN8M-DC1WE97FCL";
                    break;
                case 2:
                    sLicenseNumber2 = "NF33KBN1M-DF1WE97FCK";
                    break;
                case 3:
                    sLicenseNumber2 = "QF56KBN5M-DJ1WE92FCC";
                    break;
                case 4:
                    sLicenseNumber2 = "KF98KBN1M-DK1WE92FCV";
                    break;
                case 5:
                    sLicenseNumber2 = "SF29KBN2M-DW1WE92FCB";
                    break;
                case 6:
                    sLicenseNumber2 = "JF90KBN2M-DQ1WE92FCS";
                    break;
                case 7:
                    sLicenseNumber2 = "DF23KEN3M-DZ1WE91FCE";
                    break;
                case 8:
                    sLicenseNumber2 = "ZF23KBN3M-DJ1WE99FCR";
                    break;
            }

            try
            {
                MACAddress1 = GetMACAddress();
                wConnectPrileDor = new WebClient();
                // The response text is kept whole; the checks below only search it for a
                // substring.
                MACAddress2 = wConnectPrileDor.DownloadString("http://www.callcenter-vendor.example/RegisterDialer.aspx?type=activate&value=" + MACAddress1.ToString() + "&res=" + sLicenseNumber2);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Please check your Internet connection and try again.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return bValidate;
            }

            // Each branch matches the key that was chosen and then looks for its paired token
            // anywhere in the response with IndexOf. An unmatched key or a missing token leaves
            // the result false.
            if (string.Compare("DF23KBN1M-DD1WE96FCG", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("WBD50B4VV-34W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("BF80KBN8M-DC1WE97FCL", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("DBD343BSV-45W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("NF33KBN1M-DF1WE97FCK", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("GBD70BCVW-67W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("QF56KBN5M-DJ1WE92FCC", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("NBD92BCVN-89W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("KF98KBN1M-DK1WE92FCV", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("CBD51BFDS-35W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("SF29KBN2M-DW1WE92FCB", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("KBD78BMKL-34W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("JF90KBN2M-DQ1WE92FCS", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("ABD42HJUL-67W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("DF23KEN3M-DZ1WE91FCE", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("MBD74JKSW-93W") != -1)
                {
                    bValidate = true;
                }
            }
            else if (string.Compare("ZF23KBN3M-DJ1WE99FCR", sLicenseNumber2) == 0)
            {
                if (MACAddress2.IndexOf("OBD68BCOP-45W") != -1)
                {
                    bValidate = true;
                }
            }
            return bValidate;
        }
		
		private void dgNavigation_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}
		
		private void bPreviousCallRecords_Click(object sender, EventArgs e)
		{
		}
		
		private void bNextCallRecords_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Removes every AISRecords row whose AISPhoneNumber equals a PhoneNumber in DoNotCallList.
		/// The correlated EXISTS tests each record against the list, so numbers must match exactly
		/// as stored. The completion message is shown whatever number of rows was deleted.
		/// </summary>
		private void bScrub_Click(object sender, EventArgs e)
		{
            CDataAccessLayer pDataAccessLayerRemove = null;
			
			pDataAccessLayerRemove = new CDataAccessLayer();
			pDataAccessLayerRemove.DataAccess("DELETE FROM AISRecords WHERE EXISTS ( SELECT PhoneNumber " + 
                                "FROM DoNotCallList " +
                                "WHERE DoNotCallList.PhoneNumber = AISRecords.AISPhoneNumber);", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
            MessageBox.Show(this, "Scrub is complete.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}
		
		private void tbInterface_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
        
		/// <summary>
		/// Every 15 seconds this refreshes the status line and the records total.
		/// GetCountersAndStatus drops its own errors, so the box here shows only what escapes it.
		/// </summary>
		private void tmrChannelSatus_Tick(object sender, EventArgs e)
		{
            Exception pExceptionObject = null;
			
			try
            {
				GetChannelStatusRecords();
				GetCountersAndStatus();
            }
			catch (Exception pExceptionObject_TryCatchVariable)
            {
                pExceptionObject = pExceptionObject_TryCatchVariable;
				MessageBox.Show(this, "Error: " + pExceptionObject.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				
			}
		}
		
		private void bImportRecords_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Public, so that other forms can start the import. The chosen CSV path and this form are
		/// handed to ImportDNC, which runs as a modal dialog owned by this window; cancelling the
		/// file dialog does nothing.
		/// </summary>
		public void bImportDNC_Click(object sender, EventArgs e)
		{
            OpenFileDialog pOpenFileDialog = null;
            ImportDNC pImportDNC = null;

            pOpenFileDialog = new OpenFileDialog();
			pOpenFileDialog.Title = "Import "; 

			pOpenFileDialog.Filter = "All files (*.csv)|*.csv";
			pOpenFileDialog.FilterIndex = 1;
			
			if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
				pImportDNC = new ImportDNC();
				pImportDNC.pForm = this;
				pImportDNC.pPath = pOpenFileDialog.FileName;
				pImportDNC.ShowDialog(this);
			}
		}
		
		private void supportToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // Process.Start with a web address opens it in the default browser; the other link
            // handlers below work the same way.
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/ContactUS.aspx");
		}
		
		private void manualToolStripMenuItem_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/Downloads/InstallationManual.rtf");
		}
		
		private void purcahseToolStripMenuItem_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/ContactUS.aspx");
		}
		
		private void websiteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.callcenter-vendor.example");
		}
		
		private void bVoIP_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://sipstation.com/");
		}
		
		private void tmrSIPRegistration_Tick(object sender, EventArgs e)
		{
            Exception pExceptionObject = null;
			
			try
            {
			}
			catch (Exception pExceptionObject_TryCatchVariable)
            {
                pExceptionObject = pExceptionObject_TryCatchVariable;
                MessageBox.Show(this, "Error: " + pExceptionObject.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				
			}
		}
		
		private void bHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, "Help – Before you start the Dashboard, make sure you restarted the operating system that the dialer was installed on after the installation was complete, and that you have configured it according to the installation manual (http://callcenter-vendor.example/downloads/InstallManual.pdf). You must have an outbound destination set in the “Configuration” tab under “SIP Registration/Device Information (Outbound Calls) Only if needed otherwise just enter SIP Server IP Address.” and an extension to transfer the calls to if you are using this as a predictive dialer, under tab “Phone System Transfer List”. Extension (VoIP soft phone/phone), must be on a separate computer from the dialer." + 
			"   -   Once you press “Start Calls”, the Dashboard will start processing the first unprocessed records in the “Records” tab. Once that record is processed, it will mark it and not process it again, even if you start the dialer again and set the “Database Record ID” to zero. It will only process the unprocessed records. You can unmark these records if you choose to by connecting to the MS SQL Server database that was installed with this dialer. Otherwise just import another list and click “Start Calls”. You can also clear the “Records” anytime you choose to." + 
			"   -   Please feel free to email support@callcenter-vendor.example if you have any questions." + 
                            "   -   The trial version is setup to run only one simultaneous call, but you can configure it to run 2, by setting the “TotalChannels” in the “BrivoLia.exe.config” in the application directory.", "PrileDor Dashboard", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}
		
		private void bFAQ_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		private void bFAQ1_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		private void bFAQ3_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		private void bFAQ2_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		private void dgvCallLists_DoubleClick(object sender, EventArgs e)
		{
		}
		
		private void dgvCallLists_CellClick(object sender, DataGridViewCellEventArgs e)
		{
		}
		
		private void bRunCallReport_Click(object sender, EventArgs e)
		{
		}
		
		private void txtStartDateCallReports_Click(object sender, EventArgs e)
		{
		}
		
		private void txtEndDateCallReports_Click(object sender, EventArgs e)
		{
		}
		
		private void bExitUDP_Click(object sender, EventArgs e)
		{
			bVarExitUDP = true;
		}
		
		private void tmrSIPCallStatusAnalyzer_Tick(object sender, EventArgs e)
		{
            Exception pExceptionObject = null;
			
			try
            {
			}
			catch (Exception pExceptionObject_TryCatchVariable)
            {
                pExceptionObject = pExceptionObject_TryCatchVariable;
                MessageBox.Show(this, "Error: " + pExceptionObject.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				
			}
		}
		
		private void tmrCheckSIPCallStatusAfterStartOfAnalyzer_Tick(object sender, EventArgs e)
		{
            Exception pExceptionObject = null;
			
			try
            {
			}
			catch (Exception pExceptionObject_TryCatchVariable)
            {
                pExceptionObject = pExceptionObject_TryCatchVariable;
                MessageBox.Show(this, "Error: " + pExceptionObject.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				
			}
		}
		
		private void mnuPurchaseDialer_Click(object sender, EventArgs e)
		{
            PurchaseDialer pPurchaseDialer = null;

            pPurchaseDialer = new PurchaseDialer();
			pPurchaseDialer.ShowDialog(this);
		}
		
		private void fAQsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		/// <summary>
		/// After the connection dialog closes, the dashboard shuts down if the dialog reports that
		/// the address was changed; otherwise it keeps running with the data access objects it
		/// already has.
		/// </summary>
		private void configurationFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
            SQLConnectionInformationLaunchFromApp pSQLConnectionInformationLaunchFromApp = null;

            pSQLConnectionInformationLaunchFromApp = new SQLConnectionInformationLaunchFromApp();
			pSQLConnectionInformationLaunchFromApp.ShowDialog(this);
			
			if (pSQLConnectionInformationLaunchFromApp.bIPUpdated)
            {
				Close();
				Application.DoEvents();
			}
		}
		
		private void AgentGroupFAQ_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		private void bUnsetList_Click(object sender, EventArgs e)
		{
		}
		
		private void bResetCallWhenNoAgentIsFound_Click(object sender, EventArgs e)
		{
		}
		
		private void Check3CXConnection()
		{
		}
		
		private void tmrCheck3CXController_Tick(object sender, EventArgs e)
		{
		}
		
		private void dgChannelStatus_Scroll(object sender, ScrollEventArgs e)
		{
		}
		
		private void tmrCPM_Tick(object sender, EventArgs e)
		{
		}
		
		private void mSDynamicsCRMDBConnectorToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		private void backupToolStripMenuItem_Click(object sender, EventArgs e)
		{
            CDataAccessLayer pDataAccessLayerBackup = null;
			
			pDataAccessLayerBackup = new CDataAccessLayer();
			// BACKUP DATABASE runs on the SQL Server, so this fixed path is on that server's disk.
			// WITH INIT overwrites the backup sets already in the file, so only the latest backup
			// is kept there.
			pDataAccessLayerBackup.DataAccess("Backup Database PrileDorDialer To Disk='C:\\PrileDor\\PrileDorDialer.dbk' with init,noskip,NOUNLOAD", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
			MessageBox.Show(this, "Backup complete, your database file has been backed up to 'C:\\PrileDor\\PrileDorDialer.dbk'.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			
		}
		
		private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
            OpenFileDialog pOpenFileDialog = null;
            CDataAccessLayer pDataAccessLayerBackup = null;

            pOpenFileDialog = null;
			pDataAccessLayerBackup = new CDataAccessLayer();
			
			pOpenFileDialog = new OpenFileDialog();
			pOpenFileDialog.Title = "Import "; 
			
			pOpenFileDialog.Filter = "Comma Delimited (*.dbk)|*.dbk";
			pOpenFileDialog.FilterIndex = 1;
			
			if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
				// Single quotes in the chosen path are doubled before it goes inside the literal.
				// The message below is shown as soon as the call returns.
				pDataAccessLayerBackup.DataAccess("Restore Database PrileDorDialer From Disk='" + pOpenFileDialog.FileName.Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
				MessageBox.Show(this, "Database backup has been restored.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}
		
		private void mnuCheckForUpdates_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, "As long as you have a valid support contract, you will be automatically notified of any new updates", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			
		}
		
		private void activateToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
		
		public void bImportTimeZones_Click(object sender, EventArgs e)
		{
            OpenFileDialog pOpenFileDialog = null;
            ImportTimeZones pImportTimeZones = null;

            pOpenFileDialog = new OpenFileDialog();
			pOpenFileDialog.Title = "Import "; 
			
			pOpenFileDialog.Filter = "Comma Delimited (*.csv;*.txt)|*.csv;*.txt";
			pOpenFileDialog.FilterIndex = 1;
			
			// Same pattern as bImportDNC_Click, for CSV or TXT time-zone files handled by
			// ImportTimeZones.
			if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
				pImportTimeZones = new ImportTimeZones();
				pImportTimeZones.pForm = this;
				pImportTimeZones.pPath = pOpenFileDialog.FileName;
				pImportTimeZones.ShowDialog(this);
			}
			
		}
		
		private void bScrubCallListsForDuplicates_Click(object sender, EventArgs e)
		{


		}
		
		private void tmrStartStopButtonStatus_Tick(object sender, EventArgs e)
		{
            DataRow dRow = null;
			try
            {
                // Tables[0].Rows[0] throws when SystemStatus is empty; the empty catch then leaves
                // both buttons as they were.
                dRow = pDataAccessLayerSSB.DataAccess("SELECT SystemStartStopFlag FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0].Rows[0];
				
				// '1' means running, so start is disabled and stop enabled; any other non-empty
				// value means stopped. An empty value, which is what a NULL becomes through
				// ToString, leaves both buttons unchanged. The menu items are not touched here.
				if (string.Compare(dRow["SystemStartStopFlag"].ToString(), "") != 0)
                {
                    if (string.Compare(dRow["SystemStartStopFlag"].ToString(), "1") == 0)
                    {
                        bStartCalls.Enabled = false;
                        bStopCalls.Enabled = true;
                    }
                    else
                    {
                        bStartCalls.Enabled = true;
                        bStopCalls.Enabled = false;
                    }
                }
			}
			catch (Exception ex)
            {
			}
		}
        
		private void configureSurveyQuestionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            ConfigureSurvey pConfigureSurvey = null;

            pConfigureSurvey = new ConfigureSurvey();
			pConfigureSurvey.ShowDialog();
			
		}
		
		private void configureDispositionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            AgentDispositions pAgentDispositions = null;

            pAgentDispositions = new AgentDispositions();
			// Hands over the connection text saved in Form1_Shown; the orb item rbMnuDispositions
			// does the same.
			pAgentDispositions.sDBSetNowConn = sDBDispositionConn;
			pAgentDispositions.ShowDialog();
		}
		
		private void CallsChart_Click(object sender, EventArgs e)
		{
			// Stops the minute timer, which also stops the important-information check that runs
			// on the same tick.
			tmrGraphCallRecords.Enabled = false;
		}
		
		private void AgentGroupFAQ_Click_1(object sender, EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/DialerFAQ.aspx");
		}
		
		private void searchCallListsRecordingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		private void backedUpCallListsToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		private void bBackupCallList_Click(object sender, EventArgs e)
		{
		}
		
		private void ribbonTab1_ActiveChanged(object sender, EventArgs e)
		{
			
		}
		
		
		private void ribbon1_TabIndexChanged(object sender, EventArgs e)
		{
			
		}
		
		private void ribbonTab1_PressedChanged(object sender, EventArgs e)
		{
			
		}
		
		private void ribbonTab1_TextChanged(object sender, EventArgs e)
		{
			MessageBox.Show(this, "Step 1", "PrileDor Call Center Manager", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}
		private void tmrGraphCallRecords_Tick_1(object sender, EventArgs e)
		{
			// Each minute: first calls per minute, then any pending important-information message.
			GraphCallRecordsStatusInfo();
			CheckForImportantInformation();
		}
		
		private void CheckForImportantInformation()
		{
            // Shows a message left in SystemStatus.ImportantInformation once. The column is
            // cleared before the modal box opens, so later ticks find it empty even while the box
            // is still up; the text shown comes from the row already read. A NULL reads as empty,
            // and nothing is shown.
            DataSet dSetForImportantInformation = null;

            dSetForImportantInformation = pDataAccessLayerCheckImportantInformation.DataAccess("SELECT ImportantInformation FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
			
			if (dSetForImportantInformation.Tables["dsRecords"].Rows.Count >= 1)
            {
				if (string.Compare(dSetForImportantInformation.Tables["dsRecords"].Rows[0]["ImportantInformation"].ToString(), "") != 0)
                {
					//Reset the important information variable
					pDataAccessLayerCheckImportantInformation.DataAccess("UPDATE SystemStatus SET ImportantInformation=''", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
					//Alert the user
					MessageBox.Show(this, dSetForImportantInformation.Tables["dsRecords"].Rows[0]["ImportantInformation"].ToString(), "PrileDor Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}
		}
		
		private void GetCountersAndStatus()
		{
            // Builds the status line from the SystemID=1 row of SystemStatus and a count of bad
            // calls in the last five minutes, then sums RecordsProcessed over CallLists into
            // txtTotalCalls. Any error, including a missing SystemStatus row, skips the rest and
            // leaves the previous text.
            CDataAccessLayer pDataAccessLayerAgent = null;
            
            DataRow dRowSumProcessed, dRowSystem;
            DataSet dSetHasRecords = null;
            string sQuery = null;
            // The window start is taken five minutes back with AddMinutes, so it crosses midnight,
            // month ends and year ends correctly.
            System.DateTime dtNow = System.DateTime.Now,
                            dt = dtNow.AddMinutes(-5);
            int iSecNow = dtNow.Second;
            int iMinNow = dtNow.Minute;
            int iHourNow = dtNow.Hour;
            int iYearNow = dtNow.Year;
            int iDayNow = dtNow.Day;
            int iMonthNow = dtNow.Month;
            int iSec = dt.Second;
            int iMin = dt.Minute;
            int iHour = dt.Hour;
            int iYear = dt.Year;

            int iDay = dt.Day;
            int iMonth = dt.Month;
			
			dSetHasRecords = null;
            dRowSystem = null;
            dRowSumProcessed = null;

            try
            {
                pDataAccessLayerAgent = new CDataAccessLayer();
                dRowSystem = pDataAccessLayerAgent.DataAccess("SELECT * FROM SystemStatus WHERE SystemID=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0].Rows[0];
                // Date parts are joined as month/day/year hour:minute:second with no zero padding;
                // at 14:02:09 the window runs from 13:57:9 to 14:2:9 on the current date.
                sQuery = "SELECT CallTermStatus FROM CallRecords WHERE CallTermStatus='EV_CALL_BAD' AND CallEndTime BETWEEN '" +
                iMonth.ToString() + "/" + iDay.ToString() + "/" + iYear.ToString() + " " + iHour.ToString() + ":" + iMin.ToString() + ":" + iSec.ToString() +
                "' AND '" + iMonthNow.ToString() + "/" + iDayNow.ToString() + "/" + iYearNow.ToString() + " " + iHourNow.ToString() + ":" + iMinNow.ToString() + ":" + iSecNow.ToString() + "'";

                dSetHasRecords = pDataAccessLayerCheckLoadDate.DataAccess(sQuery, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                // Five or more EV_CALL_BAD endings in the window switch the line to a red warning
                // that replaces the Reason text; fewer restore black text with SystemStatus and
                // Reason.
                if (dSetHasRecords.Tables["dsRecords"].Rows.Count >= 5)
                {
                    txtStatusPerfAgent.Text = dRowSystem["SystemStatus"].ToString() + " - Additional Information: "
                        + " 3CX or VoIP provider is not accepting dialer calls! Check Call Records for further information.";
                    Color R = Color.Red;
                    txtStatusPerfAgent.ForeColor = R;
                }
                else
                {
                    txtStatusPerfAgent.Text = dRowSystem["SystemStatus"].ToString()
                            + " - Additional Information: "
                            + dRowSystem["Reason"].ToString();
                    Color B = Color.Black;
                    txtStatusPerfAgent.ForeColor = B;
                }

                // SUM over no rows, or over only NULLs, gives NULL, which shows as an empty box.
                dRowSumProcessed = pDataAccessLayerAgent.DataAccess("SELECT SUM(RecordsProcessed) as clRecProc FROM CallLists", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0].Rows[0];
                txtTotalCalls.TextBoxText = dRowSumProcessed["clRecProc"].ToString();
            }
            catch (Exception ex)
            {
            }
        }
		
		private void tmrAgentStatus_Tick_1(object sender, EventArgs e)
		{
				
		}
		
		private void LoadFirstChildPage()
		{
			// Closes whatever page is open and then shows the overview; used at startup and by
			// rbOverView.
			CloseAllOpenForms();
            pChlGenOverview.MdiParent = this;
            pChlGenOverview.Show();
		}

        private void GraphCallRecordsStatusInfo()
        {
            // Counts CallRecords whose CallStartTime falls in the last minute of server time. With
            // iCountRecords 0 and iPerMinuteCounter 1, the filter is start after now minus 1
            // minute and start at or before now. COUNT(*) always returns one row, so the box
            // always gets a number, 0 when nothing started. Unlike the other refreshers, an error
            // here opens a message box, and this runs every minute from tmrGraphCallRecords.
            Exception pExceptionObject = null;
            int iCountRecords;
            int iPerMinuteCounter;
            int iTotalCallsPlaced = 0;

            try
            {
                iPerMinuteCounter = 0;
                iCountRecords = 0;
                iPerMinuteCounter = iCountRecords + 1;

                dSetGetAISRecordsFirst = pDataAccessLayerGraphCalls.DataAccess("SELECT COUNT(*) as TotalCallsPlaced FROM CallRecords WHERE CallStartTime <= DATEADD(mi, - " + iCountRecords.ToString() +
                    ", CURRENT_TIMESTAMP) AND CallStartTime > DATEADD(mi, - " + iPerMinuteCounter.ToString() + ", CURRENT_TIMESTAMP)", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                if (dSetGetAISRecordsFirst.Tables["dsRecords"].Rows.Count >= 1)
                {
                    iTotalCallsPlaced = Convert.ToInt32(dSetGetAISRecordsFirst.Tables["dsRecords"].Rows[0]["TotalCallsPlaced"].ToString());
                    if (iCountRecords == 0)
                    {
                        txtCPM.TextBoxText = iTotalCallsPlaced.ToString();
                    }
                }
            }
            catch (Exception pExceptionObject_TryCatchVariable)
            {
                pExceptionObject = pExceptionObject_TryCatchVariable;
                MessageBox.Show(this, "Due to an error, the CPM information is not available - " + pExceptionObject.ToString(), "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

		private void bStartCalls_Click(object sender, EventArgs e)
		{
            // Turns the dialer on only by writing flags. It requires at least one call list with
            // Status 'Activated' and at least one agent group, then sets SystemStartStopFlag to 1
            // and DisconnectAllCallsFlag back to '0'.
            CDataAccessLayer pDataAccessLayer = null;
			AppSettingsReader configurationAppSettings;
            
            DataSet dsCallLists, dsDSets;

            dsDSets = null;
            dsCallLists = null;
			
			// Disabled first, so a second click cannot run this again while the queries are
			// running; DoEvents repaints the button.
			bStartCalls.Enabled = false;
			Application.DoEvents();
			pDataAccessLayer = new CDataAccessLayer();
			configurationAppSettings = new System.Configuration.AppSettingsReader();
			
			dsCallLists = new DataSet();
			dsCallLists = pDataAccessLayer.DataAccess("SELECT Status FROM CallLists WHERE Status='Activated'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
			
			if (dsCallLists.Tables["dsRecords"].Rows.Count <= 0)
            {
				// This branch does not re-enable the button itself; tmrStartStopButtonStatus_Tick
				// sets it from SystemStartStopFlag on its next tick.
				MessageBox.Show(this, "Please activate a call list before starting the Dialer/Predictive Dialer.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
			else
            {
				//Make sure we have an agent group before we launch the dialer
				dsDSets = new DataSet();
				dsDSets = pDataAccessLayer.DataAccess("Select * FROM AgentGroups", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
				
				if (dsDSets.Tables["dsRecords"].Rows.Count <= 0)
                {
					MessageBox.Show(this, "Please add an Agent Group under the ‘Agent Group(Teams)’ tab, and make sure you set your ‘Call List’ to the Agent Group you created.", 
                        "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					bStartCalls.Enabled = true;
				}
				else
                {
					Module1.Sleep(100);
					pDataAccessLayer.DataAccess("UPDATE SystemStatus SET SystemStartStopFlag=1", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
					
					bStartCalls.Enabled = false;
					bStopCalls.Enabled = true;
					
					toolStripStartDialer.Enabled = false;
					toolStripStopDialer.Enabled = true;
					
					// Resets to '0' the flag that toolStripDisconnectAllCallStopDialer_Click sets
					// to '1'; the start flag is written before it.
					pDataAccessLayer.DataAccess("UPDATE SystemStatus SET DisconnectAllCallsFlag='0'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
				}
			}
		}
		
		private void bStopCalls_Click(object sender, EventArgs e)
		{
            // Writes SystemStartStopFlag 0 and flips both the ribbon buttons and the menu items,
            // without checking whether calls were running.
            CDataAccessLayer pDataAccessLayer = null;

            pDataAccessLayer = new CDataAccessLayer();
			pDataAccessLayer.DataAccess("UPDATE SystemStatus SET SystemStartStopFlag=0", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
			bStartCalls.Enabled = true;
			bStopCalls.Enabled = false;
			
			toolStripStartDialer.Enabled = true;
			toolStripStopDialer.Enabled = false;
		}
		
		//******** PAGES
		private void rbOverView_Click(object sender, EventArgs e)
		{
			// Reloads the overview, closing and replacing any open page, including an overview
			// that is already shown.
			LoadFirstChildPage();
		}
		
		private void tmrActiveChannels_Tick(object sender, EventArgs e)
		{
            // Two counts per tick, each COUNT(*) returning exactly one row: channels in EV_DIALING
            // or EV_RINGING, and AdiInstances that are ready to receive calls. Errors are ignored,
            // and the boxes keep their old values.
            DataRow dRowActiveChannel = null;
			try
            {
                dRowActiveChannel = pDataAccessLayerCheckActiveChannels.DataAccess("SELECT COUNT(*) AS ActiveCount FROM ChannelStatus WHERE ChannelStatus='EV_DIALING' OR ChannelStatus='EV_RINGING'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0].Rows[0];
				txtActiveChannels.TextBoxText = dRowActiveChannel["ActiveCount"].ToString();
				
                dRowActiveChannel = pDataAccessLayerCheckActiveChannels.DataAccess("SELECT Count(*) as AISCount FROM AdiInstances WHERE Status='Ready to receive calls'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0].Rows[0];
				txtAgentsWaitingForCalls.TextBoxText = dRowActiveChannel["AISCount"].ToString();
            }
			catch (Exception ex)
            {
			}
		}

        private void CloseAllOpenForms()
        {
            // Closes at most one child: the else-if chain stops at the first Visible page. That is
            // enough while every page handler calls this before showing its page, which keeps only
            // one open. The closed page is replaced with a new instance, because a closed modeless
            // form is disposed and cannot be shown again.
            if (pChlGenOverview.Visible)
            {
                pChlGenOverview.Close();
                pChlGenOverview = new ChildGeneralOverview();
            }
            else if (pChlManCallLists.Visible)
            {
                pChlManCallLists.Close();
                pChlManCallLists = new ChildManageCallLists();
            }
            else if (pChlAnalyzeCallLists.Visible)
            {
                pChlAnalyzeCallLists.Close();
                pChlAnalyzeCallLists = new ChildAnalyzeCallLists();
            }
            else if (pChlBackupCallLists.Visible)
            {
                pChlBackupCallLists.Close();
                pChlBackupCallLists = new ChildBackupCallLists();
            }
            else if (pChlAgentPerformanceSystemReports.Visible)
            {
                pChlAgentPerformanceSystemReports.Close();
                pChlAgentPerformanceSystemReports = new ChildAgentPerformanceSystemReports();
            }
            else if (pChlCallRecords.Visible)
            {
                pChlCallRecords.Close();
                pChlCallRecords = new ChildCallRecords();
            }
            else if (pChildAgentView.Visible)
            {
                pChildAgentView.Close();
                pChildAgentView = new ChildAgentView();
            }
            else if (pChildSystemSettings.Visible)
            {
                pChildSystemSettings.Close();
                pChildSystemSettings = new ChildSystemSettings();
            }
            else if (pChildEmailManager.Visible)
            {
                pChildEmailManager.Close();
                pChildEmailManager = new ChildEmailManager();
            }
            else if (pChildAgentAdministration.Visible)
            {
                pChildAgentAdministration.Close();
                pChildAgentAdministration = new ChildAgentAdministration();
            }
            else if (pChildCustomLabels.Visible)
            {
                pChildCustomLabels.Close();
                pChildCustomLabels = new ChildCustomLabels();
            }
            else if (pChildAgentScriptsCustomLabels.Visible)
            {
                pChildAgentScriptsCustomLabels.Close();
                pChildAgentScriptsCustomLabels = new ChildAgentScriptsCustomLabels();
            }
            else if (pChlSearchCallListsRecordings.Visible)
            {
                pChlSearchCallListsRecordings.Close();
                pChlSearchCallListsRecordings = new ChildSearchCallListsRecordings();
            }
            else if (pChildCampaigns.Visible)
            {
                pChildCampaigns.Close();
                pChildCampaigns = new ChildCampaigns();
            }
            else if (pCallListScheduler.Visible)
            {
                pCallListScheduler.Close();
                pCallListScheduler = new CallListScheduler();
            }
            else if (pChildAgentGroupsPredictiveAlgorithm.Visible)
            {
                pChildAgentGroupsPredictiveAlgorithm.Close();
                pChildAgentGroupsPredictiveAlgorithm = new ChildAgentGroupsPredictiveAlgorithm();
            }
            else if (pChildInstantMessaging.Visible)
            {
                pChildInstantMessaging.Close();
                pChildInstantMessaging = new ChildInstantMessaging();
            }
            // Ten passes of DoEvents let the close and its MDI layout messages finish before the
            // caller shows the next page.
            for(int i = 0; i < 10; i++)
                { Application.DoEvents(); }
          
        }
		
		private void rbManageCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            // The extension is set before Show, so the page already has it when its Load runs.
            pChlManCallLists.sCCMAgentExtension = sCCMAgentExtension;
            pChlManCallLists.MdiParent = this;
            pChlManCallLists.Show();
		}
		
		private void rbCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlAnalyzeCallLists.MdiParent = this;
            pChlAnalyzeCallLists.Show();
		}
		
		private void rbBackedCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlBackupCallLists.MdiParent = this;
            pChlBackupCallLists.Show();
		}
		
		private void rbAgentPerformanceGrid_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlAgentPerformanceSystemReports.MdiParent = this;
            pChlAgentPerformanceSystemReports.Show();
		}
		
		private void rbCallRecordsReports_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlCallRecords.MdiParent = this;
            pChlCallRecords.Show();
		}
		
		private void rbSearchCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlSearchCallListsRecordings.MdiParent = this;
            pChlSearchCallListsRecordings.Show();
		}
		
		private void rbCampaigns_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChildCampaigns.MdiParent = this;
            pChildCampaigns.Show();
		}
		
		private void rbMnuDispositions_Click(object sender, EventArgs e)
		{
            AgentDispositions pAgentDispositions = null;

            pAgentDispositions = new AgentDispositions();
			pAgentDispositions.sDBSetNowConn = sDBDispositionConn;
			pAgentDispositions.ShowDialog();
		}
		
		private void rbMnuConfigureSurveyQuestions_Click(object sender, EventArgs e)
		{
            ConfigureSurvey pConfigureSurvey = null;

            pConfigureSurvey = new ConfigureSurvey();
			pConfigureSurvey.ShowDialog();
		}
		
		private void rbAgentGroupsPdAlg_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            // Same hand-off of the manager extension before the page's first Show.
            pChildAgentGroupsPredictiveAlgorithm.sCCMAgentExtension = sCCMAgentExtension;
			pChildAgentGroupsPredictiveAlgorithm.MdiParent = this;
            pChildAgentGroupsPredictiveAlgorithm.Show();
		}
		
		private void romSystemOverView_Click(object sender, EventArgs e)
		{
			// Orb-menu route to the overview page, with the same steps as LoadFirstChildPage.
			CloseAllOpenForms();
            pChlGenOverview.MdiParent = this;
            pChlGenOverview.Show();
		}
		
		private void romCallListGraphs_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlAnalyzeCallLists.MdiParent = this;
            pChlAnalyzeCallLists.Show();
		}
		
		private void romManageCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChlManCallLists.sCCMAgentExtension = sCCMAgentExtension;
            pChlManCallLists.MdiParent = this;
            pChlManCallLists.Show();

        }
		
		private void romBackedUpCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlBackupCallLists.MdiParent = this;
            pChlBackupCallLists.Show();
		}
		
		private void romSearchCallLists_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlSearchCallListsRecordings.MdiParent = this;
            pChlSearchCallListsRecordings.Show();
		}
		
		private void romAgentPerformanceGridReports_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlAgentPerformanceSystemReports.MdiParent = this;
            pChlAgentPerformanceSystemReports.Show();
		}
		
		private void romAgentGroupsPredictiveDialingAlgorithm_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildAgentGroupsPredictiveAlgorithm.sCCMAgentExtension = sCCMAgentExtension;
            pChildAgentGroupsPredictiveAlgorithm.MdiParent = this;
            pChildAgentGroupsPredictiveAlgorithm.Show();
		}
		
		private void romCallRecords_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChlCallRecords.MdiParent = this;
            pChlCallRecords.Show();
		}
		
		private void ribbonButton4_Click(object sender, EventArgs e)
		{
			// View Agents tab button; romViewAgents_Click does the same from the orb menu.
			CloseAllOpenForms();
            pChildAgentView.MdiParent = this;
            pChildAgentView.Show();
		}
		
		private void romViewAgents_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChildAgentView.MdiParent = this;
            pChildAgentView.Show();
		}
		
		private void rbSettings_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildSystemSettings.sCCMAgentExtension = sCCMAgentExtension;
            pChildSystemSettings.MdiParent = this;
            pChildSystemSettings.Show();
		}
		
		private void rmOrbSettings_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildSystemSettings.sCCMAgentExtension = sCCMAgentExtension;
            pChildSystemSettings.MdiParent = this;
            pChildSystemSettings.Show();
		}
		
		private void rbEmailManager_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildEmailManager.sCCMAgentExtension = sCCMAgentExtension;
            pChildEmailManager.MdiParent = this;
            pChildEmailManager.Show();
		}
		
		private void rmOrbEmailManager_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildEmailManager.sCCMAgentExtension = sCCMAgentExtension;
            pChildEmailManager.MdiParent = this;
            pChildEmailManager.Show();
		}
		
		private void rbAdministrateAgents_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildAgentAdministration.sCCMAgentExtension = sCCMAgentExtension;
            pChildAgentAdministration.MdiParent = this;
            pChildAgentAdministration.Show();
		}
		
		private void rbAgentScriptsLabels_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildAgentScriptsCustomLabels.sCCMAgentExtension = sCCMAgentExtension;
            pChildAgentScriptsCustomLabels.MdiParent = this;
            pChildAgentScriptsCustomLabels.Show();
		}
		
		private void rOrbAgentScriptsCustomLabels_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildAgentScriptsCustomLabels.sCCMAgentExtension = sCCMAgentExtension;
            pChildAgentScriptsCustomLabels.MdiParent = this;
            pChildAgentScriptsCustomLabels.Show();
		}
		
		private void rbCustomFields_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildCustomLabels.sCCMAgentExtension = sCCMAgentExtension;
            pChildCustomLabels.MdiParent = this;
            pChildCustomLabels.Show();
		}
		
		private void rbOrbCustomFields_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			pChildCustomLabels.sCCMAgentExtension = sCCMAgentExtension;
            pChildCustomLabels.MdiParent = this;
            pChildCustomLabels.Show();
		}
		
		private void tmrCheckDaysLeft_Tick(object sender, EventArgs e)
		{
            DataRow dRow = null;
			try
            {
                // Only trial installs, where TrialLoad is '1', change the caption. Days left are
                // 44 minus the whole days since LoadDate, with TimeSpan.Days dropping any partial
                // day: 39 elapsed days give 5 and the plain count, 40 to 43 give 4 to 1 and the
                // purchase notice, and 44 or more give the expired notice. A missing row or an
                // unparsable date is ignored, leaving the caption as it was.
                dRow = pDataAccessLayerCheckLoadDate.DataAccess("SELECT LoadDate, TrialLoad FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0].Rows[0];
				
				if (string.Compare(dRow["TrialLoad"].ToString(), "1") == 0)
                {
                    if (44 - System.DateTime.Now.Subtract(Convert.ToDateTime(dRow["LoadDate"].ToString())).Days >= 5)
                    {
                        Text = sCurrentFormHeadingText + " - Trial days left, (" + Convert.ToString(44 - System.DateTime.Now.Subtract(Convert.ToDateTime(dRow["LoadDate"].ToString())).Days) + ") days";
                    }
                    else if (44 - System.DateTime.Now.Subtract(Convert.ToDateTime(dRow["LoadDate"].ToString())).Days >= 1)
                    {
                        Text = sCurrentFormHeadingText + " - Trial expires in (" + Convert.ToString(44 - System.DateTime.Now.Subtract(Convert.ToDateTime(dRow["LoadDate"].ToString())).Days) + ") days, please contact sales@callcenter-vendor.example or (US) 555 010 0199 to purchase.";
                    }
                    else
                    {
                        Text = sCurrentFormHeadingText + " - Trial software has Expired, please contact sales@callcenter-vendor.example or (US) 555 010 0199 to purchase or extend.";
                    }
                }
			}
			catch (Exception ex)
            {
			}
		}
		
		private void rbInstantMessaging_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			// Opening the messaging page clears the unread count, but the button and label keep
			// their state until the next poll that returns rows.
			iCountInstantMessages = 0;
            pChildInstantMessaging.MdiParent = this;
            pChildInstantMessaging.Show();
		}
		
		private void rbOrbInstantMessaging_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			iCountInstantMessages = 0;
            pChildInstantMessaging.MdiParent = this;
            pChildInstantMessaging.Show();
		}
		
		private void bInstantMessages_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			iCountInstantMessages = 0;
            pChildInstantMessaging.MdiParent = this;
            pChildInstantMessaging.Show();
			// Unlike the tab and orb versions, this also disables the button and the counter label
			// right away.
			bInstantMessages.Enabled = false;
			rlInstantMessageCounter.Enabled = false;
		}
		
		private void CheckForInstantMessages(bool bOnLoad)
		{
            // Fetches messages to or from sExtension that are newer than the watermark, oldest
            // first, and advances the watermark to each row's time. A row counts as unread only if
            // it was not sent from sExtension, this is not the startup call, and the messaging
            // page is hidden; two incoming rows while the page is closed raise the count by 2 and
            // show it on the label. Errors are ignored.
            string sQuery = null;
            DataTable dTableMessages = null;

            dTableMessages = null;
            sQuery = "";

            try
            {
                // CONVERT style 121 gives the time as yyyy-mm-dd hh:mi:ss.mmm, keeping the
                // milliseconds, so the strict > in the next poll excludes the newest row already
                // seen.
                sQuery = "SELECT MessageDateTime, CONVERT(varchar(25), MessageDateTime, 121) AS CurrentDateTime, FromAgent, ToAgent, Message FROM InstantMessaging WHERE MessageDateTime > '" + sInstantMessageStartDateTime + "' AND (ToAgent='" + sExtension + "' OR FromAgent='" + sExtension + "') ORDER BY MessageDateTime";
                dTableMessages = pDataAccessObjInstantMessages.DataAccess(sQuery, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];

                if (dTableMessages.Rows.Count >= 1)
                {
                    foreach (DataRow dRowMsg in dTableMessages.Rows)
                    {
                        if (string.Compare(sExtension, dRowMsg["FromAgent"].ToString()) == 0)
                        {
                        }
                        else if ((!bOnLoad) && (!pChildInstantMessaging.Visible))
                        {
                            iCountInstantMessages += 1;
                        }
                        // The watermark moves for every row, counted or not, so no row is fetched
                        // twice.
                        sInstantMessageStartDateTime = dRowMsg["CurrentDateTime"].ToString();
                    }

                    // The buttons are updated only when this poll returned rows; a poll with no
                    // new rows leaves them as they were.
                    if (iCountInstantMessages > 0)
                    {
                        bInstantMessages.Enabled = true;
                        rlInstantMessageCounter.Enabled = true;
                        rlInstantMessageCounter.Text = iCountInstantMessages.ToString();
                    }
                    else
                    {
                        bInstantMessages.Enabled = false;
                        rlInstantMessageCounter.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
		
		private void tmrCheckIM_Tick(object sender, EventArgs e)
		{
			// Regular poll, so new incoming messages can now be counted as unread.
			CheckForInstantMessages(false);
		}
		
		private void rlInstantMessageCounter_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			iCountInstantMessages = 0;
            pChildInstantMessaging.MdiParent = this;
            pChildInstantMessaging.Show();
			bInstantMessages.Enabled = false;
			rlInstantMessageCounter.Enabled = false;
		}
		
		private void rbOrbAgentCCMAdministration_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
			iCountInstantMessages = 0;
			pChildAgentAdministration.sCCMAgentExtension = sCCMAgentExtension;
            pChildAgentAdministration.MdiParent = this;
            pChildAgentAdministration.Show();
		}
		
		private void toolStripStartDialer_Click(object sender, EventArgs e)
		{
			// The menu items reuse the ribbon handlers, so both paths write the same flags and
			// update both sets of controls.
			bStartCalls_Click(sender, e);
		}
		
		private void toolStripStopDialer_Click(object sender, EventArgs e)
		{
			bStopCalls_Click(sender, e);
		}
		
		private void toolStripDisconnectAllCallStopDialer_Click(object sender, EventArgs e)
		{
            CDataAccessLayer pDataAccessLayerDisconnectAllStopSystem = null;

            pDataAccessLayerDisconnectAllStopSystem = new CDataAccessLayer();
			// Asks for confirmation first. On Yes it sets DisconnectAllCallsFlag to '1' and then
			// runs bStopCalls_Click, which writes SystemStartStopFlag 0. The disconnect flag stays
			// '1' until the next bStartCalls_Click resets it.
			if (MessageBox.Show(this, "You have selected to disconnect all current calls and stop the Dialer/Predictive Dialer. Please wait 60 seconds after selecting this option, in order for the calls to disconnect/complete correctly. You can verify this by looking at your channel/calls connected counter, should be 0 when all calls are complete. After 60 seconds you can simply start the Dialer/Predictive Dialer again. If you want to continue with this option please click on ‘Yes’ otherwise select ‘No’.", "PrileDor - Dialer/Predictive Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
				pDataAccessLayerDisconnectAllStopSystem.DataAccess("UPDATE SystemStatus SET DisconnectAllCallsFlag='1'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
				
				bStartCalls.Enabled = true;
				bStopCalls.Enabled = false;
				
				bStopCalls_Click(sender, e);
				
				toolStripStartDialer.Enabled = true;
				toolStripStopDialer.Enabled = false;
			}
		}
		
		private void rbOrbCampaigns_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pChildCampaigns.MdiParent = this;
            pChildCampaigns.Show();
		}
		
		private void rbOrbScheduling_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pCallListScheduler.MdiParent = this;
            pCallListScheduler.Show();
		}
		
		private void gridViewDispositionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            GridViewDisposition pGridViewDisposition = null;

            pGridViewDisposition = new GridViewDisposition();
			pGridViewDisposition.ShowDialog(this);
		}
		
		private void rbScheduling_Click(object sender, EventArgs e)
		{
			CloseAllOpenForms();
            pCallListScheduler.MdiParent = this;
            pCallListScheduler.Show();
		}
		
		private void addCallRecordsManuallyToolStripMenuItem_Click(object sender, EventArgs e)
		{
            ViewCallRecord pViewCallRecord = null;

            pViewCallRecord = new ViewCallRecord();
			// Passes the literal "Add New" where a record id would go; the designer hides this
			// menu item.
			pViewCallRecord.sCallRecordId = "Add New";
			pViewCallRecord.ShowDialog(this);
		}
		
		private void callListBatchProcessingToolStripMenuItem_Click(object sender, EventArgs e)
		{
            CallListBatchProcessing pCallListBatchProcessing = null;

            pCallListBatchProcessing = new CallListBatchProcessing();
			pCallListBatchProcessing.ShowDialog(this);
		}
		
		private void mnuGenerateSequentialCallList_Click(object sender, EventArgs e)
		{
            GenerateSequentialCallList pGenerateSequentialCallList = null;

            pGenerateSequentialCallList = new GenerateSequentialCallList();
			pGenerateSequentialCallList.ShowDialog(this);
			
			// After the generator dialog closes, the Manage Call Lists page is rebuilt as a fresh
			// instance with the manager extension set and shown in place of whatever page was
			// open.
			CloseAllOpenForms();
			
			pChlManCallLists.sCCMAgentExtension = sCCMAgentExtension;
            pChlManCallLists.MdiParent = this;
            pChlManCallLists.Show();
        }
	}
}
