/*
 * Main window of the application: the Load event runs StartApp, which copies default configuration
 * files, settles the licence level in clsPub.UserPower, performs one-time registry and font setup,
 * unpacks the image library when needed, and then opens or creates a project. The active project
 * lives in m_work and is mirrored to clsPub.ActiveWork by every open path and by the editor's
 * activate and unload events. The recent-project list is kept in clsPub.m_OpenWorkList, newest
 * last, and is written to OpenedWork.XML on close. Calculation runs through GetCalePackage, which
 * picks a calculator from each part's Kind string. CaleJ then applies the floor multiplier and
 * writes per-part result files, and the editor shows the summary.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PE.Sys;
using PE.Work;

using System.IO;
using System.Xml;
using PE.WorkNum;
namespace PE.Form
{
    public class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// The project that commands act on. Each new, open or restore replaces it,
        /// OnWorkEditorActive swaps it when an editor window comes to the front, and
        /// OnWorkEditorUnload sets it to null. Most handlers test it for null before doing
        /// anything.
        /// </summary>
        private PE.Work.clsWork m_work;
        /// <summary>
        /// Exposes m_work as it stands. Setting it changes only this field, not clsPub.ActiveWork,
        /// which the open paths and editor events keep in step separately.
        /// </summary>
        public PE.Work.clsWork AciveWork
        {
            get
            {
                return m_work;
            }
            set
            {
                m_work = value;
            }
        }
        /// <summary>
        /// Loaded once at construction and replaced at the start of every CaleJ run. GetCalePackage
        /// reads its CaleWorkNum flag, so a by-floor run, which does not reload it, uses whatever
        /// the last load gave.
        /// </summary>
        private PE.Sys.clsSystemSetup m_sys=new PE.Sys.clsSystemSetup();
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
    private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.MenuStrip mnu;
        private ToolStripMenuItem mnuWork;
        private ToolStripMenuItem mnuWork_New;
        private ToolStripMenuItem mnuWork_Open;
        private ToolStripMenuItem mnuWork_Save;
        private ToolStripSeparator mnuWork_lie1;
        private ToolStripMenuItem mnuWork_SaveAs;
        private ToolStripMenuItem mnuWork_CallWork;
        private ToolStripSeparator mnuWork_lie2;
        private ToolStripMenuItem mnuWork_Preview;
        private ToolStripMenuItem mnuWork_Print;
        private ToolStripMenuItem mnuWork_PrintSetup;
        private ToolStripSeparator mnuWork_lie_OpenWork;
        /// <summary>
        /// Six fixed slots for the recent-project list. LoadOpenWorkMnu fills and shows them newest
        /// first and hides the unused ones, and each slot's click handler passes its position, 1 to
        /// 6, to OpenRecentlyWork.
        /// </summary>
        private ToolStripMenuItem mnuWork_OpenedWork1;
        private ToolStripMenuItem mnuWork_OpenedWork2;
        private ToolStripMenuItem mnuWork_OpenedWork3;
        private ToolStripMenuItem mnuWork_OpenedWork4;
        private ToolStripMenuItem mnuWork_OpenedWork5;
        private ToolStripMenuItem mnuWork_OpenedWork6;
        private ToolStripSeparator mnuWork_lie4;
        private ToolStripMenuItem mnuWork_Exit;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuEdit_AddDir;
        private ToolStripMenuItem mnuEdit_AddChildDir;
        private ToolStripMenuItem mnuEdit_AddLeaf;
        private ToolStripSeparator mnuEdit_lie1;
        private ToolStripMenuItem mnuEdit_CopyNewLeaf;
        private ToolStripMenuItem mnuEdit_OutDE;
        private ToolStripSeparator mnuEdit_lie3;
        private ToolStripMenuItem mnuEdit_Copy;
        private ToolStripMenuItem mnuEdit_Past;
        private ToolStripSeparator mnuEdit_lie4;
        private ToolStripMenuItem mnuEdit_ViewTree;
        private ToolStripMenuItem mnuEdit_ViewIcoCell;
        private ToolStripSeparator mnuEdit_lie5;
        private ToolStripMenuItem mnuEdit_MoveUp;
        private ToolStripMenuItem mnuEdit_MoveDown;
        private ToolStripMenuItem mnuEdit_CallParts;
        private ToolStripSeparator mnuEdit_lie2;
        private ToolStripSeparator mnuEdit_lie6;
        private ToolStripMenuItem mnuEdit_EditWorkInfo;
        private ToolStripMenuItem mnuEdit_MaoSetup;
        private ToolStripMenuItem mnuEdit_WorkInfo;
        private ToolStripMenuItem mnuEdit_Ruler;
        private ToolStripMenuItem mnuParts;
        private ToolStripMenuItem mnuParts_Z;
        private ToolStripMenuItem mnuParts_L;
        private ToolStripMenuItem mnuParts_B;
        private ToolStripSeparator mnuParts_lie1;
        private ToolStripMenuItem mnuParts_Q;
        private ToolStripMenuItem mnuParts_J;
        private ToolStripMenuItem mnuParts_T;
        private ToolStripMenuItem mnuParts_Zhuang;
        private ToolStripMenuItem mnuParts_LingXing;
        private ToolStripSeparator mnuParts_lie2;
        private ToolStripMenuItem mnuParts_JTable;
        private ToolStripSeparator mnuParts_lie3;
        private ToolStripMenuItem mnuParts_WorkNum;
        private ToolStripSeparator mnuParts_lie4;
        private ToolStripMenuItem mnuParts_KL;
        private ToolStripMenuItem mnuWorkNum;
        private ToolStripMenuItem mnuWorkNum_Area;
        private ToolStripMenuItem mnuWorkNum_Volume;
        private ToolStripMenuItem mnuWorkNum_Wffs;
        private ToolStripMenuItem mnuWorkNum_Dir;
        private ToolStripMenuItem mnuWorkNum_Z;
        private ToolStripMenuItem mnuWorkNum_L;
        private ToolStripMenuItem mnuWorkNum_Q_QZ;
        private ToolStripSeparator mnuWorkNum_lie1;
        private ToolStripMenuItem mnuWorkNum_ViewDM;
        private ToolStripMenuItem mnuCale;
        private ToolStripMenuItem mnuCale_CaleJ;
        private ToolStripMenuItem mnuCale_CaleJ_Row;
        private ToolStripSeparator mnuCale_lie1;
        private ToolStripMenuItem mnuCale_ByParts;
        private ToolStripMenuItem mnuCale_ByKind;
        private ToolStripMenuItem mnuCale_ByFloor;
        private ToolStripMenuItem mnuSystem;
        private ToolStripMenuItem mnuSystem_InputSetup;
        private ToolStripMenuItem mnuSystem_Setup;
        private ToolStripSeparator mnuSystem_lie1;
        private ToolStripMenuItem mnuSystem_IcoSetup;
        private ToolStripMenuItem mnuSystem_PartsIcoSetup;
        private ToolStripSeparator mnuSystem_lie2;
        private ToolStripMenuItem mnuSystem_Mao;
        private ToolStripMenuItem mnuSystem_RulerSetup;
        private ToolStripSeparator mnuSystem_lie3;
        private ToolStripMenuItem mnuSystem_MethodSetup;
        private ToolStripMenuItem mnuSystem_WasteSetup;
        private ToolStripMenuItem mnuSystem_Density;
        private ToolStripSeparator mnuSystem_lie4;
        private ToolStripMenuItem mnuSystem_Font;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelp_About;
        private ToolStripMenuItem mnuHelp_Help;
        private ToolStripSeparator mnuHelp_lie2;
        private ToolStripMenuItem mnuHelp_Method;
        private ToolStripMenuItem mnuHelp_Ruler;
        private ToolStrip tlb;
        private ToolStripButton btnNew;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripButton btnProject;
        private ToolStripSeparator tlb_lie1;
        private ToolStripButton btnWorkSetup;
        private ToolStripButton btnMaoSetup;
        private ToolStripButton btnWorkInfo;
        private ToolStripButton btnGJIndex;
        private ToolStripButton btnRuler;
        private ToolStripSeparator tlb_lie2;
        private ToolStripButton btnPreview;
        private ToolStripButton btnPrint;
        private ToolStripSeparator tlb_lie3;
        private ToolStripButton btnAddZ;
        private ToolStripButton btnAddL;
        private ToolStripButton btnAddB;
        private ToolStripButton btnAddQ;
        private ToolStripButton btnAddJ;
        private ToolStripButton btnAddT;
        private ToolStripButton btnAddZhuang;
        private ToolStripButton btnAddLingXing;
        private ToolStripSeparator tlb_lie4;
        private ToolStripButton btnAddJTable;
        private ToolStripButton btnStandardParts;
        private ToolStripButton btnWorkNum;
        private ToolStrip tlb1;
        private ToolStripButton btnAddDir;
        private ToolStripButton btnAddChildDir;
        private ToolStripButton btnDel;
        private ToolStripSeparator tlb1_lie1;
        private ToolStripButton btnMoveUp;
        private ToolStripButton btnMoveDown;
        private ToolStripButton btnDir_Copy;
        private ToolStripButton btnDir_Past;
        private ToolStripButton btnCallParts;
        private ToolStripButton btnDustbin;
        private ToolStripSeparator tlb1_lie2;
        private ToolStripSeparator tlb1_lie3;
        private ToolStripButton btnCaleJ;
        private ToolStripSeparator tlb1_lie4;
        private ToolStripButton btnCaleByRow;
        private ToolStripButton btnCale_ByParts;
        private ToolStripButton btnCale_ByKind;
        private ToolStripButton btnCale_ByFloor;
        private ToolStripSeparator tlb1_lie5;
        private ToolStripButton btnViewIcoCell;
        private ToolStripButton btnViewTree;
        private ToolStripSeparator tlb1_lie6;
        private ToolStripButton btnViewDM;
        private ToolStripButton btnMethod;
        private ToolStripButton btnSample;
        private ToolStripButton btnGroupByDE;
        private ToolStripButton btnCallApplication;
        private ToolStripSeparator tlb1_lie7;
        /// <summary>
        /// StartApp and OnTreeSelect look up this strip's items by name (lblVer, lblParts), so
        /// renaming one of them in the designer code breaks those lookups.
        /// </summary>
        private StatusStrip state;
        private ToolStripStatusLabel lbl1;
        private ToolStripStatusLabel lbl2;
        private ToolStripStatusLabel lblParts;
        private ToolStripProgressBar Pg;
        private ToolStripStatusLabel lblVer;
        private ToolStripMenuItem mnuWork_Project;
        private ToolStripMenuItem mnuEdit_DelNode;
        private ToolStripMenuItem mnuEdit_GJIndex;
        private ToolStripMenuItem mnuParts_StandardParts;
        private ToolStripMenuItem mnuEdit_Dustbin;
        private ToolStripSeparator mnuCale_lie2;
        private ToolStripMenuItem mnuCale_GroupByDE;
        private ToolStripMenuItem mnuCale_CallApplication;
        private ToolStripMenuItem mnuHelp_Sample;
        private ToolStripSeparator mnuHelp_lie1;
        private ToolStripMenuItem mnuHelp_HelpView;
        private ToolStripSeparator tlb1_lie8;
        private ToolStripButton btnHelp;
        private ToolStripMenuItem mnuWork_OpenBak;
        private ToolStripMenuItem mnuWork_Zip;
        private ToolStripMenuItem mnuEdit_SwapGJ;

        /// <summary>
        /// Path of a project given on the command line, or empty. StartApp tests it for empty to
        /// choose between the new-project dialog and opening this file directly.
        /// </summary>
        private string m_OpenWorkName="";

        public frmMain(string[] args)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Only the first argument is used. The file association written in StartApp passes the
            // clicked file as that argument.
            if(args.Length>0)
            {
                m_OpenWorkName=args[0];
            }
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // No setup happens here. The form's Load event calls StartApp, so everything runs once
            // the window exists, inside the message loop.
            System.Windows.Forms.Application.Run(new frmMain(args));
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.mnuWork = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_New = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWork_Project = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_Zip = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_CallWork = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_OpenBak = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWork_Preview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_PrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_lie_OpenWork = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWork_OpenedWork1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_OpenedWork2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_OpenedWork3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_OpenedWork4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_OpenedWork5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_OpenedWork6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWork_lie4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWork_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_AddDir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_AddChildDir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_AddLeaf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_DelNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit_SwapGJ = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_CopyNewLeaf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_Dustbin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_CallParts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit_OutDE = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_lie3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_Past = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_lie4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit_ViewIcoCell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_ViewTree = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_lie5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit_MoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_MoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_lie6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit_EditWorkInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_MaoSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_WorkInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_GJIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit_Ruler = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_Z = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_L = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_B = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuParts_Q = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_J = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_T = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_Zhuang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_LingXing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuParts_JTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_StandardParts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_lie3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuParts_WorkNum = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParts_lie4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuParts_KL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_Area = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_Volume = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_Wffs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_Dir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_Z = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_L = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_Q_QZ = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkNum_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWorkNum_ViewDM = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_CaleJ = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_CaleJ_Row = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCale_ByParts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_ByKind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_ByFloor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCale_GroupByDE = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCale_CallApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_InputSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_Setup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSystem_IcoSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_PartsIcoSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSystem_Mao = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_RulerSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_lie3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSystem_MethodSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_WasteSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_Density = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem_lie4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSystem_Font = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelp_HelpView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_Sample = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelp_Method = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_Ruler = new System.Windows.Forms.ToolStripMenuItem();
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnProject = new System.Windows.Forms.ToolStripButton();
            this.tlb_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnWorkSetup = new System.Windows.Forms.ToolStripButton();
            this.btnMaoSetup = new System.Windows.Forms.ToolStripButton();
            this.btnWorkInfo = new System.Windows.Forms.ToolStripButton();
            this.btnGJIndex = new System.Windows.Forms.ToolStripButton();
            this.btnRuler = new System.Windows.Forms.ToolStripButton();
            this.tlb_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.tlb_lie3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddZ = new System.Windows.Forms.ToolStripButton();
            this.btnAddL = new System.Windows.Forms.ToolStripButton();
            this.btnAddB = new System.Windows.Forms.ToolStripButton();
            this.btnAddQ = new System.Windows.Forms.ToolStripButton();
            this.btnAddJ = new System.Windows.Forms.ToolStripButton();
            this.btnAddT = new System.Windows.Forms.ToolStripButton();
            this.btnAddZhuang = new System.Windows.Forms.ToolStripButton();
            this.btnAddLingXing = new System.Windows.Forms.ToolStripButton();
            this.tlb_lie4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddJTable = new System.Windows.Forms.ToolStripButton();
            this.btnStandardParts = new System.Windows.Forms.ToolStripButton();
            this.btnWorkNum = new System.Windows.Forms.ToolStripButton();
            this.tlb1 = new System.Windows.Forms.ToolStrip();
            this.btnAddDir = new System.Windows.Forms.ToolStripButton();
            this.btnAddChildDir = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDir_Copy = new System.Windows.Forms.ToolStripButton();
            this.btnDir_Past = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCallParts = new System.Windows.Forms.ToolStripButton();
            this.btnDustbin = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCaleJ = new System.Windows.Forms.ToolStripButton();
            this.btnCaleByRow = new System.Windows.Forms.ToolStripButton();
            this.btnCale_ByParts = new System.Windows.Forms.ToolStripButton();
            this.btnCale_ByKind = new System.Windows.Forms.ToolStripButton();
            this.btnCale_ByFloor = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnViewIcoCell = new System.Windows.Forms.ToolStripButton();
            this.btnViewTree = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGroupByDE = new System.Windows.Forms.ToolStripButton();
            this.btnCallApplication = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnViewDM = new System.Windows.Forms.ToolStripButton();
            this.btnMethod = new System.Windows.Forms.ToolStripButton();
            this.btnSample = new System.Windows.Forms.ToolStripButton();
            this.tlb1_lie8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.state = new System.Windows.Forms.StatusStrip();
            this.lbl1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblParts = new System.Windows.Forms.ToolStripStatusLabel();
            this.Pg = new System.Windows.Forms.ToolStripProgressBar();
            this.lblVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnu.SuspendLayout();
            this.tlb.SuspendLayout();
            this.tlb1.SuspendLayout();
            this.state.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWork,
            this.mnuEdit,
            this.mnuParts,
            this.mnuWorkNum,
            this.mnuCale,
            this.mnuSystem,
            this.mnuHelp});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(846, 24);
            this.mnu.TabIndex = 1;
            this.mnu.Text = "menuStrip1";
            // 
            // mnuWork
            // 
            this.mnuWork.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWork_New,
            this.mnuWork_Open,
            this.mnuWork_Save,
            this.mnuWork_lie1,
            this.mnuWork_Project,
            this.mnuWork_SaveAs,
            this.mnuWork_Zip,
            this.mnuWork_CallWork,
            this.mnuWork_OpenBak,
            this.mnuWork_lie2,
            this.mnuWork_Preview,
            this.mnuWork_Print,
            this.mnuWork_PrintSetup,
            this.mnuWork_lie_OpenWork,
            this.mnuWork_OpenedWork1,
            this.mnuWork_OpenedWork2,
            this.mnuWork_OpenedWork3,
            this.mnuWork_OpenedWork4,
            this.mnuWork_OpenedWork5,
            this.mnuWork_OpenedWork6,
            this.mnuWork_lie4,
            this.mnuWork_Exit});
            this.mnuWork.Name = "mnuWork";
            this.mnuWork.Size = new System.Drawing.Size(59, 20);
            this.mnuWork.Text = "工程(&W)";
            // 
            // mnuWork_New
            // 
            this.mnuWork_New.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_New.Image")));
            this.mnuWork_New.Name = "mnuWork_New";
            this.mnuWork_New.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuWork_New.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_New.Text = "新建工程(&N)...";
            this.mnuWork_New.Click += new System.EventHandler(this.mnuWork_New_Click);
            // 
            // mnuWork_Open
            // 
            this.mnuWork_Open.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_Open.Image")));
            this.mnuWork_Open.Name = "mnuWork_Open";
            this.mnuWork_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuWork_Open.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Open.Text = "打开工程(&O)...";
            this.mnuWork_Open.Click += new System.EventHandler(this.mnuWork_Open_Click);
            // 
            // mnuWork_Save
            // 
            this.mnuWork_Save.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_Save.Image")));
            this.mnuWork_Save.Name = "mnuWork_Save";
            this.mnuWork_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuWork_Save.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Save.Text = "保存(&S)";
            this.mnuWork_Save.Click += new System.EventHandler(this.mnuWork_Save_Click);
            // 
            // mnuWork_lie1
            // 
            this.mnuWork_lie1.Name = "mnuWork_lie1";
            this.mnuWork_lie1.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuWork_Project
            // 
            this.mnuWork_Project.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_Project.Image")));
            this.mnuWork_Project.Name = "mnuWork_Project";
            this.mnuWork_Project.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Project.Text = "项目管理(&X)...";
            this.mnuWork_Project.Click += new System.EventHandler(this.mnuWork_Project_Click);
            // 
            // mnuWork_SaveAs
            // 
            this.mnuWork_SaveAs.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_SaveAs.Image")));
            this.mnuWork_SaveAs.Name = "mnuWork_SaveAs";
            this.mnuWork_SaveAs.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_SaveAs.Text = "工程另存(&A)...";
            this.mnuWork_SaveAs.Click += new System.EventHandler(this.mnuWork_SaveAs_Click);
            // 
            // mnuWork_Zip
            // 
            this.mnuWork_Zip.Name = "mnuWork_Zip";
            this.mnuWork_Zip.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Zip.Text = "压缩整理当前工程";
            this.mnuWork_Zip.Click += new System.EventHandler(this.mnuWork_Zip_Click);
            // 
            // mnuWork_CallWork
            // 
            this.mnuWork_CallWork.Name = "mnuWork_CallWork";
            this.mnuWork_CallWork.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_CallWork.Text = "从其他位置导入工程(&C)...";
            this.mnuWork_CallWork.Click += new System.EventHandler(this.mnuWork_CallWork_Click);
            // 
            // mnuWork_OpenBak
            // 
            this.mnuWork_OpenBak.Name = "mnuWork_OpenBak";
            this.mnuWork_OpenBak.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenBak.Text = "打开临时备份的工程(&B)...";
            this.mnuWork_OpenBak.Click += new System.EventHandler(this.mnuWork_OpenBak_Click);
            // 
            // mnuWork_lie2
            // 
            this.mnuWork_lie2.Name = "mnuWork_lie2";
            this.mnuWork_lie2.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuWork_Preview
            // 
            this.mnuWork_Preview.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_Preview.Image")));
            this.mnuWork_Preview.Name = "mnuWork_Preview";
            this.mnuWork_Preview.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Preview.Text = "打印预览(&V)";
            this.mnuWork_Preview.Click += new System.EventHandler(this.mnuWork_Preview_Click);
            // 
            // mnuWork_Print
            // 
            this.mnuWork_Print.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_Print.Image")));
            this.mnuWork_Print.Name = "mnuWork_Print";
            this.mnuWork_Print.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuWork_Print.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Print.Text = "打印(&P)...";
            this.mnuWork_Print.Click += new System.EventHandler(this.mnuWork_Print_Click);
            // 
            // mnuWork_PrintSetup
            // 
            this.mnuWork_PrintSetup.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_PrintSetup.Image")));
            this.mnuWork_PrintSetup.Name = "mnuWork_PrintSetup";
            this.mnuWork_PrintSetup.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_PrintSetup.Text = "打印设置(&U)";
            this.mnuWork_PrintSetup.Click += new System.EventHandler(this.mnuWork_PrintSetup_Click);
            // 
            // mnuWork_lie_OpenWork
            // 
            this.mnuWork_lie_OpenWork.Name = "mnuWork_lie_OpenWork";
            this.mnuWork_lie_OpenWork.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuWork_OpenedWork1
            // 
            this.mnuWork_OpenedWork1.Image = ((System.Drawing.Image)(resources.GetObject("mnuWork_OpenedWork1.Image")));
            this.mnuWork_OpenedWork1.Name = "mnuWork_OpenedWork1";
            this.mnuWork_OpenedWork1.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenedWork1.Text = "工程1";
            this.mnuWork_OpenedWork1.Click += new System.EventHandler(this.mnuWork_OpenedWork1_Click);
            // 
            // mnuWork_OpenedWork2
            // 
            this.mnuWork_OpenedWork2.Name = "mnuWork_OpenedWork2";
            this.mnuWork_OpenedWork2.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenedWork2.Text = "工程1";
            this.mnuWork_OpenedWork2.Click += new System.EventHandler(this.mnuWork_OpenedWork2_Click);
            // 
            // mnuWork_OpenedWork3
            // 
            this.mnuWork_OpenedWork3.Name = "mnuWork_OpenedWork3";
            this.mnuWork_OpenedWork3.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenedWork3.Text = "工程1";
            this.mnuWork_OpenedWork3.Click += new System.EventHandler(this.mnuWork_OpenedWork3_Click);
            // 
            // mnuWork_OpenedWork4
            // 
            this.mnuWork_OpenedWork4.Name = "mnuWork_OpenedWork4";
            this.mnuWork_OpenedWork4.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenedWork4.Text = "工程1";
            this.mnuWork_OpenedWork4.Click += new System.EventHandler(this.mnuWork_OpenedWork4_Click);
            // 
            // mnuWork_OpenedWork5
            // 
            this.mnuWork_OpenedWork5.Name = "mnuWork_OpenedWork5";
            this.mnuWork_OpenedWork5.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenedWork5.Text = "工程1";
            this.mnuWork_OpenedWork5.Click += new System.EventHandler(this.mnuWork_OpenedWork5_Click);
            // 
            // mnuWork_OpenedWork6
            // 
            this.mnuWork_OpenedWork6.Name = "mnuWork_OpenedWork6";
            this.mnuWork_OpenedWork6.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_OpenedWork6.Text = "工程1";
            this.mnuWork_OpenedWork6.Click += new System.EventHandler(this.mnuWork_OpenedWork6_Click);
            // 
            // mnuWork_lie4
            // 
            this.mnuWork_lie4.Name = "mnuWork_lie4";
            this.mnuWork_lie4.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuWork_Exit
            // 
            this.mnuWork_Exit.Name = "mnuWork_Exit";
            this.mnuWork_Exit.Size = new System.Drawing.Size(214, 22);
            this.mnuWork_Exit.Text = "退出(&Q)";
            this.mnuWork_Exit.Click += new System.EventHandler(this.mnuWork_Exit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEdit_AddDir,
            this.mnuEdit_AddChildDir,
            this.mnuEdit_AddLeaf,
            this.mnuEdit_DelNode,
            this.mnuEdit_lie1,
            this.mnuEdit_SwapGJ,
            this.mnuEdit_CopyNewLeaf,
            this.mnuEdit_Dustbin,
            this.mnuEdit_CallParts,
            this.mnuEdit_lie2,
            this.mnuEdit_OutDE,
            this.mnuEdit_lie3,
            this.mnuEdit_Copy,
            this.mnuEdit_Past,
            this.mnuEdit_lie4,
            this.mnuEdit_ViewIcoCell,
            this.mnuEdit_ViewTree,
            this.mnuEdit_lie5,
            this.mnuEdit_MoveUp,
            this.mnuEdit_MoveDown,
            this.mnuEdit_lie6,
            this.mnuEdit_EditWorkInfo,
            this.mnuEdit_MaoSetup,
            this.mnuEdit_WorkInfo,
            this.mnuEdit_GJIndex,
            this.mnuEdit_Ruler});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(59, 20);
            this.mnuEdit.Text = "编辑(&E)";
            // 
            // mnuEdit_AddDir
            // 
            this.mnuEdit_AddDir.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_AddDir.Image")));
            this.mnuEdit_AddDir.Name = "mnuEdit_AddDir";
            this.mnuEdit_AddDir.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_AddDir.Text = "添加目录(&M)";
            this.mnuEdit_AddDir.Click += new System.EventHandler(this.mnuEdit_AddDir_Click);
            // 
            // mnuEdit_AddChildDir
            // 
            this.mnuEdit_AddChildDir.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_AddChildDir.Image")));
            this.mnuEdit_AddChildDir.Name = "mnuEdit_AddChildDir";
            this.mnuEdit_AddChildDir.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_AddChildDir.Text = "添加子目录(&Z)";
            this.mnuEdit_AddChildDir.Click += new System.EventHandler(this.mnuEdit_AddChildDir_Click);
            // 
            // mnuEdit_AddLeaf
            // 
            this.mnuEdit_AddLeaf.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_AddLeaf.Image")));
            this.mnuEdit_AddLeaf.Name = "mnuEdit_AddLeaf";
            this.mnuEdit_AddLeaf.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.mnuEdit_AddLeaf.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_AddLeaf.Text = "添加构件";
            this.mnuEdit_AddLeaf.Click += new System.EventHandler(this.mnuEdit_AddLeaf_Click);
            // 
            // mnuEdit_DelNode
            // 
            this.mnuEdit_DelNode.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_DelNode.Image")));
            this.mnuEdit_DelNode.Name = "mnuEdit_DelNode";
            this.mnuEdit_DelNode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.mnuEdit_DelNode.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_DelNode.Text = "删除(&D)";
            this.mnuEdit_DelNode.Click += new System.EventHandler(this.mnuEdit_DelNode_Click);
            // 
            // mnuEdit_lie1
            // 
            this.mnuEdit_lie1.Name = "mnuEdit_lie1";
            this.mnuEdit_lie1.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuEdit_SwapGJ
            // 
            this.mnuEdit_SwapGJ.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_SwapGJ.Image")));
            this.mnuEdit_SwapGJ.Name = "mnuEdit_SwapGJ";
            this.mnuEdit_SwapGJ.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_SwapGJ.Text = "替换钢筋等级...";
            this.mnuEdit_SwapGJ.Click += new System.EventHandler(this.mnuEdit_SwapGJ_Click);
            // 
            // mnuEdit_CopyNewLeaf
            // 
            this.mnuEdit_CopyNewLeaf.Name = "mnuEdit_CopyNewLeaf";
            this.mnuEdit_CopyNewLeaf.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.mnuEdit_CopyNewLeaf.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_CopyNewLeaf.Text = "复制并生成新构件...";
            this.mnuEdit_CopyNewLeaf.Click += new System.EventHandler(this.mnuEdit_CopyNewLeaf_Click);
            // 
            // mnuEdit_Dustbin
            // 
            this.mnuEdit_Dustbin.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_Dustbin.Image")));
            this.mnuEdit_Dustbin.Name = "mnuEdit_Dustbin";
            this.mnuEdit_Dustbin.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_Dustbin.Text = "回收站";
            this.mnuEdit_Dustbin.Click += new System.EventHandler(this.mnuEdit_Dustbin_Click);
            // 
            // mnuEdit_CallParts
            // 
            this.mnuEdit_CallParts.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_CallParts.Image")));
            this.mnuEdit_CallParts.Name = "mnuEdit_CallParts";
            this.mnuEdit_CallParts.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_CallParts.Text = "调入构件(&G)";
            this.mnuEdit_CallParts.Click += new System.EventHandler(this.mnuEdit_CallParts_Click);
            // 
            // mnuEdit_lie2
            // 
            this.mnuEdit_lie2.Name = "mnuEdit_lie2";
            this.mnuEdit_lie2.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuEdit_OutDE
            // 
            this.mnuEdit_OutDE.Name = "mnuEdit_OutDE";
            this.mnuEdit_OutDE.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_OutDE.Text = "导出工程量及对应定额...";
            this.mnuEdit_OutDE.Click += new System.EventHandler(this.mnuEdit_OutDE_Click);
            // 
            // mnuEdit_lie3
            // 
            this.mnuEdit_lie3.Name = "mnuEdit_lie3";
            this.mnuEdit_lie3.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuEdit_Copy
            // 
            this.mnuEdit_Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_Copy.Image")));
            this.mnuEdit_Copy.Name = "mnuEdit_Copy";
            this.mnuEdit_Copy.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_Copy.Text = "复制构件(&C)";
            this.mnuEdit_Copy.Click += new System.EventHandler(this.mnuEdit_Copy_Click);
            // 
            // mnuEdit_Past
            // 
            this.mnuEdit_Past.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_Past.Image")));
            this.mnuEdit_Past.Name = "mnuEdit_Past";
            this.mnuEdit_Past.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_Past.Text = "粘贴构件(&V)";
            this.mnuEdit_Past.Click += new System.EventHandler(this.mnuEdit_Past_Click);
            // 
            // mnuEdit_lie4
            // 
            this.mnuEdit_lie4.Name = "mnuEdit_lie4";
            this.mnuEdit_lie4.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuEdit_ViewIcoCell
            // 
            this.mnuEdit_ViewIcoCell.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_ViewIcoCell.Image")));
            this.mnuEdit_ViewIcoCell.Name = "mnuEdit_ViewIcoCell";
            this.mnuEdit_ViewIcoCell.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
            this.mnuEdit_ViewIcoCell.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_ViewIcoCell.Text = "显示/隐藏视区(&S)";
            this.mnuEdit_ViewIcoCell.Click += new System.EventHandler(this.mnuEdit_ViewIcoCell_Click);
            // 
            // mnuEdit_ViewTree
            // 
            this.mnuEdit_ViewTree.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_ViewTree.Image")));
            this.mnuEdit_ViewTree.Name = "mnuEdit_ViewTree";
            this.mnuEdit_ViewTree.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.T)));
            this.mnuEdit_ViewTree.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_ViewTree.Text = "显示/隐藏目录树";
            this.mnuEdit_ViewTree.Click += new System.EventHandler(this.mnuEdit_ViewTree_Click);
            // 
            // mnuEdit_lie5
            // 
            this.mnuEdit_lie5.Name = "mnuEdit_lie5";
            this.mnuEdit_lie5.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuEdit_MoveUp
            // 
            this.mnuEdit_MoveUp.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_MoveUp.Image")));
            this.mnuEdit_MoveUp.Name = "mnuEdit_MoveUp";
            this.mnuEdit_MoveUp.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_MoveUp.Text = "上移构件(&U)";
            this.mnuEdit_MoveUp.Click += new System.EventHandler(this.mnuEdit_MoveUp_Click);
            // 
            // mnuEdit_MoveDown
            // 
            this.mnuEdit_MoveDown.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_MoveDown.Image")));
            this.mnuEdit_MoveDown.Name = "mnuEdit_MoveDown";
            this.mnuEdit_MoveDown.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_MoveDown.Text = "下移构件(&D)";
            this.mnuEdit_MoveDown.Click += new System.EventHandler(this.mnuEdit_MoveDown_Click);
            // 
            // mnuEdit_lie6
            // 
            this.mnuEdit_lie6.Name = "mnuEdit_lie6";
            this.mnuEdit_lie6.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuEdit_EditWorkInfo
            // 
            this.mnuEdit_EditWorkInfo.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_EditWorkInfo.Image")));
            this.mnuEdit_EditWorkInfo.Name = "mnuEdit_EditWorkInfo";
            this.mnuEdit_EditWorkInfo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mnuEdit_EditWorkInfo.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_EditWorkInfo.Text = "修改工程参数(&W)";
            this.mnuEdit_EditWorkInfo.Click += new System.EventHandler(this.mnuEdit_EditWorkInfo_Click);
            // 
            // mnuEdit_MaoSetup
            // 
            this.mnuEdit_MaoSetup.Name = "mnuEdit_MaoSetup";
            this.mnuEdit_MaoSetup.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_MaoSetup.Text = "修改锚固倍数(&M)";
            this.mnuEdit_MaoSetup.Click += new System.EventHandler(this.mnuEdit_MaoSetup_Click);
            // 
            // mnuEdit_WorkInfo
            // 
            this.mnuEdit_WorkInfo.Name = "mnuEdit_WorkInfo";
            this.mnuEdit_WorkInfo.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_WorkInfo.Text = "编辑工程基数(&K)";
            this.mnuEdit_WorkInfo.Click += new System.EventHandler(this.mnuEdit_WorkInfo_Click);
            // 
            // mnuEdit_GJIndex
            // 
            this.mnuEdit_GJIndex.Name = "mnuEdit_GJIndex";
            this.mnuEdit_GJIndex.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_GJIndex.Text = "定义钢筋快速输入";
            this.mnuEdit_GJIndex.Click += new System.EventHandler(this.mnuEdit_GJIndex_Click);
            // 
            // mnuEdit_Ruler
            // 
            this.mnuEdit_Ruler.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit_Ruler.Image")));
            this.mnuEdit_Ruler.Name = "mnuEdit_Ruler";
            this.mnuEdit_Ruler.Size = new System.Drawing.Size(243, 22);
            this.mnuEdit_Ruler.Text = "修改钢筋计算规则(&R)";
            this.mnuEdit_Ruler.Click += new System.EventHandler(this.mnuEdit_Ruler_Click);
            // 
            // mnuParts
            // 
            this.mnuParts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuParts_Z,
            this.mnuParts_L,
            this.mnuParts_B,
            this.mnuParts_lie1,
            this.mnuParts_Q,
            this.mnuParts_J,
            this.mnuParts_T,
            this.mnuParts_Zhuang,
            this.mnuParts_LingXing,
            this.mnuParts_lie2,
            this.mnuParts_JTable,
            this.mnuParts_StandardParts,
            this.mnuParts_lie3,
            this.mnuParts_WorkNum,
            this.mnuParts_lie4,
            this.mnuParts_KL});
            this.mnuParts.Name = "mnuParts";
            this.mnuParts.Size = new System.Drawing.Size(59, 20);
            this.mnuParts.Text = "构件(&G)";
            // 
            // mnuParts_Z
            // 
            this.mnuParts_Z.Image = ((System.Drawing.Image)(resources.GetObject("mnuParts_Z.Image")));
            this.mnuParts_Z.Name = "mnuParts_Z";
            this.mnuParts_Z.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.mnuParts_Z.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_Z.Text = "1.柱(&Z)";
            this.mnuParts_Z.Click += new System.EventHandler(this.mnuParts_Z_Click);
            // 
            // mnuParts_L
            // 
            this.mnuParts_L.Name = "mnuParts_L";
            this.mnuParts_L.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this.mnuParts_L.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_L.Text = "2.梁(&L)";
            this.mnuParts_L.Click += new System.EventHandler(this.mnuParts_L_Click);
            // 
            // mnuParts_B
            // 
            this.mnuParts_B.Name = "mnuParts_B";
            this.mnuParts_B.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3)));
            this.mnuParts_B.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_B.Text = "3.板(&B)";
            this.mnuParts_B.Click += new System.EventHandler(this.mnuParts_B_Click);
            // 
            // mnuParts_lie1
            // 
            this.mnuParts_lie1.Name = "mnuParts_lie1";
            this.mnuParts_lie1.Size = new System.Drawing.Size(186, 6);
            // 
            // mnuParts_Q
            // 
            this.mnuParts_Q.Name = "mnuParts_Q";
            this.mnuParts_Q.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4)));
            this.mnuParts_Q.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_Q.Text = "4.墙(&Q)";
            this.mnuParts_Q.Click += new System.EventHandler(this.mnuParts_Q_Click);
            // 
            // mnuParts_J
            // 
            this.mnuParts_J.Name = "mnuParts_J";
            this.mnuParts_J.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D5)));
            this.mnuParts_J.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_J.Text = "5.基础(&J)";
            this.mnuParts_J.Click += new System.EventHandler(this.mnuParts_J_Click);
            // 
            // mnuParts_T
            // 
            this.mnuParts_T.Name = "mnuParts_T";
            this.mnuParts_T.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6)));
            this.mnuParts_T.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_T.Text = "6.楼梯(&T)";
            this.mnuParts_T.Click += new System.EventHandler(this.mnuParts_T_Click);
            // 
            // mnuParts_Zhuang
            // 
            this.mnuParts_Zhuang.Name = "mnuParts_Zhuang";
            this.mnuParts_Zhuang.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7)));
            this.mnuParts_Zhuang.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_Zhuang.Text = "7.桩(&Z)";
            this.mnuParts_Zhuang.Click += new System.EventHandler(this.mnuParts_Zhuang_Click);
            // 
            // mnuParts_LingXing
            // 
            this.mnuParts_LingXing.Name = "mnuParts_LingXing";
            this.mnuParts_LingXing.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7)));
            this.mnuParts_LingXing.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_LingXing.Text = "8.零星构件(&L)";
            this.mnuParts_LingXing.Click += new System.EventHandler(this.mnuParts_LingXing_Click);
            // 
            // mnuParts_lie2
            // 
            this.mnuParts_lie2.Name = "mnuParts_lie2";
            this.mnuParts_lie2.Size = new System.Drawing.Size(186, 6);
            // 
            // mnuParts_JTable
            // 
            this.mnuParts_JTable.Image = ((System.Drawing.Image)(resources.GetObject("mnuParts_JTable.Image")));
            this.mnuParts_JTable.Name = "mnuParts_JTable";
            this.mnuParts_JTable.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D9)));
            this.mnuParts_JTable.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_JTable.Text = "9.单筋表";
            this.mnuParts_JTable.Click += new System.EventHandler(this.mnuParts_JTable_Click);
            // 
            // mnuParts_StandardParts
            // 
            this.mnuParts_StandardParts.Image = ((System.Drawing.Image)(resources.GetObject("mnuParts_StandardParts.Image")));
            this.mnuParts_StandardParts.Name = "mnuParts_StandardParts";
            this.mnuParts_StandardParts.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_StandardParts.Text = "标准构件(&S)";
            this.mnuParts_StandardParts.Click += new System.EventHandler(this.mnuParts_StandardParts_Click);
            // 
            // mnuParts_lie3
            // 
            this.mnuParts_lie3.Name = "mnuParts_lie3";
            this.mnuParts_lie3.Size = new System.Drawing.Size(186, 6);
            // 
            // mnuParts_WorkNum
            // 
            this.mnuParts_WorkNum.Image = ((System.Drawing.Image)(resources.GetObject("mnuParts_WorkNum.Image")));
            this.mnuParts_WorkNum.Name = "mnuParts_WorkNum";
            this.mnuParts_WorkNum.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0)));
            this.mnuParts_WorkNum.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_WorkNum.Text = "10.算量表";
            this.mnuParts_WorkNum.Click += new System.EventHandler(this.mnuParts_WorkNum_Click);
            // 
            // mnuParts_lie4
            // 
            this.mnuParts_lie4.Name = "mnuParts_lie4";
            this.mnuParts_lie4.Size = new System.Drawing.Size(186, 6);
            // 
            // mnuParts_KL
            // 
            this.mnuParts_KL.Name = "mnuParts_KL";
            this.mnuParts_KL.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.mnuParts_KL.Size = new System.Drawing.Size(189, 22);
            this.mnuParts_KL.Text = "平法框架梁...";
            this.mnuParts_KL.Click += new System.EventHandler(this.mnuParts_KL_Click);
            // 
            // mnuWorkNum
            // 
            this.mnuWorkNum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWorkNum_Area,
            this.mnuWorkNum_Volume,
            this.mnuWorkNum_Wffs,
            this.mnuWorkNum_Dir,
            this.mnuWorkNum_lie1,
            this.mnuWorkNum_ViewDM});
            this.mnuWorkNum.Name = "mnuWorkNum";
            this.mnuWorkNum.Size = new System.Drawing.Size(71, 20);
            this.mnuWorkNum.Text = "算量表(&L)";
            // 
            // mnuWorkNum_Area
            // 
            this.mnuWorkNum_Area.Name = "mnuWorkNum_Area";
            this.mnuWorkNum_Area.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_Area.Text = "面积表(&A)";
            this.mnuWorkNum_Area.Click += new System.EventHandler(this.mnuWorkNum_Area_Click);
            // 
            // mnuWorkNum_Volume
            // 
            this.mnuWorkNum_Volume.Name = "mnuWorkNum_Volume";
            this.mnuWorkNum_Volume.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_Volume.Text = "体积表(&V)";
            this.mnuWorkNum_Volume.Click += new System.EventHandler(this.mnuWorkNum_Volume_Click);
            // 
            // mnuWorkNum_Wffs
            // 
            this.mnuWorkNum_Wffs.Name = "mnuWorkNum_Wffs";
            this.mnuWorkNum_Wffs.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_Wffs.Text = "计算公式表(&W)";
            this.mnuWorkNum_Wffs.Click += new System.EventHandler(this.mnuWorkNum_Wffs_Click);
            // 
            // mnuWorkNum_Dir
            // 
            this.mnuWorkNum_Dir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWorkNum_Z,
            this.mnuWorkNum_L,
            this.mnuWorkNum_Q_QZ});
            this.mnuWorkNum_Dir.Name = "mnuWorkNum_Dir";
            this.mnuWorkNum_Dir.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_Dir.Text = "构件表";
            // 
            // mnuWorkNum_Z
            // 
            this.mnuWorkNum_Z.Name = "mnuWorkNum_Z";
            this.mnuWorkNum_Z.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_Z.Text = "柱表(&Z)";
            // 
            // mnuWorkNum_L
            // 
            this.mnuWorkNum_L.Name = "mnuWorkNum_L";
            this.mnuWorkNum_L.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_L.Text = "梁表(&L)";
            // 
            // mnuWorkNum_Q_QZ
            // 
            this.mnuWorkNum_Q_QZ.Name = "mnuWorkNum_Q_QZ";
            this.mnuWorkNum_Q_QZ.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_Q_QZ.Text = "砌筑墙体表(&Q)";
            // 
            // mnuWorkNum_lie1
            // 
            this.mnuWorkNum_lie1.Name = "mnuWorkNum_lie1";
            this.mnuWorkNum_lie1.Size = new System.Drawing.Size(145, 6);
            // 
            // mnuWorkNum_ViewDM
            // 
            this.mnuWorkNum_ViewDM.Name = "mnuWorkNum_ViewDM";
            this.mnuWorkNum_ViewDM.Size = new System.Drawing.Size(148, 22);
            this.mnuWorkNum_ViewDM.Text = "定额查询(&V)";
            this.mnuWorkNum_ViewDM.Click += new System.EventHandler(this.mnuWorkNum_ViewDM_Click);
            // 
            // mnuCale
            // 
            this.mnuCale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCale_CaleJ,
            this.mnuCale_CaleJ_Row,
            this.mnuCale_lie1,
            this.mnuCale_ByParts,
            this.mnuCale_ByKind,
            this.mnuCale_ByFloor,
            this.mnuCale_lie2,
            this.mnuCale_GroupByDE,
            this.mnuCale_CallApplication});
            this.mnuCale.Name = "mnuCale";
            this.mnuCale.Size = new System.Drawing.Size(59, 20);
            this.mnuCale.Text = "计算(&C)";
            // 
            // mnuCale_CaleJ
            // 
            this.mnuCale_CaleJ.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_CaleJ.Image")));
            this.mnuCale_CaleJ.Name = "mnuCale_CaleJ";
            this.mnuCale_CaleJ.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuCale_CaleJ.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_CaleJ.Text = "计算单个构件(&C)";
            this.mnuCale_CaleJ.Click += new System.EventHandler(this.mnuCale_CaleJ_Click);
            // 
            // mnuCale_CaleJ_Row
            // 
            this.mnuCale_CaleJ_Row.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_CaleJ_Row.Image")));
            this.mnuCale_CaleJ_Row.Name = "mnuCale_CaleJ_Row";
            this.mnuCale_CaleJ_Row.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_CaleJ_Row.Text = "分行计算";
            this.mnuCale_CaleJ_Row.Click += new System.EventHandler(this.mnuCale_CaleJ_Row_Click);
            // 
            // mnuCale_lie1
            // 
            this.mnuCale_lie1.Name = "mnuCale_lie1";
            this.mnuCale_lie1.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuCale_ByParts
            // 
            this.mnuCale_ByParts.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_ByParts.Image")));
            this.mnuCale_ByParts.Name = "mnuCale_ByParts";
            this.mnuCale_ByParts.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_ByParts.Text = "选择构件计算(&G)";
            this.mnuCale_ByParts.Click += new System.EventHandler(this.mnuCale_ByParts_Click);
            // 
            // mnuCale_ByKind
            // 
            this.mnuCale_ByKind.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_ByKind.Image")));
            this.mnuCale_ByKind.Name = "mnuCale_ByKind";
            this.mnuCale_ByKind.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_ByKind.Text = "根据构件类别计算(&S)";
            this.mnuCale_ByKind.Click += new System.EventHandler(this.mnuCale_ByKind_Click);
            // 
            // mnuCale_ByFloor
            // 
            this.mnuCale_ByFloor.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_ByFloor.Image")));
            this.mnuCale_ByFloor.Name = "mnuCale_ByFloor";
            this.mnuCale_ByFloor.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_ByFloor.Text = "分楼层计算(&F)";
            this.mnuCale_ByFloor.Click += new System.EventHandler(this.mnuCale_ByFloor_Click);
            // 
            // mnuCale_lie2
            // 
            this.mnuCale_lie2.Name = "mnuCale_lie2";
            this.mnuCale_lie2.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuCale_GroupByDE
            // 
            this.mnuCale_GroupByDE.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_GroupByDE.Image")));
            this.mnuCale_GroupByDE.Name = "mnuCale_GroupByDE";
            this.mnuCale_GroupByDE.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_GroupByDE.Text = "明细重新归类";
            this.mnuCale_GroupByDE.Click += new System.EventHandler(this.mnuCale_GroupByDE_Click);
            // 
            // mnuCale_CallApplication
            // 
            this.mnuCale_CallApplication.Image = ((System.Drawing.Image)(resources.GetObject("mnuCale_CallApplication.Image")));
            this.mnuCale_CallApplication.Name = "mnuCale_CallApplication";
            this.mnuCale_CallApplication.Size = new System.Drawing.Size(184, 22);
            this.mnuCale_CallApplication.Text = "工程量导入计价软件";
            this.mnuCale_CallApplication.Click += new System.EventHandler(this.mnuCale_CallApplication_Click);
            // 
            // mnuSystem
            // 
            this.mnuSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSystem_InputSetup,
            this.mnuSystem_Setup,
            this.mnuSystem_lie1,
            this.mnuSystem_IcoSetup,
            this.mnuSystem_PartsIcoSetup,
            this.mnuSystem_lie2,
            this.mnuSystem_Mao,
            this.mnuSystem_RulerSetup,
            this.mnuSystem_lie3,
            this.mnuSystem_MethodSetup,
            this.mnuSystem_WasteSetup,
            this.mnuSystem_Density,
            this.mnuSystem_lie4,
            this.mnuSystem_Font});
            this.mnuSystem.Name = "mnuSystem";
            this.mnuSystem.Size = new System.Drawing.Size(59, 20);
            this.mnuSystem.Text = "系统(&S)";
            // 
            // mnuSystem_InputSetup
            // 
            this.mnuSystem_InputSetup.Name = "mnuSystem_InputSetup";
            this.mnuSystem_InputSetup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_InputSetup.Text = "输入方式设置(&I)...";
            this.mnuSystem_InputSetup.Click += new System.EventHandler(this.mnuSystem_InputSetup_Click);
            // 
            // mnuSystem_Setup
            // 
            this.mnuSystem_Setup.Image = ((System.Drawing.Image)(resources.GetObject("mnuSystem_Setup.Image")));
            this.mnuSystem_Setup.Name = "mnuSystem_Setup";
            this.mnuSystem_Setup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_Setup.Text = "系统设置(&S)...";
            this.mnuSystem_Setup.Click += new System.EventHandler(this.mnuSystem_Setup_Click);
            // 
            // mnuSystem_lie1
            // 
            this.mnuSystem_lie1.Name = "mnuSystem_lie1";
            this.mnuSystem_lie1.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuSystem_IcoSetup
            // 
            this.mnuSystem_IcoSetup.Image = ((System.Drawing.Image)(resources.GetObject("mnuSystem_IcoSetup.Image")));
            this.mnuSystem_IcoSetup.Name = "mnuSystem_IcoSetup";
            this.mnuSystem_IcoSetup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_IcoSetup.Text = "单图元设计(&O)...";
            this.mnuSystem_IcoSetup.Click += new System.EventHandler(this.mnuSystem_IcoSetup_Click);
            // 
            // mnuSystem_PartsIcoSetup
            // 
            this.mnuSystem_PartsIcoSetup.Image = ((System.Drawing.Image)(resources.GetObject("mnuSystem_PartsIcoSetup.Image")));
            this.mnuSystem_PartsIcoSetup.Name = "mnuSystem_PartsIcoSetup";
            this.mnuSystem_PartsIcoSetup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_PartsIcoSetup.Text = "构件图元设计(&G)...";
            this.mnuSystem_PartsIcoSetup.Click += new System.EventHandler(this.mnuSystem_PartsIcoSetup_Click);
            // 
            // mnuSystem_lie2
            // 
            this.mnuSystem_lie2.Name = "mnuSystem_lie2";
            this.mnuSystem_lie2.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuSystem_Mao
            // 
            this.mnuSystem_Mao.Name = "mnuSystem_Mao";
            this.mnuSystem_Mao.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_Mao.Text = "锚固倍数设置(&M)...";
            this.mnuSystem_Mao.Click += new System.EventHandler(this.mnuSystem_Mao_Click_1);
            // 
            // mnuSystem_RulerSetup
            // 
            this.mnuSystem_RulerSetup.Name = "mnuSystem_RulerSetup";
            this.mnuSystem_RulerSetup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_RulerSetup.Text = "计算规则设置(&R)...";
            this.mnuSystem_RulerSetup.Click += new System.EventHandler(this.mnuSystem_RulerSetup_Click_1);
            // 
            // mnuSystem_lie3
            // 
            this.mnuSystem_lie3.Name = "mnuSystem_lie3";
            this.mnuSystem_lie3.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuSystem_MethodSetup
            // 
            this.mnuSystem_MethodSetup.Image = ((System.Drawing.Image)(resources.GetObject("mnuSystem_MethodSetup.Image")));
            this.mnuSystem_MethodSetup.Name = "mnuSystem_MethodSetup";
            this.mnuSystem_MethodSetup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_MethodSetup.Text = "建筑做法设置(&F)...";
            this.mnuSystem_MethodSetup.Click += new System.EventHandler(this.mnuSystem_MethodSetup_Click);
            // 
            // mnuSystem_WasteSetup
            // 
            this.mnuSystem_WasteSetup.Name = "mnuSystem_WasteSetup";
            this.mnuSystem_WasteSetup.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_WasteSetup.Text = "钢筋损耗设置(&W)...";
            this.mnuSystem_WasteSetup.Click += new System.EventHandler(this.mnuSystem_WasteSetup_Click);
            // 
            // mnuSystem_Density
            // 
            this.mnuSystem_Density.Name = "mnuSystem_Density";
            this.mnuSystem_Density.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_Density.Text = "钢筋比重设置(&D)...";
            this.mnuSystem_Density.Click += new System.EventHandler(this.mnuSystem_Density_Click);
            // 
            // mnuSystem_lie4
            // 
            this.mnuSystem_lie4.Name = "mnuSystem_lie4";
            this.mnuSystem_lie4.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuSystem_Font
            // 
            this.mnuSystem_Font.Name = "mnuSystem_Font";
            this.mnuSystem_Font.Size = new System.Drawing.Size(178, 22);
            this.mnuSystem_Font.Text = "造字程序...";
            this.mnuSystem_Font.Click += new System.EventHandler(this.mnuSystem_Font_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp_About,
            this.mnuHelp_Help,
            this.mnuHelp_lie1,
            this.mnuHelp_HelpView,
            this.mnuHelp_Sample,
            this.mnuHelp_lie2,
            this.mnuHelp_Method,
            this.mnuHelp_Ruler});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(59, 20);
            this.mnuHelp.Text = "帮助(&H)";
            // 
            // mnuHelp_About
            // 
            this.mnuHelp_About.Name = "mnuHelp_About";
            this.mnuHelp_About.Size = new System.Drawing.Size(172, 22);
            this.mnuHelp_About.Text = "关于...";
            this.mnuHelp_About.Click += new System.EventHandler(this.mnuHelp_About_Click);
            // 
            // mnuHelp_Help
            // 
            this.mnuHelp_Help.Name = "mnuHelp_Help";
            this.mnuHelp_Help.Size = new System.Drawing.Size(172, 22);
            this.mnuHelp_Help.Text = "联机帮助";
            this.mnuHelp_Help.Click += new System.EventHandler(this.mnuHelp_Help_Click);
            // 
            // mnuHelp_lie1
            // 
            this.mnuHelp_lie1.Name = "mnuHelp_lie1";
            this.mnuHelp_lie1.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuHelp_HelpView
            // 
            this.mnuHelp_HelpView.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelp_HelpView.Image")));
            this.mnuHelp_HelpView.Name = "mnuHelp_HelpView";
            this.mnuHelp_HelpView.Size = new System.Drawing.Size(172, 22);
            this.mnuHelp_HelpView.Text = "蓝博助手";
            this.mnuHelp_HelpView.Click += new System.EventHandler(this.mnuHelp_HelpView_Click);
            // 
            // mnuHelp_Sample
            // 
            this.mnuHelp_Sample.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelp_Sample.Image")));
            this.mnuHelp_Sample.Name = "mnuHelp_Sample";
            this.mnuHelp_Sample.Size = new System.Drawing.Size(172, 22);
            this.mnuHelp_Sample.Text = "用户案例工程";
            this.mnuHelp_Sample.Click += new System.EventHandler(this.mnuHelp_Sample_Click);
            // 
            // mnuHelp_lie2
            // 
            this.mnuHelp_lie2.Name = "mnuHelp_lie2";
            this.mnuHelp_lie2.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuHelp_Method
            // 
            this.mnuHelp_Method.Name = "mnuHelp_Method";
            this.mnuHelp_Method.Size = new System.Drawing.Size(172, 22);
            this.mnuHelp_Method.Text = "建筑做法...";
            this.mnuHelp_Method.Click += new System.EventHandler(this.mnuHelp_Method_Click);
            // 
            // mnuHelp_Ruler
            // 
            this.mnuHelp_Ruler.Name = "mnuHelp_Ruler";
            this.mnuHelp_Ruler.Size = new System.Drawing.Size(172, 22);
            this.mnuHelp_Ruler.Text = "工程量计算规则...";
            this.mnuHelp_Ruler.Click += new System.EventHandler(this.mnuHelp_Ruler_Click);
            // 
            // tlb
            // 
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave,
            this.btnProject,
            this.tlb_lie1,
            this.btnWorkSetup,
            this.btnMaoSetup,
            this.btnWorkInfo,
            this.btnGJIndex,
            this.btnRuler,
            this.tlb_lie2,
            this.btnPreview,
            this.btnPrint,
            this.tlb_lie3,
            this.btnAddZ,
            this.btnAddL,
            this.btnAddB,
            this.btnAddQ,
            this.btnAddJ,
            this.btnAddT,
            this.btnAddZhuang,
            this.btnAddLingXing,
            this.tlb_lie4,
            this.btnAddJTable,
            this.btnStandardParts,
            this.btnWorkNum});
            this.tlb.Location = new System.Drawing.Point(0, 24);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(846, 25);
            this.tlb.TabIndex = 3;
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "新建";
            this.btnNew.Click += new System.EventHandler(this.mnuWork_New_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 22);
            this.btnOpen.Text = "打开";
            this.btnOpen.Click += new System.EventHandler(this.mnuWork_Open_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.mnuWork_Save_Click);
            // 
            // btnProject
            // 
            this.btnProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnProject.Image = ((System.Drawing.Image)(resources.GetObject("btnProject.Image")));
            this.btnProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnProject.Name = "btnProject";
            this.btnProject.Size = new System.Drawing.Size(23, 22);
            this.btnProject.Text = "工程项目";
            this.btnProject.Click += new System.EventHandler(this.mnuWork_Project_Click);
            // 
            // tlb_lie1
            // 
            this.tlb_lie1.Name = "tlb_lie1";
            this.tlb_lie1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnWorkSetup
            // 
            this.btnWorkSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnWorkSetup.Image = ((System.Drawing.Image)(resources.GetObject("btnWorkSetup.Image")));
            this.btnWorkSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWorkSetup.Name = "btnWorkSetup";
            this.btnWorkSetup.Size = new System.Drawing.Size(23, 22);
            this.btnWorkSetup.Text = "修改工程参数";
            this.btnWorkSetup.Click += new System.EventHandler(this.mnuEdit_EditWorkInfo_Click);
            // 
            // btnMaoSetup
            // 
            this.btnMaoSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMaoSetup.Image = ((System.Drawing.Image)(resources.GetObject("btnMaoSetup.Image")));
            this.btnMaoSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMaoSetup.Name = "btnMaoSetup";
            this.btnMaoSetup.Size = new System.Drawing.Size(23, 22);
            this.btnMaoSetup.Text = "锚固倍数";
            this.btnMaoSetup.Click += new System.EventHandler(this.mnuEdit_MaoSetup_Click);
            // 
            // btnWorkInfo
            // 
            this.btnWorkInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnWorkInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnWorkInfo.Image")));
            this.btnWorkInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWorkInfo.Name = "btnWorkInfo";
            this.btnWorkInfo.Size = new System.Drawing.Size(23, 22);
            this.btnWorkInfo.Text = "工程基数";
            this.btnWorkInfo.Click += new System.EventHandler(this.mnuEdit_WorkInfo_Click);
            // 
            // btnGJIndex
            // 
            this.btnGJIndex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGJIndex.Image = ((System.Drawing.Image)(resources.GetObject("btnGJIndex.Image")));
            this.btnGJIndex.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGJIndex.Name = "btnGJIndex";
            this.btnGJIndex.Size = new System.Drawing.Size(23, 22);
            this.btnGJIndex.Text = "定义钢筋快速输入";
            this.btnGJIndex.Click += new System.EventHandler(this.mnuEdit_GJIndex_Click);
            // 
            // btnRuler
            // 
            this.btnRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRuler.Image = ((System.Drawing.Image)(resources.GetObject("btnRuler.Image")));
            this.btnRuler.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRuler.Name = "btnRuler";
            this.btnRuler.Size = new System.Drawing.Size(23, 22);
            this.btnRuler.Text = "计算规则";
            this.btnRuler.Click += new System.EventHandler(this.mnuEdit_Ruler_Click);
            // 
            // tlb_lie2
            // 
            this.tlb_lie2.Name = "tlb_lie2";
            this.tlb_lie2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPreview
            // 
            this.btnPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.Image")));
            this.btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(23, 22);
            this.btnPreview.Text = "打印预览";
            this.btnPreview.Click += new System.EventHandler(this.mnuWork_Preview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 22);
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.mnuWork_Print_Click);
            // 
            // tlb_lie3
            // 
            this.tlb_lie3.Name = "tlb_lie3";
            this.tlb_lie3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddZ
            // 
            this.btnAddZ.Image = ((System.Drawing.Image)(resources.GetObject("btnAddZ.Image")));
            this.btnAddZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddZ.Name = "btnAddZ";
            this.btnAddZ.Size = new System.Drawing.Size(37, 22);
            this.btnAddZ.Text = "柱";
            this.btnAddZ.Click += new System.EventHandler(this.mnuParts_Z_Click);
            // 
            // btnAddL
            // 
            this.btnAddL.Image = ((System.Drawing.Image)(resources.GetObject("btnAddL.Image")));
            this.btnAddL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddL.Name = "btnAddL";
            this.btnAddL.Size = new System.Drawing.Size(37, 22);
            this.btnAddL.Text = "梁";
            this.btnAddL.Click += new System.EventHandler(this.mnuParts_L_Click);
            // 
            // btnAddB
            // 
            this.btnAddB.Image = ((System.Drawing.Image)(resources.GetObject("btnAddB.Image")));
            this.btnAddB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddB.Name = "btnAddB";
            this.btnAddB.Size = new System.Drawing.Size(37, 22);
            this.btnAddB.Text = "板";
            this.btnAddB.Click += new System.EventHandler(this.mnuParts_B_Click);
            // 
            // btnAddQ
            // 
            this.btnAddQ.Image = ((System.Drawing.Image)(resources.GetObject("btnAddQ.Image")));
            this.btnAddQ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddQ.Name = "btnAddQ";
            this.btnAddQ.Size = new System.Drawing.Size(37, 22);
            this.btnAddQ.Text = "墙";
            this.btnAddQ.Click += new System.EventHandler(this.mnuParts_Q_Click);
            // 
            // btnAddJ
            // 
            this.btnAddJ.Image = ((System.Drawing.Image)(resources.GetObject("btnAddJ.Image")));
            this.btnAddJ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddJ.Name = "btnAddJ";
            this.btnAddJ.Size = new System.Drawing.Size(37, 22);
            this.btnAddJ.Text = "基";
            this.btnAddJ.ToolTipText = "基础";
            this.btnAddJ.Click += new System.EventHandler(this.mnuParts_J_Click);
            // 
            // btnAddT
            // 
            this.btnAddT.Image = ((System.Drawing.Image)(resources.GetObject("btnAddT.Image")));
            this.btnAddT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddT.Name = "btnAddT";
            this.btnAddT.Size = new System.Drawing.Size(49, 22);
            this.btnAddT.Text = "楼梯";
            this.btnAddT.Click += new System.EventHandler(this.mnuParts_T_Click);
            // 
            // btnAddZhuang
            // 
            this.btnAddZhuang.Image = ((System.Drawing.Image)(resources.GetObject("btnAddZhuang.Image")));
            this.btnAddZhuang.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddZhuang.Name = "btnAddZhuang";
            this.btnAddZhuang.Size = new System.Drawing.Size(37, 22);
            this.btnAddZhuang.Text = "桩";
            this.btnAddZhuang.Click += new System.EventHandler(this.mnuParts_Zhuang_Click);
            // 
            // btnAddLingXing
            // 
            this.btnAddLingXing.Image = ((System.Drawing.Image)(resources.GetObject("btnAddLingXing.Image")));
            this.btnAddLingXing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddLingXing.Name = "btnAddLingXing";
            this.btnAddLingXing.Size = new System.Drawing.Size(49, 22);
            this.btnAddLingXing.Text = "零星";
            this.btnAddLingXing.ToolTipText = "零星构件";
            this.btnAddLingXing.Click += new System.EventHandler(this.mnuParts_LingXing_Click);
            // 
            // tlb_lie4
            // 
            this.tlb_lie4.Name = "tlb_lie4";
            this.tlb_lie4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddJTable
            // 
            this.btnAddJTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddJTable.Image = ((System.Drawing.Image)(resources.GetObject("btnAddJTable.Image")));
            this.btnAddJTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddJTable.Name = "btnAddJTable";
            this.btnAddJTable.Size = new System.Drawing.Size(23, 22);
            this.btnAddJTable.Text = "添加单筋表";
            this.btnAddJTable.Click += new System.EventHandler(this.mnuParts_JTable_Click);
            // 
            // btnStandardParts
            // 
            this.btnStandardParts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStandardParts.Image = ((System.Drawing.Image)(resources.GetObject("btnStandardParts.Image")));
            this.btnStandardParts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStandardParts.Name = "btnStandardParts";
            this.btnStandardParts.Size = new System.Drawing.Size(23, 22);
            this.btnStandardParts.Text = "标准构件";
            this.btnStandardParts.Click += new System.EventHandler(this.mnuParts_StandardParts_Click);
            // 
            // btnWorkNum
            // 
            this.btnWorkNum.Image = ((System.Drawing.Image)(resources.GetObject("btnWorkNum.Image")));
            this.btnWorkNum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWorkNum.Name = "btnWorkNum";
            this.btnWorkNum.Size = new System.Drawing.Size(49, 22);
            this.btnWorkNum.Text = "量表";
            this.btnWorkNum.ToolTipText = "工程量计算表";
            this.btnWorkNum.Click += new System.EventHandler(this.mnuParts_WorkNum_Click);
            // 
            // tlb1
            // 
            this.tlb1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddDir,
            this.btnAddChildDir,
            this.btnDel,
            this.tlb1_lie1,
            this.btnMoveUp,
            this.btnMoveDown,
            this.tlb1_lie2,
            this.btnDir_Copy,
            this.btnDir_Past,
            this.tlb1_lie3,
            this.btnCallParts,
            this.btnDustbin,
            this.tlb1_lie4,
            this.btnCaleJ,
            this.btnCaleByRow,
            this.btnCale_ByParts,
            this.btnCale_ByKind,
            this.btnCale_ByFloor,
            this.tlb1_lie5,
            this.btnViewIcoCell,
            this.btnViewTree,
            this.tlb1_lie6,
            this.btnGroupByDE,
            this.btnCallApplication,
            this.tlb1_lie7,
            this.btnViewDM,
            this.btnMethod,
            this.btnSample,
            this.tlb1_lie8,
            this.btnHelp});
            this.tlb1.Location = new System.Drawing.Point(0, 49);
            this.tlb1.Name = "tlb1";
            this.tlb1.Size = new System.Drawing.Size(846, 25);
            this.tlb1.TabIndex = 4;
            this.tlb1.Text = "toolStrip1";
            // 
            // btnAddDir
            // 
            this.btnAddDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDir.Image")));
            this.btnAddDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddDir.Name = "btnAddDir";
            this.btnAddDir.Size = new System.Drawing.Size(55, 22);
            this.btnAddDir.Text = "+目录";
            this.btnAddDir.Click += new System.EventHandler(this.mnuEdit_AddDir_Click);
            // 
            // btnAddChildDir
            // 
            this.btnAddChildDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildDir.Image")));
            this.btnAddChildDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddChildDir.Name = "btnAddChildDir";
            this.btnAddChildDir.Size = new System.Drawing.Size(67, 22);
            this.btnAddChildDir.Text = "+子目录";
            this.btnAddChildDir.ToolTipText = "添加子目录";
            this.btnAddChildDir.Click += new System.EventHandler(this.mnuEdit_AddChildDir_Click);
            // 
            // btnDel
            // 
            this.btnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(23, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.mnuEdit_DelNode_Click);
            // 
            // tlb1_lie1
            // 
            this.tlb1_lie1.Name = "tlb1_lie1";
            this.tlb1_lie1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 22);
            this.btnMoveUp.Text = "上移";
            this.btnMoveUp.Click += new System.EventHandler(this.mnuEdit_MoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 22);
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.Click += new System.EventHandler(this.mnuEdit_MoveDown_Click);
            // 
            // tlb1_lie2
            // 
            this.tlb1_lie2.Name = "tlb1_lie2";
            this.tlb1_lie2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDir_Copy
            // 
            this.btnDir_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDir_Copy.Image = ((System.Drawing.Image)(resources.GetObject("btnDir_Copy.Image")));
            this.btnDir_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDir_Copy.Name = "btnDir_Copy";
            this.btnDir_Copy.Size = new System.Drawing.Size(23, 22);
            this.btnDir_Copy.Text = "复制";
            this.btnDir_Copy.Click += new System.EventHandler(this.mnuEdit_Copy_Click);
            // 
            // btnDir_Past
            // 
            this.btnDir_Past.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDir_Past.Image = ((System.Drawing.Image)(resources.GetObject("btnDir_Past.Image")));
            this.btnDir_Past.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDir_Past.Name = "btnDir_Past";
            this.btnDir_Past.Size = new System.Drawing.Size(23, 22);
            this.btnDir_Past.Text = "粘贴";
            this.btnDir_Past.Click += new System.EventHandler(this.mnuEdit_Past_Click);
            // 
            // tlb1_lie3
            // 
            this.tlb1_lie3.Name = "tlb1_lie3";
            this.tlb1_lie3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCallParts
            // 
            this.btnCallParts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCallParts.Image = ((System.Drawing.Image)(resources.GetObject("btnCallParts.Image")));
            this.btnCallParts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallParts.Name = "btnCallParts";
            this.btnCallParts.Size = new System.Drawing.Size(23, 22);
            this.btnCallParts.Text = "导入构件";
            this.btnCallParts.Click += new System.EventHandler(this.mnuEdit_CallParts_Click);
            // 
            // btnDustbin
            // 
            this.btnDustbin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDustbin.Image = ((System.Drawing.Image)(resources.GetObject("btnDustbin.Image")));
            this.btnDustbin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDustbin.Name = "btnDustbin";
            this.btnDustbin.Size = new System.Drawing.Size(23, 22);
            this.btnDustbin.Text = "回收站";
            this.btnDustbin.Click += new System.EventHandler(this.mnuEdit_Dustbin_Click);
            // 
            // tlb1_lie4
            // 
            this.tlb1_lie4.Name = "tlb1_lie4";
            this.tlb1_lie4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCaleJ
            // 
            this.btnCaleJ.Image = ((System.Drawing.Image)(resources.GetObject("btnCaleJ.Image")));
            this.btnCaleJ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCaleJ.Name = "btnCaleJ";
            this.btnCaleJ.Size = new System.Drawing.Size(49, 22);
            this.btnCaleJ.Text = "计算";
            this.btnCaleJ.Click += new System.EventHandler(this.mnuCale_CaleJ_Click);
            // 
            // btnCaleByRow
            // 
            this.btnCaleByRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCaleByRow.Image = ((System.Drawing.Image)(resources.GetObject("btnCaleByRow.Image")));
            this.btnCaleByRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCaleByRow.Name = "btnCaleByRow";
            this.btnCaleByRow.Size = new System.Drawing.Size(23, 22);
            this.btnCaleByRow.Text = "分行计算";
            this.btnCaleByRow.Click += new System.EventHandler(this.mnuCale_CaleJ_Row_Click);
            // 
            // btnCale_ByParts
            // 
            this.btnCale_ByParts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCale_ByParts.Image = ((System.Drawing.Image)(resources.GetObject("btnCale_ByParts.Image")));
            this.btnCale_ByParts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCale_ByParts.Name = "btnCale_ByParts";
            this.btnCale_ByParts.Size = new System.Drawing.Size(23, 22);
            this.btnCale_ByParts.Text = "选择构件计算";
            this.btnCale_ByParts.Click += new System.EventHandler(this.mnuCale_ByParts_Click);
            // 
            // btnCale_ByKind
            // 
            this.btnCale_ByKind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCale_ByKind.Image = ((System.Drawing.Image)(resources.GetObject("btnCale_ByKind.Image")));
            this.btnCale_ByKind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCale_ByKind.Name = "btnCale_ByKind";
            this.btnCale_ByKind.Size = new System.Drawing.Size(23, 22);
            this.btnCale_ByKind.Text = "按构件类别计算";
            this.btnCale_ByKind.Click += new System.EventHandler(this.mnuCale_ByKind_Click);
            // 
            // btnCale_ByFloor
            // 
            this.btnCale_ByFloor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCale_ByFloor.Image = ((System.Drawing.Image)(resources.GetObject("btnCale_ByFloor.Image")));
            this.btnCale_ByFloor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCale_ByFloor.Name = "btnCale_ByFloor";
            this.btnCale_ByFloor.Size = new System.Drawing.Size(23, 22);
            this.btnCale_ByFloor.Text = "按楼层计算";
            this.btnCale_ByFloor.Click += new System.EventHandler(this.mnuCale_ByFloor_Click);
            // 
            // tlb1_lie5
            // 
            this.tlb1_lie5.Name = "tlb1_lie5";
            this.tlb1_lie5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnViewIcoCell
            // 
            this.btnViewIcoCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnViewIcoCell.Image = ((System.Drawing.Image)(resources.GetObject("btnViewIcoCell.Image")));
            this.btnViewIcoCell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnViewIcoCell.Name = "btnViewIcoCell";
            this.btnViewIcoCell.Size = new System.Drawing.Size(23, 22);
            this.btnViewIcoCell.Text = "显示/隐藏视图";
            this.btnViewIcoCell.Click += new System.EventHandler(this.mnuEdit_ViewIcoCell_Click);
            // 
            // btnViewTree
            // 
            this.btnViewTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnViewTree.Image = ((System.Drawing.Image)(resources.GetObject("btnViewTree.Image")));
            this.btnViewTree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnViewTree.Name = "btnViewTree";
            this.btnViewTree.Size = new System.Drawing.Size(23, 22);
            this.btnViewTree.Text = "显示/隐藏目录树";
            this.btnViewTree.Click += new System.EventHandler(this.mnuEdit_ViewTree_Click);
            // 
            // tlb1_lie6
            // 
            this.tlb1_lie6.Name = "tlb1_lie6";
            this.tlb1_lie6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnGroupByDE
            // 
            this.btnGroupByDE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGroupByDE.Image = ((System.Drawing.Image)(resources.GetObject("btnGroupByDE.Image")));
            this.btnGroupByDE.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGroupByDE.Name = "btnGroupByDE";
            this.btnGroupByDE.Size = new System.Drawing.Size(23, 22);
            this.btnGroupByDE.Text = "明细重新归类";
            this.btnGroupByDE.Click += new System.EventHandler(this.mnuCale_GroupByDE_Click);
            // 
            // btnCallApplication
            // 
            this.btnCallApplication.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCallApplication.Image = ((System.Drawing.Image)(resources.GetObject("btnCallApplication.Image")));
            this.btnCallApplication.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallApplication.Name = "btnCallApplication";
            this.btnCallApplication.Size = new System.Drawing.Size(23, 22);
            this.btnCallApplication.Text = "工程量导入计价软件";
            this.btnCallApplication.Click += new System.EventHandler(this.mnuCale_CallApplication_Click);
            // 
            // tlb1_lie7
            // 
            this.tlb1_lie7.Name = "tlb1_lie7";
            this.tlb1_lie7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnViewDM
            // 
            this.btnViewDM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnViewDM.Image = ((System.Drawing.Image)(resources.GetObject("btnViewDM.Image")));
            this.btnViewDM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnViewDM.Name = "btnViewDM";
            this.btnViewDM.Size = new System.Drawing.Size(23, 22);
            this.btnViewDM.Text = "浏览定额";
            this.btnViewDM.Click += new System.EventHandler(this.mnuWorkNum_ViewDM_Click);
            // 
            // btnMethod
            // 
            this.btnMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMethod.Image = ((System.Drawing.Image)(resources.GetObject("btnMethod.Image")));
            this.btnMethod.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMethod.Name = "btnMethod";
            this.btnMethod.Size = new System.Drawing.Size(23, 22);
            this.btnMethod.Text = "建筑做法";
            this.btnMethod.Click += new System.EventHandler(this.mnuSystem_MethodSetup_Click);
            // 
            // btnSample
            // 
            this.btnSample.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSample.Image = ((System.Drawing.Image)(resources.GetObject("btnSample.Image")));
            this.btnSample.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSample.Name = "btnSample";
            this.btnSample.Size = new System.Drawing.Size(23, 22);
            this.btnSample.Text = "用户案例工程";
            this.btnSample.Click += new System.EventHandler(this.mnuHelp_Sample_Click);
            // 
            // tlb1_lie8
            // 
            this.tlb1_lie8.Name = "tlb1_lie8";
            this.tlb1_lie8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnHelp
            // 
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(23, 22);
            this.btnHelp.Text = "蓝博助手";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_HelpView_Click);
            // 
            // state
            // 
            this.state.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl1,
            this.lbl2,
            this.lblParts,
            this.Pg,
            this.lblVer});
            this.state.Location = new System.Drawing.Point(0, 360);
            this.state.Name = "state";
            this.state.Size = new System.Drawing.Size(846, 22);
            this.state.TabIndex = 6;
            // 
            // lbl1
            // 
            this.lbl1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(33, 17);
            this.lbl1.Text = "就绪";
            // 
            // lbl2
            // 
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(215, 17);
            this.lbl2.Text = "A-一级钢 B-二级钢 C-三级钢 L-冷轧扭";
            // 
            // lblParts
            // 
            this.lblParts.Image = ((System.Drawing.Image)(resources.GetObject("lblParts.Image")));
            this.lblParts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblParts.Name = "lblParts";
            this.lblParts.Size = new System.Drawing.Size(538, 17);
            this.lblParts.Spring = true;
            this.lblParts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Pg
            // 
            this.Pg.Name = "Pg";
            this.Pg.Size = new System.Drawing.Size(100, 16);
            this.Pg.Visible = false;
            // 
            // lblVer
            // 
            this.lblVer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(45, 17);
            this.lblVer.Text = "演示版";
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(846, 382);
            this.Controls.Add(this.state);
            this.Controls.Add(this.tlb1);
            this.Controls.Add(this.tlb);
            this.Controls.Add(this.mnu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnu;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "平法钢筋计算";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.frmMain_Closed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.tlb1.ResumeLayout(false);
            this.tlb1.PerformLayout();
            this.state.ResumeLayout(false);
            this.state.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// 初始化应用程序
        /// </summary>
        public void StartApp()
        {
            // All base paths end in a backslash. Every concatenation below relies on that and adds
            // no separator of its own.
            Project.clsPub.Path=System.Windows.Forms.Application.StartupPath+"\\";
            // Projects live in the 工程 folder beside the executable. StartApp creates it later if
            // it is missing, and importing a project copies the file into it.
            Project.clsPub.SavePath = System.Windows.Forms.Application.StartupPath + "\\工程\\";
            // Only the path is set here. This method creates no folder for it.
            Project.clsPub.SaveDEPath = System.Windows.Forms.Application.StartupPath + "\\工程\\定额文件\\";
            //分析配置文件是否正确
            if(!System.IO.File.Exists(Project.clsPub.Path+"System\\SystemSetup.XML"))
            {
                // Default configuration files are copied from System\Setup only when the working
                // copy is missing. An existing, user-edited copy is never overwritten.
                if(System.IO.File.Exists(Project.clsPub.Path+"System\\Setup\\SystemSetup.XML"))
                {
                    System.IO.File.Copy(Project.clsPub.Path+"System\\Setup\\SystemSetup.XML",Project.clsPub.Path+"System\\SystemSetup.XML");
                }
            }
            // The same copy-if-missing rule applies to the method directory file. If neither copy
            // exists, startup carries on without it.
            if(!System.IO.File.Exists(Project.clsPub.Path+"System\\MethodDir.xml"))
            {
                if(System.IO.File.Exists(Project.clsPub.Path+"System\\Setup\\MethodDir.xml"))
                {
                    System.IO.File.Copy(Project.clsPub.Path+"System\\Setup\\MethodDir.xml",Project.clsPub.Path+"System\\MethodDir.xml");
                }
            }

            //初始化操作员费率信息
            App.clsFunction.AppPath=Project.clsPub.Path;
            // Rate information is loaded before the splash screen so that it is ready for
            // everything after it.
            App.clsFunction.IniRateInfo();
            //*************************************
            //启动过程中的画面
            //*************************************
            frmStart frm=new frmStart();
            // Refresh paints the splash at once, because the lock checks below run on this thread
            // before the form gets any chance to paint itself.
            frm.Show();
            frm.Refresh();
        frm.RefreshSM("正在检索加密锁,请等待...");

            //分析加密锁是否正确
            string msg="";
            // The hardware lock is tried first. The local key, and after it the network lock, are
            // consulted only when this lock cannot be opened.
            PE.Lock.clsLock_SS Lock=new PE.Lock.clsLock_SS();
            // Licence level ends up as one of three values: "NetLock", "Normal" or "TryOut". Other
            // code compares against these exact strings. A lock that opens but fails IsRight
            // leaves UserPower unchanged and only sets the message.
            if(Lock.OpenLock())
            {
                if(Lock.IsRight())
                    Project.clsPub.UserPower="NetLock";
                else msg="安装的加密锁不正确,软件将以试用版运行,在试用版中无法浏览汇总结果。";
            }
            else
            {
                //用客户单机上的密钥判断锁是否正确
                PE.Lock.clsLocalLock clientlock=new PE.Lock.clsLocalLock();
                // The local key object also decides the level below through BeRightFullLock when a
                // key ID was found.
                int keyid=clientlock.GetLockID();
                // A key ID of 0 means no local key was found. Only then is the LAN lock consulted,
                // and only if CheckNetLock is 1 in system setup.
                if(keyid==0)//没有找到密钥，看是否是通过网络密钥进行的安装
                {
                    //判断是否是局域网密钥
                    clsSystemSetup sys=new clsSystemSetup(); 
                    // A fresh setup object is read here instead of m_sys, so the network-lock
                    // switch comes straight from the current setup file.
                    if(sys.CheckNetLock==1)
                    {
                        PE.NetLock.clsNetLock net=new PE.NetLock.clsNetLock();
                        // A result of 1 grants access. A result of -1 means all client seats are
                        // taken. Any other result is treated as no lock found.
                        if(net.BeRightFullLock()==1)
                        {
                            Project.clsPub.UserPower="NetLock";
                        }
                        else if(net.BeRightFullLock()==-1)
                        {
                            Project.clsPub.UserPower="TryOut";
                            msg="网络锁的客户端登陆已满！软件将以试用版运行,在试用版中无法浏览汇总结果。";
                        }
                        else
                        {
                            Project.clsPub.UserPower="TryOut";
                            msg="没用找到网络加密锁,软件将以试用版运行,在试用版中无法浏览汇总结果。";
                        }
                    }
                    else
                    {
                        Project.clsPub.UserPower="TryOut";
                        msg="没用找到加密锁,软件将以试用版运行,在试用版中无法浏览汇总结果。";
                    }
                }
                else if(clientlock.BeRightFullLock()==0)
                {
                    Project.clsPub.UserPower="TryOut";
                    msg="安装的加密锁不正确,软件将以试用版运行,在试用版中无法浏览汇总结果。";
                }
                else Project.clsPub.UserPower="Normal";
            }
            // Only the trial level shows a warning and the trial label. Every other level shows
            // the standard label with the version.
            if(Project.clsPub.UserPower=="TryOut")
            {
                Project.clsPub.ShowWarning (msg);
                state.Items["lblVer"].Text="演示版";
            }
            else
            {
                // clsPub.Var supplies the version text. The window title later shows the same
                // value.
                state.Items["lblVer"].Text="标准版("+Project.clsPub.Var+")";
            }
        frm.RefreshSM("正在装载软件,请等待...");
            //目录检测
            if(!Directory.Exists(Project.clsPub.SavePath))
                Directory.CreateDirectory(Project.clsPub.SavePath);
            // OpenTempWork starts its folder browser in this Temp folder, where backups are
            // expected. Path already ends in a backslash, so this string repeats the separator.
            if(!Directory.Exists(Project.clsPub.Path+"\\Temp\\"))
                Directory.CreateDirectory(Project.clsPub.Path+"\\Temp\\");
            //**********************************************************
            //判断是否需要转换文件
            //**********************************************************
            try
            {
                // The HaveLoad marker makes this one-time setup run once per installation. The
                // marker is created first, so a failure later in the block, which the empty catch
                // hides, is not retried on the next start.
                string s=Project.clsPub.Path+"System\\HaveLoad";
                if(!File.Exists(s))
                {
                    File.Create (s);
                    Microsoft.Win32.RegistryKey Reg;
                    // Points the system's end-user-defined-character font for code page 936 at
                    // C:\EUDC. The custom glyphs used in bar notation depend on that font.
                    Reg=Microsoft.Win32.Registry.CurrentUser.OpenSubKey("EUDC\\936",true);
                    Reg.SetValue("SystemDefaultEUDCFont","C:\\EUDC\\Eudc.TTE");

                    //造字
                    if(!Directory.Exists("C:\\EUDC"))
                        Directory.CreateDirectory("C:\\EUDC");
                    // The font files are copied only if the target is absent, so an existing user
                    // font is kept.
                    if(!File.Exists("C:\\EUDC\\Eudc.TTE"))
                    {
                        // Both the TTE and EUF files are copied in one step, keyed only on the TTE
                        // target being absent, so a lone EUF at the target is overwritten.
                        File.Copy(Project.clsPub.Path+"EUDC\\EUDC.TTE","C:\\EUDC\\Eudc.TTE",true);
                        File.Copy(Project.clsPub.Path+"EUDC\\EUDC.EUF","C:\\EUDC\\Eudc.EUF",true);
                    }

                    //关联后缀
                    Microsoft.Win32.RegistryKey HKeyR;
                    // Associates the .LBGJ5 extension with this program's executable, passing
                    // the file as %1. That argument arrives in Main and opens the file at startup.
                    HKeyR=Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".LBGJ5");
                    // The extension's default value names a program ID. That ID's
                    // shell\open\command key holds the command line that Windows runs for the
                    // file.
                    HKeyR.SetValue("","MyApp_LBGJ");
                    HKeyR=Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("MyApp_LBGJ");
                    Microsoft.Win32.RegistryKey shell,open,command;
                    shell=HKeyR.CreateSubKey("shell");
                    open=shell.CreateSubKey("open");
                    command = open.CreateSubKey("command");
                    // The executable path and %1 are each quoted, so a path containing spaces
                    // arrives as a single argument in args[0].
                    command.SetValue("","\"" + Project.clsPub.Path + "PE.exe\" \"%1\"");
                }
            }
            catch{}
            // The image library is unpacked only when both the Win98 marker and the downloaded
            // IcoZip archive are present.
            string fileName=Project.clsPub.Path+"System\\Win98";
            if(File.Exists(fileName)&&File.Exists(Project.clsPub.Path+"System\\DownLoad\\IcoZip"))
            {
                // ToShortDateString follows the current culture's date format, so the marker file
                // name depends on the machine's regional settings.
                string UpdateTime=File.GetLastWriteTime(Project.clsPub.Path+"System\\DownLoad\\IcoZip").ToShortDateString();
                string outputPath=Project.clsPub.Path+"System\\ProjectIco\\";
                // The archive's write date, with "/" replaced by "-" so it is valid as a file
                // name, becomes a marker file in System. A newer archive date means no marker
                // exists yet, which triggers a fresh unpack.
                UpdateTime=Project.clsPub.GetStringBySwapString(UpdateTime,"/","-");
                if(!Directory.Exists(outputPath))
                {
                    Directory.CreateDirectory(outputPath);
                }
                //判断是否需要更新
                outputPath=Project.clsPub.Path+"System\\ProjectIco\\Ico\\";
                bool b=false;
                if(!Directory.Exists(outputPath))
                {
                    // A missing Ico folder forces an unpack even when the date marker exists.
                    b=true;
                    Directory.CreateDirectory(outputPath);
                }
                else
                {
                    // The marker is created before unpacking starts. An unpack that stops midway
                    // is therefore not repeated on the next start unless the Ico folder is
                    // missing.
                    if(!File.Exists(Project.clsPub.Path+"System\\"+UpdateTime))
                    {
                        b=true;
                        File.Create (Project.clsPub.Path+"System\\"+UpdateTime);
                    }
                }
                if(b)
                {
                    frm.RefreshSM("软件初次运行，正在更新图库,请等待...");
                    // Here outputPath is the Ico folder. Each later step points outputPath at its
                    // own target folder and creates that folder before unpacking into it.
                    Project.clsPub.UnZipFile(Project.clsPub.Path+"System\\DownLoad\\IcoZip",outputPath);
                    outputPath=Project.clsPub.Path+"System\\ProjectIco\\SingleJ\\";
                    if(!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                    Project.clsPub.UnZipFile(Project.clsPub.Path+"System\\DownLoad\\SingleJZip",outputPath);
                    // Progress values 1 to 4 mark the archives finished so far: single bars, icon
                    // files, methods, parts.
                    frm.SetProgressBarValue(1);
                    outputPath=Project.clsPub.Path+"System\\ProjectIco\\IcoFile\\";
                    if(!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                    Project.clsPub.UnZipFile(Project.clsPub.Path+"System\\DownLoad\\IcoFileZip",outputPath);
                    frm.SetProgressBarValue(2);
                    outputPath=Project.clsPub.Path+"System\\Method\\";
                    if(!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                    // Method and parts archives are optional. The icon, single-bar and icon-file
                    // archives are unpacked without an existence check.
                    if(File.Exists(Project.clsPub.Path+"System\\DownLoad\\MethodZip"))
                    {
                        Project.clsPub.UnZipFile(Project.clsPub.Path+"System\\DownLoad\\MethodZip",outputPath);
                    }
                    frm.SetProgressBarValue(3);
                    outputPath=Project.clsPub.Path+"System\\Parts\\";
                    if(!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                    if(File.Exists(Project.clsPub.Path+"System\\DownLoad\\PartsZip"))
                    {
                        Project.clsPub.UnZipFile(Project.clsPub.Path+"System\\DownLoad\\PartsZip",outputPath);
                    }
                    frm.SetProgressBarValue(4);
                }
            }
            // The splash closes only after all startup work. The recent list and the first project
            // dialog come after it.
            frm.Close ();
            //读取保存的工程列表
            LoadOpenWorkList();
            // The list must be loaded before the menu is built from it, or the slots stay hidden.
            LoadOpenWorkMnu();

            //设置显示信息
            this.Text="蓝博抽筋算量系统(V"+Project.clsPub.Var+")";
            // A file passed on the command line opens directly. Otherwise the new-project dialog
            // is shown.
            if(m_OpenWorkName=="")
                NewWork();
            else
            {
                // The single-argument overload opens without the close prompt, which fits here
                // because no project is open yet at startup.
                OpenWork(m_OpenWorkName);
            }
        }

        #region 加载及打开工程
        /// <summary>
        /// All application startup runs from this handler, once, when the main window loads.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            StartApp();
        }
        /// <summary>
        /// 增加已打开的工程文件
        /// </summary>
        private void AddOpenedWork(string p_fileName)
        {
            //查找是否已经有此文件历史
            //如果有则将其排在最后
            for(int i=0;i<Project.clsPub.m_OpenWorkList.Count;i++)
            {
                string tmp=(string)Project.clsPub.m_OpenWorkList[i];
                // File names are compared case-insensitively. A reopened file is removed from its
                // old position and appended, so the end of the list is always the most recent.
                if(tmp.ToUpper ()==p_fileName.ToUpper ())
                {
                    Project.clsPub.m_OpenWorkList.RemoveAt(i);
                }
            }
            Project.clsPub.m_OpenWorkList.Add (p_fileName);
            // The menu is rebuilt on each change, so the new order shows straight away.
            LoadOpenWorkMnu();
        }
        /// <summary>
        /// 加载最近打开的工作集至菜单
        /// </summary>
        private void LoadOpenWorkMnu()
        {
            // Every slot and the separator are hidden first, so a slot filled in an earlier build
            // does not stay visible once the list holds fewer entries.
            mnuWork_lie_OpenWork.Visible=false;
            mnuWork_OpenedWork1.Visible=false;
            mnuWork_OpenedWork2.Visible=false;
            mnuWork_OpenedWork3.Visible=false;
            mnuWork_OpenedWork4.Visible=false;
            mnuWork_OpenedWork5.Visible=false;
            mnuWork_OpenedWork6.Visible=false;
            int n=0;
            // Walks the list from the end, so the newest file shows as item 1. At most six items
            // are shown and older entries stay in the list unseen. With an empty list the
            // separator stays hidden too.
            for(int i=Project.clsPub.m_OpenWorkList.Count-1;i>=0;i--)
            {
                mnuWork_lie_OpenWork.Visible=true;
                string tmp=(string)Project.clsPub.m_OpenWorkList[i];
                if(n==0)
                {
                    mnuWork_OpenedWork1.Visible=true;
                    // The & before the digit makes it the menu access key. Only the file name
                    // without folder or extension is shown, so two projects with the same name in
                    // different folders look alike here.
                    mnuWork_OpenedWork1.Text="&1."+System.IO.Path.GetFileNameWithoutExtension(tmp);
                    n++;
                }
                else if(n==1)
                {
                    mnuWork_OpenedWork2.Visible=true;
                    mnuWork_OpenedWork2.Text="&2."+System.IO.Path.GetFileNameWithoutExtension(tmp);
                    n++;
                }
                else if(n==2)
                {
                    mnuWork_OpenedWork3.Visible=true;
                    mnuWork_OpenedWork3.Text="&3."+System.IO.Path.GetFileNameWithoutExtension(tmp);
                    n++;
                }
                else if(n==3)
                {
                    mnuWork_OpenedWork4.Visible=true;
                    mnuWork_OpenedWork4.Text="&4."+System.IO.Path.GetFileNameWithoutExtension(tmp);
                    n++;
                }
                else if(n==4)
                {
                    mnuWork_OpenedWork5.Visible=true;
                    mnuWork_OpenedWork5.Text="&5."+System.IO.Path.GetFileNameWithoutExtension(tmp);
                    n++;
                }
                else if(n==5)
                {
                    mnuWork_OpenedWork6.Visible=true;
                    mnuWork_OpenedWork6.Text="&6."+System.IO.Path.GetFileNameWithoutExtension(tmp);
                    n++;
                }
                else
                    break;
            }
        }
        /// <summary>
        /// 读取已保存的已打开的工程列表
        /// </summary>
        private void LoadOpenWorkList()
        {
            // The list file sits in the install folder and is shared by every project.
            string savePath=Project.clsPub.Path+"OpenedWork.XML";
            // A missing list file simply leaves the recent list empty. Each child element must
            // carry a Name attribute.
            if(File.Exists(savePath))
            {
                XmlDocument xmlDoc=new XmlDocument ();
                xmlDoc.Load (savePath);
                XmlElement parent=xmlDoc.DocumentElement ;
                // The loop casts every child node to XmlElement, so the file is expected to
                // contain element children only.
                foreach(XmlElement tmp in parent.ChildNodes)
                {
                    Project.clsPub.m_OpenWorkList.Add (tmp.Attributes["Name"].InnerText);
                }
            }
        }
        /// <summary>
        /// 保存已打开的工程列表
        /// </summary>
        private void SaveOpenWorkList()
        {
            string savePath=Project.clsPub.Path+"OpenedWork.XML";
            XmlDocument xmlDoc=new XmlDocument ();
            // The root is named Work. LoadOpenWorkList reads whatever root it finds, so this name
            // is not checked on load.
            XmlElement parent=xmlDoc.CreateElement ("Work");
            for(int i=0;i<Project.clsPub.m_OpenWorkList.Count;i++)
            {
                // Elements are named Work0, Work1, … in list order, oldest first. Only the Name
                // attribute is read back, so the element names themselves carry no meaning.
                XmlElement item=xmlDoc.CreateElement ("Work"+i.ToString());
                XmlAttribute att=xmlDoc.CreateAttribute ("Name");
                att.InnerText =(string)Project.clsPub.m_OpenWorkList [i];
                item.Attributes.Append(att);
                parent.AppendChild (item);
            }
            xmlDoc.AppendChild (parent);
            // The whole list is written, including entries beyond the six the menu shows.
            xmlDoc.Save (savePath);
        }
        #endregion
        #region 加载及打开工程
        private void state_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
        {
        }

        /// <summary>
        /// Shows the new-project dialog. It can pick an existing project file or define a new
        /// project, and either result is wired into this window and made active.
        /// </summary>
        private void NewWork()
        {
            PE.Work.frmNewWork frm=new PE.Work.frmNewWork();
            frm.ShowDialog ();
            // Repaints the area the dialog covered before the open or create work below begins.
            this.Refresh();
            // A dialog closed without choosing leaves the current project and menus unchanged.
            if(frm.OpenWork)
            {
                // A non-empty file name means the dialog chose an existing project rather than
                // defining a new one.
                if(frm.OpenWorkFileName!="")//如果是打开的工程
                {
                    m_work=new PE.Work.clsWork();
                    m_work.Open(frm.OpenWorkFileName,this);
                    // The same three subscriptions are made on every path that opens a project.
                    // Skipping them would leave the status bar unaware of tree selection and
                    // m_work unaware of which editor is in front.
                    m_work.Tree.AfterSelect+=new System.Windows.Forms.TreeViewEventHandler(OnTreeSelect);
                    m_work.WorkEditor.OnFormActive+=new PE.Work.EventHandlerEditorFormActive (this.OnWorkEditorActive);
                    m_work.WorkEditor.OnFormUnload+=new PE.Work.EventHandlerEditorFormUnload (this.OnWorkEditorUnload);
                    // Only this branch subscribes to the before- and after-save events.
                    m_work.OnBeforeSave += new PE.Work.EventHandlerBeforeSave(OnBeforeWorkSave);
                    m_work.OnAfterSave+=new PE.Work.EventHandlerAfterSave(OnAfterWorkSave);
                    AddOpenedWork(frm.OpenWorkFileName);
                }
                else
                {
                    m_work=new PE.Work.clsWork();
                    // The project info, save folder, code, floors and parameter list are all
                    // assigned before New is called, in this order.
                    m_work.WorkInfo=frm.WorkInfo;
                    m_work.ZipFileSavePath=frm.ZipSavePath;
                    m_work.Code=m_work.WorkInfo.Code;
                    m_work.Floors=frm.Floors;
                    m_work.ParaList=frm.ParaList;
                    m_work.New(this);
                    m_work.Tree.AfterSelect+=new System.Windows.Forms.TreeViewEventHandler(OnTreeSelect);
                    m_work.WorkEditor.OnFormActive+=new PE.Work.EventHandlerEditorFormActive (this.OnWorkEditorActive);
                    m_work.WorkEditor.OnFormUnload+=new PE.Work.EventHandlerEditorFormUnload (this.OnWorkEditorUnload);

                    // A new project is recorded in the recent list as ZipSavePath + Code +
                    // ".LBGJ5", the name New saves it under.
                    AddOpenedWork(frm.ZipSavePath+m_work.WorkInfo.Code+".LBGJ5");
                }
                // Set only when the dialog returned a project. A cancelled dialog leaves
                // clsPub.ActiveWork as it was.
                Project.clsPub.ActiveWork=m_work;
            }
        }
        private void OpenWork()
        {
            // Lets the user pick a project, offering the current project's folder name as the
            // default, then asks about the current project before opening.
            PE.Work.frmOpenWork frm=new PE.Work.frmOpenWork();
            //如果当前有打开的工程，则将默认存放位置设置为当前工程目录
            if(m_work!=null)
            {
                // Drops the trailing separator and keeps the last folder name (after \ or /) as the default
                // project. For example, "D:\Jobs\Tower\" gives "Tower". A path with no further
                // separator is kept whole.
                string tmp1=m_work.ZipFileSavePath.Substring(0,m_work.ZipFileSavePath.Length-1);

                // The loop stops before index 0, so a separator in the first character is never
                // used as the split point.
                int n=tmp1.Length-1;
                for(;n>0;n--)
                {
                    if(tmp1.Substring(n,1)=="\\"||tmp1.Substring(n,1)=="/")
                    {
                        tmp1=tmp1.Substring(n+1);
                        break;
                    }
                }
                frm.DefaultProjectName=tmp1;
            }
            // The dialog's return value is not used. The decision rests on its OpenWork flag
            // alone.
            frm.ShowDialog();
            if(frm.OpenWork)
            {
                if(m_work!=null)
                {
                    DialogResult dr=MessageBox.Show("是否关闭当前工程["+m_work.Code+"]","蓝博钢筋",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
                    // Yes closes the current editor first. No keeps it open alongside the new one.
                    // Cancel aborts the open entirely.
                    if(dr==DialogResult.Yes)
                    {
                        m_work.WorkEditor.Close ();
                    }
                    else if(dr==DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // Calls the overload that shows no prompt, since the prompt has just been handled
                // here.
                OpenWork(frm.OpenWorkName);
            }
        }
        /// <summary>
        /// Used by the recent-project slots. With p_CloseCurrentWork true it asks Yes, No or Cancel
        /// about the current project before opening.
        /// </summary>
        private void OpenWork(string p_fileName,bool p_CloseCurrentWork)
        {
            // Only callers passing true get the close prompt. The single-argument overload opens
            // without asking.
            if(p_CloseCurrentWork)
            {
                if(m_work!=null)
                {
                    DialogResult dr=MessageBox.Show("是否关闭当前工程["+m_work.Code+"]","蓝博钢筋",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
                    if(dr==DialogResult.Yes)
                    {
                        m_work.WorkEditor.Close ();
                    }
                    else if(dr==DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            OpenWork(p_fileName);
        }

        private void OpenWork(string p_fileName)
        {
            // A new project object replaces m_work outright. If No was chosen at the prompt, the
            // earlier project's editor stays open and becomes active again through
            // OnWorkEditorActive when brought to the front.
            m_work=new PE.Work.clsWork();
            // The save path is made absolute, so relative command-line arguments still resolve
            // after the working directory changes.
            m_work.ZipFileSavePath=System.IO.Path.GetFullPath (p_fileName);
            // Open receives the path exactly as given, while ZipFileSavePath holds its absolute
            // form.
            m_work.Open(p_fileName,this);
            m_work.Tree.AfterSelect+=new System.Windows.Forms.TreeViewEventHandler(OnTreeSelect);
            m_work.WorkEditor.OnFormActive+=new PE.Work.EventHandlerEditorFormActive (this.OnWorkEditorActive);
            m_work.WorkEditor.OnFormUnload+=new PE.Work.EventHandlerEditorFormUnload (this.OnWorkEditorUnload);

            Project.clsPub.ActiveWork=m_work;
            // The recent list records the path as passed, not the absolute form. Names are
            // compared as strings, ignoring case, so one file reached through two different
            // spellings gets two entries.
            AddOpenedWork(p_fileName);
        }

        private void OpenTempWork()
        {
            System.Windows.Forms.FolderBrowserDialog fb=new FolderBrowserDialog();
            // Browsing starts in the Temp folder that StartApp creates when it is missing.
            fb.SelectedPath=Project.clsPub.Path+"Temp"; 
            DialogResult d= fb.ShowDialog();
            if(d==DialogResult.OK)
            {
                // A folder counts as a backup only if it contains Work.XML.
                if(!System.IO.File.Exists(fb.SelectedPath+"\\Work.XML"))
                {
                    Project.clsPub.ShowWarning("选择的目录不是蓝博钢筋的备份工程！");
                    return;
                }
                //如果当前有打开的工程则将其关闭
                if(m_work!=null)
                {
                    DialogResult dr=MessageBox.Show("是否关闭当前工程["+m_work.Code+"]","蓝博钢筋",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
                    if(dr==DialogResult.Yes)
                    {
                        m_work.WorkEditor.Close ();
                        this.Refresh ();
                    }
                    else if(dr==DialogResult.Cancel)
                    {
                        return;
                    }
                }
                m_work=new clsWork ();
                // A restored backup saves into the default project folder, not into the temp
                // folder it was read from.
                m_work.ZipFileSavePath=Project.clsPub.SavePath;
                // OpenTemp reads the backup from the chosen folder, while saves go to SavePath set
                // just above.
                m_work.OpenTemp(fb.SelectedPath,this);
                m_work.Tree.AfterSelect +=new TreeViewEventHandler(OnTreeSelect);
                m_work.WorkEditor.OnFormActive +=new EventHandlerEditorFormActive (this.OnWorkEditorActive);
                m_work.WorkEditor.OnFormUnload +=new EventHandlerEditorFormUnload (this.OnWorkEditorUnload);

                // A restored backup is made active but is not added to the recent-project list.
                Project.clsPub.ActiveWork=m_work;
            }
        }
        #endregion
        #region 计算相关过程
        private void CaleJByParts()//按选择构件计算
        {
            // Calculates the parts the user picks from this project's folder. It then loads bar
            // and work-quantity summaries from the files that run wrote and hands both to the
            // editor.
            frmCallParts frm=new frmCallParts();
            frm.CallPath=m_work.SavePath;
            frm.HideBrowButton ();	
            DialogResult result=frm.ShowDialog();
            if(result==DialogResult.OK)
            {
                // Calculates only the parts the user ticked, then builds the summary from the
                // files those parts just wrote under SavePath.
                PE.Work.clsPartsCollection pc = frm.PartsCollection;
                CaleJ(pc,false);
                PE.Stats.clsGJ gj=new PE.Stats.clsGJ(this.m_work);
                // With a false area flag CaleJ wrote files under the plain part IDs, and these
                // loads read those same files.
                gj.Load(pc,m_work.SavePath);
                PE.Stats.clsWorkNumList wnList=new PE.Stats.clsWorkNumList();
                wnList.Load(pc,m_work.SavePath);
                m_work.WorkEditor.CaleGangJ(gj,wnList);
                pc=null;

            }
        }
        private void CaleJByKind()//按构件种类计算
        {
            // Calculates every part belonging to the part kinds the user ticks, then shows the
            // summary built from the files the run wrote.
            frmSelectCalePartsKind frm=new frmSelectCalePartsKind();
            DialogResult result=frm.ShowDialog();
            if(result==DialogResult.OK)
            {
                System.Collections.ArrayList partsKindArray=frm.SelectedPartsKindArray;
                PE.Work.clsPartsCollection pc=new PE.Work.clsPartsCollection();
                for(int i=0;i<partsKindArray.Count;i++)
                {
                    // Parts are gathered by the text of each selected kind node. A part in two
                    // selected kinds is added twice.
                    PE.Work.clsPartsCollection tmpPC=m_work.GetPartsCollection(((System.Windows.Forms.TreeNode)partsKindArray[i]).Text );
                    for(int j=0;j<tmpPC.Count;j++)
                        pc.Add (tmpPC[j]);
                }
                // The merged collection is run like any other, so each part's result files are
                // written under its ID as in a full run.
                CaleJ(pc,false);
                PE.Stats.clsGJ gj=new PE.Stats.clsGJ(this.m_work);
                gj.Load(pc,m_work.SavePath);
                PE.Stats.clsWorkNumList wnList=new PE.Stats.clsWorkNumList();
                wnList.Load(pc,m_work.SavePath);
                m_work.WorkEditor.CaleGangJ(gj,wnList);
            }
        }
        //按流程计算
        private void CaleJ()
        {
            if(m_work==null)return;
            // The part open in the editor is saved first, so the calculation reads the user's
            // latest edits from disk rather than the last saved state.
            m_work.WorkEditor.SaveActiveParts();
            PE.Work.clsPartsCollection PartsCollection = m_work.GetPartsCollection();
            CaleJ(PartsCollection,false);
            // Called without summaries, unlike the by-parts and by-kind paths, which build gj and
            // wnList themselves and pass them in.
            m_work.WorkEditor.CaleGangJ();
            PartsCollection=null;
        }
        //输出工程量右边的建筑面积表
        private void CaleJ_Area()
        {
            if(m_work==null)return;
            // Same as above, using the area-specific save before the area run.
            m_work.WorkEditor.SaveActiveParts_Area ();
            PE.Work.clsPartsCollection PartsCollection = m_work.GetPartsCollection();
            CaleJ(PartsCollection,true);
            // Shows the result of the first part of the collection only, under its negated (area)
            // ID. With no parts there is no result to show.
            if(PartsCollection.Count==0)return;
            // The negated ID points the result view at the files written by the area run, as the
            // run itself named them.
            PE.Work.frmResultView frmRV=new PE.Work.frmResultView (PartsCollection[0].ID *-1,m_work);
            frmRV.Show ();
            PartsCollection=null;
        }

        //计算的操作主过程
        private void CaleJ(PE.Work.clsPartsCollection p_pc,bool p_area)
        {
            // Clears the floor filter so a full or per-part calculation is not limited by floors
            // picked in an earlier by-floor run (CaleJByFloor sets this list).
            Project.clsPub.m_AnalyzFloors =new System.Collections.ArrayList ();
            // System setup is reloaded on every run, so a change to CaleWorkNum made in the
            // settings dialog applies to the next calculation without a restart.
            m_sys=new PE.Sys.clsSystemSetup();
            PE.Form.frmLoadStatus frmLS=new frmLoadStatus ();
            // Published through clsPub so that code outside this method can reach the status form
            // while the run is in progress.
            Project.clsPub.LoadStatusForm=frmLS;
            frmLS.SetSM("","");
            // The second progress bar counts parts across the run. The first bar and its message
            // are reset for each part below.
            frmLS.SetMaxValue2(p_pc.Count );
            frmLS.Show ();
            PE.WorkNum.clsWorkNumPackages AllWnPack=new clsWorkNumPackages ();
            for(int i=0;i<p_pc.Count;i++)
            {
                frmLS.SetSM2 ("正在计算["+p_pc[i].Name+"]...");
                frmLS.SetValue2 (i);
                // A maximum of 0 clears the per-part bar before that part's calculation starts.
                frmLS.SetMaxValue1 (0);
                frmLS.SetSM1("");
                frmLS.Refresh();
                // Runs the calculator for this part's kind. The area flag also switches the input
                // file IDs inside GetCalePackage.
                PE.Work.clsCalePackage pack=GetCalePackage(p_pc[i],p_area);
                PE.GJ.clsJPackages jPacks=pack.JPackages ;
                PE.WorkNum.clsWorkNumPackages wnPacks=pack.WorkNumPackages ;
                int floorNumber=1;
                // The multiplier defaults to 1 and is only looked up when the part carries a floor
                // code.
                if(p_pc.Count >0 && p_pc[i].FloorCode !="")
                {
                    if(m_work.Floors [p_pc[i].FloorCode] !=null)
                        floorNumber=m_work.Floors[p_pc[i].FloorCode].SameCount ;
                    else floorNumber=1;
                }

                for(int k=0;k<jPacks.Count;k++)
                {
                    if(p_pc[i].FloorCode !="")
                    {
                        if(m_work.Floors [p_pc[i].FloorCode] !=null)
                            floorNumber=m_work.Floors[p_pc[i].FloorCode].SameCount ;
                        else floorNumber=1;
                    }
                    // Bar counts are multiplied by the SameCount of the part's floor, so one
                    // entered floor stands for all identical floors. For example, Num 4 on a floor
                    // with SameCount 3 becomes 12. Parts with no floor code, or whose floor code
                    // is not in Floors, keep a multiplier of 1.
                    jPacks[k].Num =jPacks[k].Num *floorNumber;
                }
                // PartsID names the output files. GetCalePackage negates the ID it uses for its
                // own input files under the same flag, so the two stay paired.
                int PartsID=p_pc[i].ID ;
                if(p_area)
                {
                    // Area runs use the negated part ID, so their SingleJ_/SumJ_/WorkNum files
                    // never overwrite those of the normal run for the same part. For example, part
                    // 12 writes SingleJ_-12.xml. CaleJ_Area reads its result back with the same
                    // negation.
                    PartsID = PartsID * -1;
                }
                if(m_sys.CaleWorkNum ==1)
                {
                    for(int k=0;k<wnPacks.Count ;k++)
                    {
                        // Work-quantity counts get the same floor multiplier as the bars. This
                        // happens only when CaleWorkNum is 1; otherwise no work-quantity files are
                        // written for the part at all.
                        wnPacks[k].PartsNum =wnPacks[k].PartsNum *floorNumber;
                        AllWnPack.Add (wnPacks[k]);
                    }
                    // One file pair per part, keyed by the (possibly negated) part ID. These names
                    // must match what the result views load.
                    wnPacks.Save (m_work.SavePath+"WorkNumList_"+PartsID.ToString()+".xml");
                    // The summed parameter file is built from the same packages after their counts
                    // were multiplied, so both files agree.
                    wnPacks.GetSumWorkNumPara().Save (m_work.SavePath+"WorkNumPara_"+PartsID.ToString()+".xml");
                    // Area-run results stay as loose files only and are not pushed into the
                    // project store.
                    if(!p_area)
                    {
                        // SaveToDB gets the bare file name, which matches the file just written
                        // under SavePath.
                        m_work.SaveToDB("WorkNumList_"+PartsID.ToString()+".xml");
                        m_work.SaveToDB("WorkNumPara_"+PartsID.ToString()+".xml");
                    }
                }

                // Bar results are saved per part whatever CaleWorkNum is. SumJ holds the summary
                // of the same packages.
                PE.Stats.clsGJ gj=new PE.Stats.clsGJ(this.m_work);
                gj.Load (jPacks);
                gj.Save (m_work.SavePath+"SingleJ_"+PartsID.ToString()+".xml");
                gj.SaveSum (m_work.SavePath+"SumJ_"+PartsID.ToString()+".xml");
                if(!p_area)
                {
                    m_work.SaveToDB ("SingleJ_"+PartsID.ToString()+".xml");
                    m_work.SaveToDB ("SumJ_"+PartsID.ToString()+".xml");
                }
            }
            // The status form is closed and disposed here only after every part is done. An
            // exception in any part skips this.
            frmLS.Close ();
            frmLS.Dispose ();
        }
        //按楼层计算
        private void CaleJByFloor()
        {
            // The floor dialog is filled from the project's floor list. Its selection order
            // becomes the output order below.
            frmSelectCaleFloor frm=new frmSelectCaleFloor (this.m_work.Floors);
            DialogResult dr=frm.ShowDialog();
            // Only Cancel stops here. Any other result goes on with the floors selected.
            if(dr==DialogResult.Cancel)return;
            System.Collections.ArrayList floors=frm.SelectedFloorArray;
            // Kept in clsPub for this run. The next CaleJ resets it to an empty list.
            Project.clsPub.m_AnalyzFloors =floors;
            // Every part in the project is calculated, not just a selection, before the floor
            // filter is applied.
            PE.Work.clsPartsCollection pc=m_work.GetAllPartsCollection ();
            // A small caption window stands in for the progress form and shows which part is being
            // calculated.
            frmWarnInfo wf=new frmWarnInfo();
            wf.Show ();
            PE.GJ.clsJPackages jPacks=new PE.GJ.clsJPackages ();
            PE.WorkNum.clsWorkNumPackages wnPacks=new PE.WorkNum.clsWorkNumPackages ();
            //首先将所有钢筋工程量计算出来,然后再按楼层进行分楼层排序
            for(int i=0;i<pc.Count;i++)
            {
                wf.Caption ="正在计算["+pc[i].Name+"]...";
                // Area mode is always off here, so input files are read under the plain part IDs.
                PE.Work.clsCalePackage pack=GetCalePackage(pc[i],false);
                PE.GJ.clsJPackages tmpJPacks=pack.JPackages ;
                for(int k=0;k<tmpJPacks.Count ;k++)
                {
                    // A bar package without its own floor code inherits the part's floor code.
                    // Without this it would be dropped by the floor sort below.
                    if(pc[i].FloorCode != "" && tmpJPacks[k].FloorCode =="")
                    {
                        tmpJPacks[k].FloorCode=pc[i].FloorCode ;//底筋也应该有楼层编码
                    }
                    jPacks.Add (tmpJPacks[k]);
                }
                PE.WorkNum.clsWorkNumPackages tmpWNPacks=pack.WorkNumPackages ;
                bool caleThisFloor=true;
                if(pc[i].FloorCode != "")
                {
                    // Work quantities are collected only for floors that GetCaleThisFloor accepts.
                    // Parts without a floor code are always included. Bar packages are collected
                    // from every part regardless and filtered later.
                    caleThisFloor=Project.clsCaleWorkNum.GetCaleThisFloor(pc[i].FloorCode);
                }
				if(caleThisFloor)
				{
					// The part's whole work-quantity collection is added in one step, with counts
					// as the calculator returned them.
					wnPacks.Add(tmpWNPacks);
				}
            }
            //排序
            PE.GJ.clsJPackages tmpJPacks2=new PE.GJ.clsJPackages ();
            // Orders the bar packages by the floors in the order the user selected them. Packages
            // whose floor code matches no selected floor, including those with no floor code at
            // all, are left out of the result.
            for(int i=0;i<floors.Count;i++)
            {
                string floorCode=(string)floors[i];
                // Floor codes are matched as exact strings. For example, with floors selected as
                // "3" then "1", all floor-3 packages come first, then all floor-1 packages, each
                // group in part order.
                for(int j=0;j<jPacks.Count;j++)
                {
                    if(jPacks[j].FloorCode==floorCode)
                    {
                        tmpJPacks2.Add (jPacks[j]);
                    }
                }
            }
            //输出工程量信息
            PE.Stats.clsGJ gj=new PE.Stats.clsGJ(this.m_work);
            // Only the filtered and ordered bar packages are summarised. Work quantities use the
            // floor test applied while collecting.
            gj.Load (tmpJPacks2);
            PE.Stats.clsWorkNumList wnList=new PE.Stats.clsWorkNumList();
            wnList.Load (wnPacks);
            // By-floor results go straight to the editor. Unlike CaleJ, no per-part files are
            // written and no floor multiplier is applied.
            m_work.WorkEditor.CaleGangJ(gj,wnList);
            // The caption window closes only after the editor has received the results.
            wf.Close ();
        }

        //得到构件的计算包
        private PE.Work.clsCalePackage GetCalePackage(PE.Work.clsParts p_parts,bool p_area)
        {
            // Builds one part's bar packages and work-quantity packages. A calculator chosen by
            // Kind produces them, negative counts are clamped, auxiliary bars are appended,
            // missing norm keys are filled and bar IDs are made distinct. Both lists are returned
            // together.
            PE.Work.clsCalePackage pack = new clsCalePackage ();
            int ID=p_parts.ID;
            if(p_area)
            {
                ID=ID*-1;
            }
            string Name=p_parts.Name;
            string Kind=p_parts.Kind;
            bool isCaleBYOthers=false;
            // Both lists start empty, so a kind that yields only one of them still returns an
            // empty, usable list for the other, and CaleJ writes empty result files for it.
            PE.GJ.clsJPackages packs=new PE.GJ.clsJPackages ();
            PE.WorkNum.clsWorkNumPackages workNumPacks=new PE.WorkNum.clsWorkNumPackages ();
            // Dispatches on the kind string stored with the part. These strings must match exactly
            // what the part forms write. Any kind not listed below falls through to the
            // standard-part calculator at the end.
            if(Kind=="框架柱" || Kind=="框架柱(非平法)" || Kind=="异型柱" || Kind=="异型柱(非平法)" || Kind=="剪力墙墙肢" || Kind=="圆形柱" || Kind=="构造柱")
            {
                // Every calculator gets the part name, kind, ID (negated for area runs) and the
                // project, and reads the part's stored data through them.
                FenvoRo.Z.clsZ Z=new FenvoRo.Z.clsZ(Name,Kind,ID,m_work);
                packs =Z.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    // Column work quantities come from a separate calculator built over the bar
                    // calculator, so the bar calculator must be constructed first.
                    FenvoRo.Z.clsWorkNum WNZ=new FenvoRo.Z.clsWorkNum(Z);
                    workNumPacks=WNZ.GetWorkNumPackages();
                }
            }
            else if(Kind=="牛腿")
            {
                // Here the bar calculator itself supplies the work-quantity packages.
                FenvoRo.Z.clsNT Z=new FenvoRo.Z.clsNT(Name,Kind,ID,m_work);
                packs =Z.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    workNumPacks=Z.GetWorkNumPackages();
                }
            }
            else if(Kind=="框架柱连输" || Kind=="非平法框架柱连输" || Kind=="异型柱连输" || Kind=="非平法异型柱连输" || Kind=="构造柱连输" || Kind=="圆形柱连输" || Kind=="剪力墙墙肢连输")
            {
                // The multi-column kinds share one calculator that also returns its own work
                // quantities.
                FenvoRo.Z.clsMuchZ Z=new FenvoRo.Z.clsMuchZ(Name,Kind,ID,m_work);
                packs =Z.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    workNumPacks=Z.GetWorkNumPackages();
                }
            }
            else if(Kind=="基础平板上柱墩" || Kind=="钢结构柱脚")
            {
                FenvoRo.Z.clsZD Z=new FenvoRo.Z.clsZD(Name,Kind,ID,m_work);
                packs =Z.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    workNumPacks=Z.GetWorkNumPackages();
                }
            }
            else if(Kind=="构造柱(单算量)")
            {
                // This kind yields work quantities only, with no bars, and computes them even when
                // CaleWorkNum is off.
                FenvoRo.Z.clsZ Z=new FenvoRo.Z.clsZ(Name,Kind,ID,m_work);
                FenvoRo.Z.clsWorkNum WNZ=new FenvoRo.Z.clsWorkNum(Z);
                workNumPacks=WNZ.GetWorkNumPackages();
            }
            else if(Kind=="单层构造柱")
            {
                // This single-storey column kind uses its own calculator, with work quantities
                // gated by CaleWorkNum as for the other columns.
                FenvoRo.ZOther.clsZOther ZOther=new FenvoRo.ZOther.clsZOther(Name,Kind,ID,m_work);
                packs =ZOther.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    workNumPacks=ZOther.GetWorkNumPackages();
                }
            }
            else if(Kind=="框架梁" || Kind=="次梁" || Kind=="纯悬挑梁" || Kind=="悬臂梁" || Kind=="单梁(非平法)" || Kind=="连续梁(非平法)" || Kind=="单梁-1(非平法)" || Kind=="连续梁-1(非平法)" || Kind=="平法梁(多梁连输)" || Kind=="平法单梁(多梁连输)")
            {
                // Every listed beam kind, with or without a flat-method name, goes through the
                // same beam calculator.
                FenvoRo.L.clsL L=new FenvoRo.L.clsL(Name,Kind,ID,m_work);
                packs =L.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    FenvoRo.L.clsWorkNum WNL = new FenvoRo.L.clsWorkNum (L);
                    workNumPacks=WNL.GetWorkNumPackages();
                }
            }
            else if(Kind=="基础梁(平法)" || Kind=="基础梁(非平法)" || Kind=="平法基础梁(多梁连输)")
            {
                // Foundation beam kinds use their own calculators for both bars and quantities.
                FenvoRo.L.clsJL L=new FenvoRo.L.clsJL(Name,Kind,ID,m_work);
                packs =L.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    FenvoRo.L.clsWorkNum_JL WNJL=new FenvoRo.L.clsWorkNum_JL(L);
                    workNumPacks=WNJL.GetWorkNumPackages();
                }
            }
            else if(Kind=="圈梁" || Kind=="整体圈梁" || Kind=="压顶" || Kind=="圈梁1" || Kind=="过梁" || Kind=="连梁" || Kind=="连梁(连输)"  || Kind=="楼梯梁")
            {
                FenvoRo.LOther.clsLOther L=new FenvoRo.LOther.clsLOther(Name,Kind,ID,m_work);
                packs =L.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    FenvoRo.LOther.clsWorkNum WNL = new FenvoRo.LOther.clsWorkNum (L);
                    workNumPacks=WNL.GetWorkNumPackages();
                }
            }
            else if(Kind=="整体楼板" || Kind=="整体楼板(单筋法)" || Kind=="整体楼板(单板分割法计算)" || Kind=="整体楼板(弓形板)" || Kind=="整体楼板(扇形板)"  || Kind=="坡屋面板(三角形板)" || Kind=="坡屋面板(梯形板)" || Kind=="单块板" || Kind=="楼梯休息平台1" || Kind=="楼梯休息平台2" || Kind=="坡屋面板(两面坡样式2)")
            {
                // Slab, round-slab, wall, miscellaneous, pile-cap and irregular-slab kinds compute
                // work quantities unconditionally. Column, beam and foundation kinds compute them
                // only when CaleWorkNum is 1.
                FenvoRo.B.clsB B=new FenvoRo.B.clsB(Name,Kind,ID,m_work);
                packs =B.GetGangJPackages();
                FenvoRo.B.clsWorkNum WNB=new FenvoRo.B.clsWorkNum(B);
                workNumPacks=WNB.GetWorkNumPackages();

            }
            else if(Kind=="圆形板" || Kind=="圆形板(区域布筋1)" || Kind=="圆形板(区域布筋2)" || Kind=="弧形板"  || Kind=="半圆形板")
            {
                FenvoRo.CircleB.clsB CircleB=new FenvoRo.CircleB.clsB(Name,Kind,ID,m_work);
                packs =CircleB.GetGangJPackages();
                FenvoRo.CircleB.clsWorkNum WNCircleB=new FenvoRo.CircleB.clsWorkNum(CircleB);
                workNumPacks=WNCircleB.GetWorkNumPackages();
            }
            else if(Kind=="剪力墙" || Kind=="剪力墙(按轴线输入)"  || Kind=="弧形剪力墙" || Kind=="剪力墙(新)")
            {
                // Wall kinds compute work quantities whatever CaleWorkNum says.
                FenvoRo.Q.clsQ Q=new FenvoRo.Q.clsQ(Name,Kind,ID,m_work);
                packs =Q.GetGangJPackages();
                FenvoRo.Q.clsWorkNum WNQ=new FenvoRo.Q.clsWorkNum(Q);
                workNumPacks=WNQ.GetWorkNumPackages();
            }
            else if(Kind=="人防门框墙")
            {
                // This kind and the stair kinds below produce bars only. Their work-quantity list
                // stays empty.
                FenvoRo.Q.clsQ_RF Q=new FenvoRo.Q.clsQ_RF (Name,Kind,ID,m_work);
                packs =Q.GetGangJPackages();
            }
            else if(Kind=="独立基础" || Kind=="独立基础(双层配筋)" || Kind=="独立基础1" || Kind=="独立基础2" || Kind=="环形基础"  || Kind=="杯型基础" || Kind=="筏式基础" || Kind=="无梁条基" || Kind=="有梁条基" || Kind=="单孔集水井(中间)" || Kind=="单孔集水井(边沿)" || Kind=="集水井(一)" || Kind=="集水井(二)" || Kind=="筏基底板钢筋" || Kind=="筏基底板钢筋(表格)" || Kind=="筏基底板(区域布板)" || Kind=="集水井、电梯井、基敦、基坑综合")
            {
                FenvoRo.Other.clsOtherParts OtherParts=new FenvoRo.Other.clsOtherParts(Name,Kind,ID,m_work);
                packs =OtherParts.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    FenvoRo.Other.clsWorkNum WNOtherParts=new FenvoRo.Other.clsWorkNum(OtherParts);
                    workNumPacks=WNOtherParts.GetWorkNumPackages();
                }
            }
            else if(Kind=="条形基础" || Kind=="条形基础 v1"  || Kind=="毛石条基")
            {
                FenvoRo.Other.clsTJ TJ=new FenvoRo.Other.clsTJ(Name,Kind,ID,m_work);
                packs =TJ.GetGangJPackages();
                if(m_sys.CaleWorkNum==1)
                {
                    FenvoRo.Other.clsWorkNum_TJ WNTJ=new FenvoRo.Other.clsWorkNum_TJ(TJ);
                    workNumPacks=WNTJ.GetWorkNumPackages();
                }
            }
            else if(Kind=="AT-1" || Kind=="AT-2" || Kind=="AT-3"  || Kind=="AT-4" || Kind=="AT-5" || Kind=="BT-1" || Kind=="BT-2"  || Kind=="BT-3" || Kind=="BT-4" || Kind=="CT-1" || Kind=="CT-2" || Kind=="CT-3"  || Kind=="CT-4" || Kind=="DT-1" || Kind=="DT-2" || Kind=="挑楼梯" || Kind=="综合楼梯")
            {
                // The stair kind codes are matched exactly as written, including the hyphen and
                // digit.
                FenvoRo.T.clsT T=new FenvoRo.T.clsT(Name,Kind,ID,m_work);
                packs =T.GetGangJPackages();
            }
            else if(Kind=="空调机板(一)" || Kind=="空调机板(二)" || Kind=="外墙砼线脚(一)" || Kind=="外墙砼线脚(二)" || Kind=="外墙砼线脚(三)" || Kind=="雨蓬(一)" || Kind=="雨蓬(二)" || Kind=="天沟板(一)" || Kind=="天沟板(二)" || Kind=="空调机板(二)" || Kind=="女儿墙(一)" || Kind=="女儿墙(二)" || Kind=="女儿墙(三)" || Kind=="水箱顶板或底板"  || Kind=="水箱侧墙或隔墙" || Kind=="拉接筋" || Kind=="洞口加筋" || Kind=="剪力墙洞口补强筋" || Kind=="剪力墙洞口补强暗梁" || Kind=="马凳筋" || Kind=="栏板" || Kind=="挑檐" || Kind=="砼盖板" || Kind=="地沟" || Kind=="砖池" || Kind=="台阶")
            {
                FenvoRo.LX.clsLX LX=new FenvoRo.LX.clsLX(Name,Kind,ID,m_work);
                packs =LX.GetGangJPackages();
                FenvoRo.LX.clsWorkNum WNLX=new FenvoRo.LX.clsWorkNum(LX);
                workNumPacks=WNLX.GetWorkNumPackages();

            }
            else if(Kind=="矩形桩承台A" || Kind=="矩形桩承台B" || Kind=="矩形桩承台C" || Kind=="等腰三桩承台")
            {
                FenvoRo.Zhuang.clsZhuang Zhuang=new FenvoRo.Zhuang.clsZhuang(Name,Kind,ID,m_work);
                packs =Zhuang.GetGangJPackages();
                FenvoRo.Zhuang.clsWorkNum WNZhuang=new FenvoRo.Zhuang.clsWorkNum(Zhuang);
                workNumPacks=WNZhuang.GetWorkNumPackages();
            }
            else if(Kind=="五桩承台" || Kind=="六边形桩承台" || Kind=="八边形桩承台"  || Kind=="三角形承台")
            {
                FenvoRo.Zhuang.clsZhuang_irregular Zhuang_irregular=new FenvoRo.Zhuang.clsZhuang_irregular(Name,Kind,ID,m_work);
                packs =Zhuang_irregular.GetGangJPackages();
                FenvoRo.Zhuang.clsWorkNum_irregular WNZhuang_irregular=new FenvoRo.Zhuang.clsWorkNum_irregular(Zhuang_irregular);
                workNumPacks=WNZhuang_irregular.GetWorkNumPackages();
            }
            else if(Kind=="三角形板1" || Kind=="三角形板2" || Kind=="梯形板1" || Kind=="梯形板2"  || Kind=="L形板" || Kind=="T形板"  || Kind=="悬挑板1"  || Kind=="悬挑板2"  || Kind=="悬挑板3" || Kind=="悬挑板4"  || Kind=="坡屋面板(两面坡)")
            {
                FenvoRo.B.clsAbnormityB AbnormityB=new FenvoRo.B.clsAbnormityB(Name,Kind,ID,m_work);
                packs =AbnormityB.GetGangJPackages();
                // Unlike the other kinds, this work-quantity calculator is built again from the
                // name, kind and ID instead of from the bar calculator.
                FenvoRo.B.clsAbnormityB_WN AbnormityBWN=new FenvoRo.B.clsAbnormityB_WN(Name,Kind,ID,m_work);
                workNumPacks =AbnormityBWN.GetWorkNumPackages();
            }
            else if(Kind=="单筋输入")
            {
                // Hand-entered bar tables are read from <ID>.xml in the project folder. The flag
                // set here exempts them from the negative-count clamp below.
                string fileName = m_work.SavePath+ID.ToString()+".xml";
                // The editor reads the table file. With area runs the negated ID makes this a
                // different file name.
                packs =m_work.WorkEditor.GetPackagesFromInputJTable (fileName);
                isCaleBYOthers=true;
            }
            else if(Kind=="砌筑墙体表" || Kind=="墙体(砌筑部分)"  || Kind=="墙体抹灰(按轴线计算)")
            {
                // The quantity-table kinds from here on produce work quantities only, so packs
                // stays empty.
                PE.CaleWorkNum.clsQ Q=new PE.CaleWorkNum.clsQ (Name,Kind,ID,m_work);
                workNumPacks=Q.GetWorkNumPackages();
            }
            else if(Kind=="砌筑、抹灰、地面、天棚综合计算表")
            {
                PE.CaleWorkNum.clsRooms Rooms=new PE.CaleWorkNum.clsRooms (Name,Kind,ID,m_work);
                workNumPacks=Rooms.GetWorkNumPackages();
            }
           else if(Kind=="墙体抹灰(按开间计算)")
            {
                PE.CaleWorkNum.clsRoomClaying RoomClaying=new PE.CaleWorkNum.clsRoomClaying (Name,Kind,ID,m_work);
                workNumPacks=RoomClaying.GetWorkNumPackages();
            }
            else if(Kind=="面积表")
            {
                PE.CaleWorkNum.clsArea A=new PE.CaleWorkNum.clsArea (Name,Kind,ID,m_work);
                workNumPacks=A.GetWorkNumPackages();
            }
            else if(Kind=="体积表")
            {
                PE.CaleWorkNum.clsVolume V=new PE.CaleWorkNum.clsVolume (Name,Kind,ID,m_work);
                workNumPacks=V.GetWorkNumPackages();
            }
            else if(Kind=="计算式")
            {
                PE.CaleWorkNum.Wffs.clsWffs W=new PE.CaleWorkNum.Wffs.clsWffs (Name,Kind,ID,m_work);
                workNumPacks=W.GetWorkNumPackages();
            }
            else if(Kind=="墙体(96定额)")
            {
                PE.CaleWorkNum.clsQT96 QT=new PE.CaleWorkNum.clsQT96 (Name,Kind,ID,m_work);
                workNumPacks=QT.GetWorkNumPackages();
            }
            else if(Kind=="墙肢")
            {
                PE.CaleWorkNum.QZ.clsQZ QZ=new PE.CaleWorkNum.QZ.clsQZ (Name,Kind,ID,m_work);
                workNumPacks=QZ.GetWorkNumPackages();
            }
            else if(Kind=="门窗表" || Kind=="门窗表(新)")
            {
                PE.CaleWorkNum.clsMC MC=new PE.CaleWorkNum.clsMC (Name,Kind,ID,m_work);
                workNumPacks=MC.GetWorkNumPackages();
            }
            else if(Kind=="管线表")
            {
                PE.CaleWorkNum.clsLine Line=new PE.CaleWorkNum.clsLine (Name,Kind,ID,m_work);
                workNumPacks=Line.GetWorkNumPackages();
            }
            else if(Kind=="金属构件表")
            {
                PE.CaleWorkNum.clsMetal Metal=new PE.CaleWorkNum.clsMetal (Name,Kind,ID,m_work);
                workNumPacks=Metal.GetWorkNumPackages();
            }
            else//此为标准构件
            {
                // Any kind string not matched above reaches this calculator. A new part kind
                // therefore needs its own branch, or it is calculated as a standard part.
                FenvoRo.StandardParts.clsPrats prats=new FenvoRo.StandardParts.clsPrats (Name,Kind,ID,m_work);
				packs=prats.GetGangJPackages();
				workNumPacks =prats.GetWorkNumPackages();
			}
            #region 单筋表计算结果修正
            // Calculated bar counts below zero are clamped to 0, so a rule that subtracts more
            // than it adds cannot reduce totals. Counts typed by the user in a bar table are left
            // as entered.
            if(!isCaleBYOthers)
            {
                for(int i=0;i<packs.Count;i++)
                {
                    for(int j=0;j<((PE.GJ.clsJPackage)packs[i]).JCollection.Count;j++)
                    {
                        if(((PE.GJ.clsJPackage)packs[i]).JCollection[j].Num<0)
                        {
                            ((PE.GJ.clsJPackage)packs[i]).JCollection[j].Num=0;
                        }
                    }
                }
            }
            #endregion
            #region 有辅筋的构件将辅筋加入
            // Auxiliary bars for any part live in J_<ID>.xml next to the project data.
            string fileN=m_work.SavePath+"J_"+ID.ToString()+".xml";
            if(fileN!="")
            {
                PE.Tables.clsSingleJTable singleJTable =new PE.Tables.clsSingleJTable (Project.enumSingleJTableKind.添加辅筋模式);
                // The part's parameters are read with its own ID, while the auxiliary file name
                // above uses the possibly negated ID.
                PE.Parts.clsParts parts=new PE.Parts.clsParts (p_parts.Kind ,m_work.SavePath,p_parts.ID );
                singleJTable.Parts=parts;
                singleJTable.Work =m_work;
                int num=Project.clsPub.ToInt(parts.GetParaValue("Num"));
                // A missing or non-positive part count is treated as 1, so the auxiliary bars are
                // still counted once.
                if(num<=0)num=1;
                // The auxiliary bars are loaded from the file first. The default part name and
                // count are applied after them.
                singleJTable.LoadJByFile(fileN);
                // The auxiliary package is named after the part with a (辅筋) suffix and counted num
                // times.
                singleJTable.LoadDefaultParts (p_parts.Name+"(辅筋)",p_parts.Kind ,num);
                PE.GJ.clsJPackages packagesTemp=singleJTable.GetJPackages();
                if(packagesTemp.Count > 0)
                {
                    // Only the first package returned is used. Its bars are tagged as auxiliary
                    // single bars of this part before being appended.
                    packagesTemp[0].JCollection.FillSingleID("辅筋","单筋",ID);
                    packs.Add (packagesTemp[0]);
                }
            }
            #endregion
            #region 增加计算结果编号
            // Work-quantity items without their own norm key get the project-wide key derived from
            // the WithDE parameter. Keys already set by the calculator are kept.
            PE.Config.clsDEIndex ruleIndex=new Config.clsDEIndex ();
            // The key is computed once per part and reused for every item that lacks one.
            string deKey=ruleIndex.GetDEKey (m_work.GetWorkParaValue ("WithDE"));
            for(int i=0;i<workNumPacks.Count;i++)
            {
                for(int j=0;j<workNumPacks[i].MateCount;j++)
                {
                    if(workNumPacks[i].GetMatePackage (j).DEKey =="")
                    {
                        workNumPacks[i].GetMatePackage (j).DEKey =deKey;
                    }
                }
            }
            // Bars without an ID receive a running label "无钢筋编号-1", "-2", … numbered across all
            // packages of this one part. Every bar ID is then qualified with the part ID so IDs
            // stay distinct between parts.
            int e=0;
            // The running counter e spans all packages, so with three unnamed bars split over two
            // packages the labels are -1, -2 and -3 in package order.
            for(int i=0;i<packs.Count;i++)
            {
                for(int j=0; j<packs[i].JCollection.Count;j++)
                {
                    if(packs[i].JCollection[j].ID=="")
                    {
                        e++;
                        packs[i].JCollection[j].ID="无钢筋编号-"+e.ToString ();
                    }
                    // Qualification uses the same ID as the files, negated for area runs, so area
                    // and normal IDs stay apart too.
                    packs[i].JCollection[j].SetID_WithPartsID(ID);
                }
            }
            #endregion
            // The clamped, extended and renumbered lists are the ones handed back to CaleJ.
            pack.JPackages =packs;
            pack.WorkNumPackages =workNumPacks;
            return pack;
        }

        #endregion

        #region 添加构件相关操作	
        private void AddParts(string p_partsKind)
        {
            if(m_work==null)
            {
                Project.clsPub.ShowWarning ("请先新建或打开一个工程!");
                return ;
            }
            // The dialog opens on the category named by p_partsKind. The menu and toolbar handlers
            // pass category strings such as 柱 or 标准构件.
            frmSelectParts frm=new frmSelectParts(p_partsKind);
            // The selection dialog may add parts through the event while it is open. The leaf
            // added after OK is an extra step that happens only when a name came back.
            frm.OnAddParts +=new frmSelectParts.EventHandlerAddParts(m_work.OnAddParts );
            DialogResult result= frm.ShowDialog();
            if(result==DialogResult.OK)
            {
                string partsName=frm.PartsName;
                string partsText=frm.PartsText;
                // An empty name after OK adds nothing further.
                if(partsName!="")
                    m_work.AddLeaf(partsText,partsName);
            }	
        }
        #endregion
        //**********************************************************
        // 工程文档相关事件
        //**********************************************************
        private void OnWorkEditorActive(PE.Work.clsWork p_work)
        {
            // Activating an editor window makes its project the active one, so commands act on the
            // window in front.
            m_work=p_work;
            // Both references move together, so code reading clsPub.ActiveWork sees the same
            // project as this form.
            Project.clsPub.ActiveWork=m_work;
        }

        private void OnBeforeWorkSave()
        {
        }
        private void OnAfterWorkSave()
        {
            try
            {
            }
            catch{}
        }
        private void OnWorkEditorUnload(PE.Work.clsWork p_work)
        {
            try
            {
                // Closing the editor clears the active project, and every menu guard that checks
                // m_work relies on this.
                m_work=null;
                // p_work is not compared with m_work, so closing any project's editor clears the
                // current project.
                Project.clsPub.ActiveWork=null;
            }
            catch{}
        }

        #region 系统设置相关菜单过程
        private void mnuSystem_RulerSetup_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            string path=Project.clsPub.Path+"System\\";
            PE.Config.frmEditRuler frm=new PE.Config.frmEditRuler(path);
            frm.ShowDialog();
        }

        private void mnuSystem_Mao_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            PE.Config.frmEditMao frm=new PE.Config.frmEditMao ();
            frm.Path=Project.clsPub.Path+"System\\";
            frm.ShowDialog ();
        }
        #endregion
        /// <summary>
        /// 判断是否有打开的工作界面
        /// </summary>
        /// <returns></returns>
        private bool CheckOpenWork()
        {
            // Used by the preview command. The other handlers test m_work themselves and do
            // nothing when no project is open.
            if(m_work==null)
            {
                Project.clsPub.ShowWarning ("请先新建或打开工程!");
                return false;
            }
            else return true;
        }
        private void OnTreeSelect(object sender, TreeViewEventArgs e)
        {
            // Leaves show their name plus the tag text in the status bar, and folders show their
            // name only. Nodes without a tag leave the label as it was.
            if(e.Node.Tag !=null && m_work.Tree.GetNodeKind (e.Node)=="Leaf")
            {
                // The label shows the node text, a colon and the tree's second tag string for that
                // node.
                state.Items["lblParts"].Text =e.Node.Text +":"+m_work.Tree.GetNodeTagString2 (e.Node);
            }
            else if(e.Node.Tag !=null && m_work.Tree.GetNodeKind (e.Node)=="Dir" )
            {
                state.Items["lblParts"].Text =e.Node.Text;
            }
        }
        /// <summary>
        /// Only the window is hidden. ShowHelpViewState stays 1, so the tables show it again on the
        /// next cell move.
        /// </summary>
        private void BeforeClickDoing()
        {
            // The floating help view is hidden before any dialog opens, so it does not cover it.
            // This happens only when it is set to show.
            if(Project.clsPub.ShowHelpViewState ==1)
                Project.clsPub.HelpView.Visible =false;
        }

        private void frmMain_Closed(object sender, System.EventArgs e)
        {
            // The recent list is written only on a normal close of this form.
            SaveOpenWorkList();
        }

        private void OpenRecentlyWork(int p_fileIndex)
        {
            // Menu position maps onto the list counted from its end. For example, with 8 entries,
            // item 1 reads index 7 and item 6 reads index 2.
            string fileName=(string)Project.clsPub.m_OpenWorkList [Project.clsPub.m_OpenWorkList.Count-p_fileIndex];
            // A file deleted or moved since it was listed triggers a warning but stays in the
            // list.
            if(System.IO.File.Exists (fileName))
            {
                // The true flag makes the user confirm closing the current project before the
                // listed one opens.
                OpenWork(fileName,true);
                // OpenWork has already moved the file to the end of the list, so this second call
                // leaves the order unchanged.
                AddOpenedWork(fileName);
            }
            else
            {
                Project.clsPub.ShowWarning ("此工程已经不存在，无法打开！");
            }
        }
        #region 工作菜单操作

        private void mnuWork_New_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            NewWork();
        }

        private void mnuWork_Open_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            OpenWork();
        }

        private void mnuWork_Save_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                // Saves the open part first, then the tree, then the project info, all through the
                // project object without any file dialog.
                m_work.WorkEditor.SaveActiveParts ();
                m_work.SaveTree ();
                m_work.SaveWorkInfo ();
            }

        }

        private void mnuWork_SaveAs_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                // The help window is hidden first, since save-as shows its own dialog.
                m_work.SaveAs();
            }
        }

        private void mnuWork_CallWork_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog fd=new OpenFileDialog ();
            // Both the .LBGJ and .LBGJ5 extensions are accepted for import.
            fd.Filter = "蓝博钢筋文件(*.LBGJ;*.LBGJ5)|*.LBGJ;*.LBGJ5";
            fd.CheckFileExists = true;
            fd.DefaultExt=".LBGJ";
            DialogResult d=fd.ShowDialog();
            if(d==DialogResult.OK)
            {
                string openFile=fd.FileName;
                // Imported projects are copied into the local 工程 folder and opened from there. The
                // original stays untouched.
                string copyPath=Project.clsPub.Path+"工程\\"+System.IO.Path.GetFileName (openFile);
                if(System.IO.File.Exists (copyPath))
                {
                    bool b=Project.clsPub.GetYesOrNo("文件已经存在，是否覆盖？");
                    if(!b)
                    {
                        return;
                    }
                }
                // Overwrite is true here because the user has already agreed, or the file did not
                // exist.
                System.IO.File.Copy (openFile,copyPath,true);
                //创建定额文件拷贝
                string tmp1=System.IO.Path.GetFileNameWithoutExtension (openFile);
                // The sibling Data_<name> folder holds the project's norm data and is copied next
                // to the copied file when present.
                string template=System.IO.Path.GetDirectoryName (openFile)+"\\Data_"+tmp1+"\\";
                if(Directory.Exists (template))
                {
                    //复制数据文件
                    string path=Project.clsPub.Path+"工程\\Data_"+tmp1+"\\";
                    // Creating a folder that already exists is harmless, so no existence test
                    // comes first.
                    Directory.CreateDirectory (path);
                    string[] files=Directory.GetFiles (template);
                    for(int i=0;i<files.Length;i++)
                    {
                        // Only files at the top level of the data folder are copied. Subfolders
                        // are not.
                        System.IO.File.Copy (files[i],path+System.IO.Path.GetFileName (files[i]),true);
                    }
                }

                // The copy is opened without closing the current project.
                if(Project.clsPub.GetYesOrNo("导入工程完成！是否打开此工程？"))
                {
                    OpenWork(copyPath);
                }
            }
        }

        private void mnuWork_Preview_Click(object sender, System.EventArgs e)
        {
            if(CheckOpenWork())
            {
                BeforeClickDoing ();
                // The mode string picks a preview. The print command passes a different string for
                // printing with page selection.
                m_work.WorkEditor.Preview("Preview");
            }

        }

        private void mnuWork_Print_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                // Same editor call as preview, with the print mode string.
                m_work.WorkEditor.Preview("PrinterBySelectPage");
            }

        }

        private void mnuWork_PrintSetup_Click(object sender, EventArgs e)
        {
            BeforeClickDoing ();
            Pre.clsPre_MainClass pcm=new Pre.clsPre_MainClass();
            // The page setup is stored under this application name in the PrintSetup folder of the
            // system folder.
            pcm.GetAppName="LBGJ";
            pcm.GetSystemPath  =Project.clsPub.Path+"System\\PrintSetup\\";
            pcm.PageSetup ();
        }

        private void mnuWork_OpenedWork1_Click(object sender, EventArgs e)
        {
            // The slot number equals the menu position, which OpenRecentlyWork counts from the
            // newest entry.
            OpenRecentlyWork(1);
        }

        private void mnuWork_OpenedWork2_Click(object sender, EventArgs e)
        {
            OpenRecentlyWork(2);
        }

        private void mnuWork_OpenedWork3_Click(object sender, EventArgs e)
        {
            OpenRecentlyWork(3);
        }

        private void mnuWork_OpenedWork4_Click(object sender, EventArgs e)
        {
            OpenRecentlyWork(4);
        }

        private void mnuWork_OpenedWork5_Click(object sender, EventArgs e)
        {
            OpenRecentlyWork(5);
        }

        private void mnuWork_OpenedWork6_Click(object sender, EventArgs e)
        {
            OpenRecentlyWork(6);
        }

        private void mnuWork_Project_Click(object sender, EventArgs e)
        {
            BeforeClickDoing ();
            // The project summary form is modeless and is shown whether or not a project is open.
            PE.Work.frmProjectSum PS=new Work.frmProjectSum();
            PS.Show();
        }
        private void mnuWork_Exit_Click(object sender, System.EventArgs e)
        {
            // Closing raises the Closed event, which writes the recent-project list.
            this.Close ();
        }
        #endregion
        #region 编辑菜单相关事件
        private void mnuEdit_AddDir_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.AddDir();
        }
        private void mnuEdit_AddChildDir_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.AddChildDir();
        }
        private void mnuEdit_AddLeaf_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.AddLeaf();
        }

        private void mnuEdit_CallParts_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing();
                m_work.CallParts();
            }
        }

        private void mnuEdit_Dustbin_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            // The help window is hidden even when no project is open and nothing follows.
            if(m_work!=null)
                m_work.CallDustbin();
        }

        private void mnuEdit_CopyNewLeaf_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.SpanLeaf();
        }

        private void mnuEdit_DelNode_Click(object sender, EventArgs e)
        {
            if (m_work!=null)
                m_work.DelNode();
        }

        private void mnuEdit_OutDE_Click(object sender, EventArgs e)
        {
            BeforeClickDoing();
            if(m_work!=null)
                m_work.SaveDEFile();
        }

        private void mnuEdit_Copy_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.CopyNode();
        }

        private void mnuEdit_Past_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.PastNode();
        }
        private void mnuEdit_ViewTree_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                m_work.WorkEditor.ViewTree();
            }
        }

        private void mnuEdit_ViewIcoCell_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                m_work.WorkEditor.ViewIcoCell();
            }
        }

        private void mnuEdit_MoveUp_Click(object sender, EventArgs e)
        {
            // Moving acts on the project tree directly, not through the editor.
            if(m_work!=null)
                m_work.Tree.MoveUp ();
        }

        private void mnuEdit_MoveDown_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
                m_work.Tree.MoveDown ();
        }

        private void mnuEdit_EditWorkInfo_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing();
                m_work.WorkSetup ();
            }
        }

        private void mnuEdit_MaoSetup_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing();
                m_work.SetupMao();
            }
        }

        private void mnuEdit_WorkInfo_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing();
                PE.Work.frmWorkInfo wi=new PE.Work.frmWorkInfo(m_work);
                wi.Show ();
            }
        }

        private void mnuEdit_GJIndex_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing();
                m_work.SetupGJInfo();
            }
        }

        private void mnuEdit_Ruler_Click(object sender, EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing();
                // Opened on the project's folder with the project's standard, unlike the system
                // rule editor, which opens on the system folder alone.
                PE.Config.frmEditRuler er=new PE.Config.frmEditRuler(m_work.SavePath,m_work.WorkInfo.Standard);
                DialogResult dr=er.ShowDialog();
                if(dr==DialogResult.OK)
                {
                    // Rule edits made for this project are stored in the project itself, not in
                    // the system rules.
                    m_work.SaveToDB(er.SaveFileName);
                }
            }
        }
        #endregion
        #region 构件菜单相关事件
        private void mnuParts_Z_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            // The toolbar buttons share these handlers, so both the menu and the toolbar open the
            // same category.
            AddParts("柱");//1

        }

        private void mnuParts_L_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("梁");//2

        }

        private void mnuParts_B_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("板");//3

        }

        private void mnuParts_Q_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("墙");//4

        }

        private void mnuParts_J_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("基础");//5

        }

        private void mnuParts_T_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("楼梯");//6

        }

        private void mnuParts_Zhuang_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("桩");//7
        }

        private void mnuParts_LingXing_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            AddParts("零星构件");//8
        }
        private void mnuParts_JTable_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                // The second argument is the kind GetCalePackage matches to read the hand-entered
                // bar table.
                m_work.AddLeaf("单筋表","单筋输入");//9
            }
        }

        private void mnuParts_WorkNum_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            // Opens the selection dialog on the quantity-table category, whose kinds
            // GetCalePackage computes quantities for without bars.
            AddParts("算量表");//10
        }

        private void mnuParts_KL_Click(object sender, EventArgs e)
        {
            BeforeClickDoing ();
            // Adds a leaf through the project's own routine for this kind.
            if(m_work!=null)
                m_work.AddLeaf_KL ();

        }
        #endregion
        #region 算量表相关事件
        private void mnuWorkNum_Area_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                // The kind strings 面积表, 体积表 and 计算式 match the branches in GetCalePackage that
                // compute these tables.
                m_work.AddLeaf("面积表","面积表");
            }
        }

        private void mnuWorkNum_Volume_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                m_work.AddLeaf("体积表","体积表");
            }
        }

        private void mnuWorkNum_Wffs_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                m_work.AddLeaf("计算式","计算式");
            }
        }
        #endregion
        #region 计算工程量及相关操作
        private void mnuCale_CaleJ_Click(object sender, System.EventArgs e)
        {
            BeforeClickDoing ();
            // Runs over every part of the project after saving the part open in the editor.
            CaleJ();
        }

        private void mnuCale_CaleJ_Row_Click(object sender, EventArgs e)
        {
            // Runs the area variant, whose files carry negated part IDs.
            CaleJ_Area ();
        }

        private void mnuCale_ByParts_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                CaleJByParts();
            }
        }

        private void mnuCale_ByKind_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                CaleJByKind ();
            }

        }

        private void mnuCale_ByFloor_Click(object sender, System.EventArgs e)
        {
            if(m_work!=null)
            {
                BeforeClickDoing ();
                CaleJByFloor();
            }
        }
        private void mnuCale_GroupByDE_Click(object sender, EventArgs e)
        {
            // Regroups the detail list already in the editor. Nothing is recalculated.
            if(m_work!=null)
                m_work.WorkEditor.GroupWorkNumList();
        }

        private void mnuCale_CallApplication_Click(object sender, EventArgs e)
        {
            // Both the export and the launch of the pricing program happen inside the project
            // object.
            if(m_work!=null)
                m_work.SaveDEFileAndCallApplication ();
        }
        #endregion
		#region 其他相关事件
		private void mnuSystem_InputSetup_Click(object sender, EventArgs e)
		{
			BeforeClickDoing ();
			// Modal, so the main window waits until the input settings are closed.
			PE.Sys.frmInputSetup frm=new PE.Sys.frmInputSetup ();
			frm.ShowDialog ();
		}

		private void mnuSystem_Setup_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			PE.Sys.frmSystemSetup frm=new PE.Sys.frmSystemSetup ();
			frm.ShowDialog ();

		}

		private void mnuSystem_IcoSetup_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			// Shown modeless, so the main window stays usable while icons are designed.
			PE.Form.frmIcoSetup frm =new frmIcoSetup ();
			frm.Show ();
		}

		private void mnuSystem_PartsIcoSetup_Click(object sender, EventArgs e)
		{
			BeforeClickDoing ();
			PE.Form.frmPartsSetup frm =new frmPartsSetup ();
            // Also modeless, like the single-icon designer.
            frm.Show();
		}

		private void mnuSystem_Mao_Click_1(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			// This is the handler the menu is wired to. It edits the system-wide file in the
			// system folder, unlike the project-level command on the edit menu.
			PE.Config.frmEditMao frm=new PE.Config.frmEditMao ();
			frm.Path=Project.clsPub.Path+"System\\";
			frm.ShowDialog ();
		}

		private void mnuSystem_RulerSetup_Click_1(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			string path=Project.clsPub.Path+"System\\";
			// The menu's wired rule editor, opened on the system folder with no project standard.
			PE.Config.frmEditRuler frm=new PE.Config.frmEditRuler(path);
			frm.ShowDialog();
		}

		private void mnuSystem_MethodSetup_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			PE.WorkNum.frmMethodSetup frm=new PE.WorkNum.frmMethodSetup ();
            // With an open project, the method dialog is bound to it. Otherwise it edits the
            // system-wide settings.
            if (m_work != null)
            {
                frm = new PE.WorkNum.frmMethodSetup(m_work);
            }
			frm.ShowDialog ();
		}

		private void mnuSystem_WasteSetup_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			PE.Config.frmWaste frm=new PE.Config.frmWaste ();
			frm.ShowDialog ();
		}

		private void mnuSystem_Density_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			PE.Config.frmDensity frm=new PE.Config.frmDensity ();
			frm.ShowDialog ();
		}

		private void mnuSystem_Font_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			// Any failure, such as a missing registry key or source file, is caught and the
			// command simply stops.
			try
			{
				BeforeClickDoing ();
				Microsoft.Win32.RegistryKey Reg;
				// Sets the same registry value as the one-time setup in StartApp, so this command
				// can repair it later.
				Reg=Microsoft.Win32.Registry.CurrentUser.OpenSubKey("EUDC\\936",true);
				Reg.SetValue("SystemDefaultEUDCFont","C:\\EUDC\\Eudc.TTE");

				//造字
				if(!Directory.Exists("C:\\EUDC"))
					Directory.CreateDirectory("C:\\EUDC");
				if(!File.Exists("C:\\EUDC\\Eudc.TTE"))
				{
					File.Copy(Project.clsPub.Path+"EUDC\\EUDC.TTE","C:\\EUDC\\Eudc.TTE",true);
					File.Copy(Project.clsPub.Path+"EUDC\\EUDC.EUF","C:\\EUDC\\Eudc.EUF",true);
				}
				System.Diagnostics.Process myproc = new System.Diagnostics.Process ();
				myproc.StartInfo.FileName =Project.clsPub.Path+"EUDC\\eudcedit.exe";
				// Start does not wait for the editor to exit, so the rate info reload below runs
				// straight after the launch.
				myproc.Start();
				if(myproc.HasExited)
					myproc.Kill();
      				//重新初始化费率信息
				App.clsFunction.IniRateInfo();
			}
			catch
			{

			}
		}

		private void mnuHelp_About_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
            PE.frmAbout frm = new PE.frmAbout();
			frm.ShowDialog();
		}

		private void mnuHelp_Help_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			// Help opens only when HH.exe sits in the install folder. Otherwise the command does
			// nothing.
			string path=Project.clsPub.Path+"HH.exe";
			string chmPath=Project.clsPub.Path+"System\\Help\\蓝博钢筋.chm";
			System.Diagnostics.Process proc;
			if(System.IO.File.Exists (path))
			{
				proc = new System.Diagnostics.Process ();
                proc.StartInfo.FileName = path;
                // The help file path is quoted so the space-free argument rule of the command line
                // does not split it.
                proc.StartInfo.Arguments = "\"" + chmPath + "\"";
                proc.Start();
                if (proc.HasExited)
					proc.Kill ();
			}
		}

		private void mnuHelp_Method_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			// m_work may be null here. The form is built with whatever project is current.
			PE.WorkNum.frmMethodSetup frm=new PE.WorkNum.frmMethodSetup (m_work);
			// TopMost keeps the modeless reference window above the main window.
			frm.TopMost=true;
			frm.Show ();
			
		}

		private void mnuHelp_Ruler_Click(object sender, System.EventArgs e)
		{
			BeforeClickDoing ();
			PE.frmWorkNumRuler frm=new PE.frmWorkNumRuler ();
			// The viewer reads its tree from the Ruler folder under the name set next.
			frm.Path=Project.clsPub.Path+ "System\\Ruler\\";
			frm.TreeName="RulerIndex";
			frm.Show ();
		}

		private void mnuParts_StandardParts_Click(object sender, EventArgs e)
		{
			AddParts("标准构件");
		}

		private void mnuWorkNum_ViewDM_Click(object sender, EventArgs e)
		{
			BeforeClickDoing ();
			PE.Form.frmDMView frm=new frmDMView ();
			if(m_work!=null)
			{
				// Without an open project the view gets no project and no norm key.
				frm.Work =m_work;
                // Formula sheets carry their own norm kind. All other parts use the project's
                // WithDE parameter.
                if (m_work.ActiveParts != null && m_work.ActiveParts.Name == "计算式")
                {
                    PE.Config.clsDEIndex ruleIndex = new Config.clsDEIndex();
                    // The formula sheet's own DEKind parameter supplies the key.
                    string deKey = ruleIndex.GetDEKey(m_work.ActiveParts.GetParaValue("DEKind"));
                    frm.DEKey = deKey;
                }
                else
                {
                    PE.Config.clsDEIndex ruleIndex = new Config.clsDEIndex();
                    // Same derivation GetCalePackage uses for items without a norm key.
                    string deKey = ruleIndex.GetDEKey(m_work.GetWorkParaValue ("WithDE"));
                    frm.DEKey = deKey;
                }
			}
			frm.Show ();
		}


		/// <summary>
		/// 用户案例工程
		/// </summary>
		private void mnuHelp_Sample_Click(object sender, EventArgs e)
		{
			BeforeClickDoing ();
			// Default tree shown when no project-specific sample file exists.
			string treeName="SampleIndex";
			PE.frmWorkNumRuler frm=new PE.frmWorkNumRuler ();
			frm.Path=Project.clsPub.Path+ "System\\Help\\Sample\\";
			if(m_work!=null)
			{
				// If a sample tree named after the project code exists, it is shown in place of
				// the general sample index.
				if(System.IO.File.Exists (frm.Path+m_work.Code+".xml"))
				{
					treeName=m_work.Code;
				}
			}
			frm.TreeName=treeName;
			frm.Show ();
		}

		private void mnuHelp_HelpView_Click(object sender, EventArgs e)
		{
			BeforeClickDoing ();
			// The view is shown before it is placed, so its Width is its current size when the
			// position is worked out.
			Project.clsPub.ShowHelpView();
			// Places the help view 25 px inside the right edge of the main window and 125 px below
			// its top.
			Project.clsPub.HelpView.Left=this.Left+this.Width-Project.clsPub.HelpView.Width-25;
			Project.clsPub.HelpView.Top=this.Top+125;
		}


		#endregion

		private void btnAddJ_Click(object sender, EventArgs e)
		{

		}

		private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void mnuWork_OpenBak_Click(object sender, EventArgs e)
		{
			// Restoring a backup has its own folder check and close prompt inside OpenTempWork.
			OpenTempWork();
		}

		private void mnuWork_Zip_Click(object sender, EventArgs e)
		{
			if(m_work!=null)
			{
				BeforeClickDoing();
				this.Refresh();
				// The wait cursor is reset only if the compaction returns normally.
				this.Cursor=Cursors.WaitCursor;
				// Compaction runs on this thread, so the window does not respond until it
				// finishes.
				m_work.CompactDatabase ();
				this.Cursor=Cursors.Default;
				Project.clsPub.ShowWarning("压缩整理完成！");
			}
		}

        private void mnuEdit_SwapGJ_Click(object sender, EventArgs e)
        {
            // Does nothing without an open project. The project object handles the whole swap.
            if(m_work!=null)
                m_work.SwapGJRate();
        }
    }
}
