namespace JaltaVik.ServoManager {
    partial class ServoManagerView {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoManagerView));
            this._servoListView = new BrightIdeasSoftware.ObjectListView();
            this._colServoStream = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colServoOrder = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colServoCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colIsOnline = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colServoDegree = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colToggleHold = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colCurrent = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colTemperature = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._servoListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuRemoveServos = new System.Windows.Forms.ToolStripMenuItem();
            this._servoListMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._mnuEditServoCaption = new System.Windows.Forms.ToolStripMenuItem();
            this._imageToggleList = new System.Windows.Forms.ImageList(this.components);
            this._toolBarServo = new System.Windows.Forms.ToolStrip();
            this._btnScanServos = new System.Windows.Forms.ToolStripButton();
            this._btnAddServos = new System.Windows.Forms.ToolStripButton();
            this._btnRemoveServos = new System.Windows.Forms.ToolStripButton();
            this._btnReleaseAllServos = new System.Windows.Forms.ToolStripButton();
            this._btnHoldAllServos = new System.Windows.Forms.ToolStripButton();
            this._separator101 = new System.Windows.Forms.ToolStripSeparator();
            this._btnMeasureDegree = new System.Windows.Forms.ToolStripButton();
            this._servoListUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this._imageDotList = new System.Windows.Forms.ImageList(this.components);
            this._tabControl = new System.Windows.Forms.TabControl();
            this._pageServo = new System.Windows.Forms.TabPage();
            this._servoSplitContainer = new System.Windows.Forms.SplitContainer();
            this._servoCanvas = new JaltaVik.ServoManager.ServoCanvas();
            this._toolBarCanvas = new System.Windows.Forms.ToolStrip();
            this._separator701 = new System.Windows.Forms.ToolStripSeparator();
            this._cboServoStreamList = new System.Windows.Forms.ToolStripComboBox();
            this._btnGotoPositionFromCanvas = new System.Windows.Forms.ToolStripButton();
            this._btnSelectFromCanvas = new System.Windows.Forms.ToolStripButton();
            this._btnAddPositionFromCanvas = new System.Windows.Forms.ToolStripButton();
            this._btnSetStreamSkinColor = new System.Windows.Forms.ToolStripButton();
            this._separator702 = new System.Windows.Forms.ToolStripSeparator();
            this._btnCanvasGridMode = new System.Windows.Forms.ToolStripButton();
            this._btnCanvasLockScreen = new System.Windows.Forms.ToolStripButton();
            this._btnMultiSelect = new System.Windows.Forms.ToolStripButton();
            this._btnServoPadLayout = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuReadLayoutFromProject = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._separator703 = new System.Windows.Forms.ToolStripSeparator();
            this._btnCanvasRealTimeMode = new System.Windows.Forms.ToolStripButton();
            this._pagePosition = new System.Windows.Forms.TabPage();
            this._positionListView = new BrightIdeasSoftware.ObjectListView();
            this._colPositionCaption = new BrightIdeasSoftware.OLVColumn();
            this._colDegreeCount = new BrightIdeasSoftware.OLVColumn();
            this._positionListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuRemovePosition = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuPositionDetail = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuGotoPosition = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuConvertToAction = new System.Windows.Forms.ToolStripMenuItem();
            this._positionListMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._mnuEditPositionCaption = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuEditPositionInterval = new System.Windows.Forms.ToolStripMenuItem();
            this._toolBarPosition = new System.Windows.Forms.ToolStrip();
            this._btnAddPosition = new System.Windows.Forms.ToolStripButton();
            this._btnRemovePosition = new System.Windows.Forms.ToolStripButton();
            this._btnReorderPositionCaption = new System.Windows.Forms.ToolStripButton();
            this._separator201 = new System.Windows.Forms.ToolStripSeparator();
            this._btnPositionDetail = new System.Windows.Forms.ToolStripButton();
            this._btnGotoPosition = new System.Windows.Forms.ToolStripButton();
            this._btnConvertToAction = new System.Windows.Forms.ToolStripButton();
            this._pageAction = new System.Windows.Forms.TabPage();
            this._actionSplitContainer = new System.Windows.Forms.SplitContainer();
            this._actionListView = new BrightIdeasSoftware.ObjectListView();
            this._actionCaption = new BrightIdeasSoftware.OLVColumn();
            this._colStepCount = new BrightIdeasSoftware.OLVColumn();
            this._actionListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuRemoveAction = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuRunAction = new System.Windows.Forms.ToolStripMenuItem();
            this._actionListMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._mnuCopyActionCaption = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuEditActionCaption = new System.Windows.Forms.ToolStripMenuItem();
            this._panelStep = new System.Windows.Forms.Panel();
            this._stepListView = new BrightIdeasSoftware.ObjectListView();
            this._colStepStream = new BrightIdeasSoftware.OLVColumn();
            this._colStepOrder = new BrightIdeasSoftware.OLVColumn();
            this._colStepDegree = new BrightIdeasSoftware.OLVColumn();
            this._colStepInterval = new BrightIdeasSoftware.OLVColumn();
            this._stepListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuEditStepDegree = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuEditStepInterval = new System.Windows.Forms.ToolStripMenuItem();
            this._toolBarStep = new System.Windows.Forms.ToolStrip();
            this._btnEditStepDegree = new System.Windows.Forms.ToolStripButton();
            this._btnEditStepInterval = new System.Windows.Forms.ToolStripButton();
            this._toolBarAction = new System.Windows.Forms.ToolStrip();
            this._btnAddAction = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuAddActionFromMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAddActionFromPosition = new System.Windows.Forms.ToolStripMenuItem();
            this._btnRemoveAction = new System.Windows.Forms.ToolStripButton();
            this._separator301 = new System.Windows.Forms.ToolStripSeparator();
            this._btnReorderActionCaption = new System.Windows.Forms.ToolStripButton();
            this._btnCopyActionCaption = new System.Windows.Forms.ToolStripButton();
            this._separator302 = new System.Windows.Forms.ToolStripSeparator();
            this._btnRunAction = new System.Windows.Forms.ToolStripButton();
            this._btnGenerateActionDefination = new System.Windows.Forms.ToolStripButton();
            this._pageMacro = new System.Windows.Forms.TabPage();
            this._macroSplitContainer = new System.Windows.Forms.SplitContainer();
            this._macroListView = new BrightIdeasSoftware.ObjectListView();
            this._colMacroCaption = new BrightIdeasSoftware.OLVColumn();
            this._colCommandCount = new BrightIdeasSoftware.OLVColumn();
            this._colMacroReserved = new BrightIdeasSoftware.OLVColumn();
            this._macroListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuRemoveMacro = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuRunMacro = new System.Windows.Forms.ToolStripMenuItem();
            this._macroListMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._mnuEditMacroCaption = new System.Windows.Forms.ToolStripMenuItem();
            this._commandSplitContainer = new System.Windows.Forms.SplitContainer();
            this._commandListView = new BrightIdeasSoftware.ObjectListView();
            this._colCommandCaption = new BrightIdeasSoftware.OLVColumn();
            this._colCurrentLoop = new BrightIdeasSoftware.OLVColumn();
            this._colMacroLoop = new BrightIdeasSoftware.OLVColumn();
            this._colCommandProcessRatio = new BrightIdeasSoftware.OLVColumn();
            this._colCommandDesc = new BrightIdeasSoftware.OLVColumn();
            this._commandListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuRemoveCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAscendCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuDescendCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._commandListMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._mnuEditLoopTimes = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuEditProcessRatio = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuEditCommandInterval = new System.Windows.Forms.ToolStripMenuItem();
            this._commandListMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._mnuStepAction = new System.Windows.Forms.ToolStripMenuItem();
            this._subcommandListView = new BrightIdeasSoftware.ObjectListView();
            this._colSubcommandCaption = new BrightIdeasSoftware.OLVColumn();
            this._colSubcommandProcessRatio = new BrightIdeasSoftware.OLVColumn();
            this._colSubcommandDesc = new BrightIdeasSoftware.OLVColumn();
            this._toolBarCommand = new System.Windows.Forms.ToolStrip();
            this._btnAddCommand = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuAddActionCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAddMacroCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAddDelayCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAddReleaseCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAddStopCommand = new System.Windows.Forms.ToolStripMenuItem();
            this._btnRemoveCommand = new System.Windows.Forms.ToolStripButton();
            this._separator501 = new System.Windows.Forms.ToolStripSeparator();
            this._btnAscendCommand = new System.Windows.Forms.ToolStripButton();
            this._btnDescendCommand = new System.Windows.Forms.ToolStripButton();
            this._separator502 = new System.Windows.Forms.ToolStripSeparator();
            this._btnStepAction = new System.Windows.Forms.ToolStripButton();
            this._toolBarMacro = new System.Windows.Forms.ToolStrip();
            this._btnAddMacro = new System.Windows.Forms.ToolStripButton();
            this._btnRemoveMacro = new System.Windows.Forms.ToolStripButton();
            this._btnReorderMacroCaption = new System.Windows.Forms.ToolStripButton();
            this._separator401 = new System.Windows.Forms.ToolStripSeparator();
            this._btnRunMacro = new System.Windows.Forms.ToolStripButton();
            this._btnPauseMacro = new System.Windows.Forms.ToolStripButton();
            this._btnStopMacro = new System.Windows.Forms.ToolStripButton();
            this._btnGenerateMacroDefination = new System.Windows.Forms.ToolStripButton();
            this._pageControl = new System.Windows.Forms.TabPage();
            this._controlSplitContainer = new System.Windows.Forms.SplitContainer();
            this._joystickTableListView = new BrightIdeasSoftware.ObjectListView();
            this._colTableCaption = new BrightIdeasSoftware.OLVColumn();
            this._colButtonCount = new BrightIdeasSoftware.OLVColumn();
            this._buttonListView = new BrightIdeasSoftware.ObjectListView();
            this._colButtonCaption = new BrightIdeasSoftware.OLVColumn();
            this._colButtonPressMacro = new BrightIdeasSoftware.OLVColumn();
            this._colButtonLongPressMacro = new BrightIdeasSoftware.OLVColumn();
            this._colButtonUpMacro = new BrightIdeasSoftware.OLVColumn();
            this._colUninterruptible = new BrightIdeasSoftware.OLVColumn();
            this._toolBarButton = new System.Windows.Forms.ToolStrip();
            this._btnEditButtonPressMacro = new System.Windows.Forms.ToolStripButton();
            this._btnEditButtonLongPressMacro = new System.Windows.Forms.ToolStripButton();
            this._btnEditButtonUpMacro = new System.Windows.Forms.ToolStripButton();
            this._separator801 = new System.Windows.Forms.ToolStripSeparator();
            this._btnAddPS2Button = new System.Windows.Forms.ToolStripButton();
            this._btnRemovePS2Button = new System.Windows.Forms.ToolStripButton();
            this._toolBarControl = new System.Windows.Forms.ToolStrip();
            this._cboJoystickTempleteLib = new System.Windows.Forms.ToolStripComboBox();
            this._btnAddJoystickTable = new System.Windows.Forms.ToolStripButton();
            this._btnRemoveJoystickTable = new System.Windows.Forms.ToolStripButton();
            this._separator601 = new System.Windows.Forms.ToolStripSeparator();
            this._btnExportData = new System.Windows.Forms.ToolStripButton();
            this._btnImportData = new System.Windows.Forms.ToolStripButton();
            this._toolBarMain = new System.Windows.Forms.ToolStrip();
            this._btnStart = new System.Windows.Forms.ToolStripButton();
            this._btnStop = new System.Windows.Forms.ToolStripButton();
            this._separator001 = new System.Windows.Forms.ToolStripSeparator();
            this._mnuAngleUnit = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuAngleUnitDegree = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuAngleUnitAdc = new System.Windows.Forms.ToolStripMenuItem();
            this._cboServoSpeed = new System.Windows.Forms.ToolStripComboBox();
            this._separator002 = new System.Windows.Forms.ToolStripSeparator();
            this._btnNewProject = new System.Windows.Forms.ToolStripButton();
            this._btnOpenProject = new System.Windows.Forms.ToolStripButton();
            this._btnSaveProject = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this._txtProjectName = new System.Windows.Forms.ToolStripTextBox();
            this._realTimeServoTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._servoListView)).BeginInit();
            this._servoListContextMenu.SuspendLayout();
            this._toolBarServo.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._pageServo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._servoSplitContainer)).BeginInit();
            this._servoSplitContainer.Panel1.SuspendLayout();
            this._servoSplitContainer.Panel2.SuspendLayout();
            this._servoSplitContainer.SuspendLayout();
            this._toolBarCanvas.SuspendLayout();
            this._pagePosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._positionListView)).BeginInit();
            this._positionListContextMenu.SuspendLayout();
            this._toolBarPosition.SuspendLayout();
            this._pageAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._actionSplitContainer)).BeginInit();
            this._actionSplitContainer.Panel1.SuspendLayout();
            this._actionSplitContainer.Panel2.SuspendLayout();
            this._actionSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._actionListView)).BeginInit();
            this._actionListContextMenu.SuspendLayout();
            this._panelStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._stepListView)).BeginInit();
            this._stepListContextMenu.SuspendLayout();
            this._toolBarStep.SuspendLayout();
            this._toolBarAction.SuspendLayout();
            this._pageMacro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._macroSplitContainer)).BeginInit();
            this._macroSplitContainer.Panel1.SuspendLayout();
            this._macroSplitContainer.Panel2.SuspendLayout();
            this._macroSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._macroListView)).BeginInit();
            this._macroListContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._commandSplitContainer)).BeginInit();
            this._commandSplitContainer.Panel1.SuspendLayout();
            this._commandSplitContainer.Panel2.SuspendLayout();
            this._commandSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._commandListView)).BeginInit();
            this._commandListContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._subcommandListView)).BeginInit();
            this._toolBarCommand.SuspendLayout();
            this._toolBarMacro.SuspendLayout();
            this._pageControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._controlSplitContainer)).BeginInit();
            this._controlSplitContainer.Panel1.SuspendLayout();
            this._controlSplitContainer.Panel2.SuspendLayout();
            this._controlSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._joystickTableListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._buttonListView)).BeginInit();
            this._toolBarButton.SuspendLayout();
            this._toolBarControl.SuspendLayout();
            this._toolBarMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _servoListView
            // 
            this._servoListView.AllColumns.Add(this._colServoStream);
            this._servoListView.AllColumns.Add(this._colServoOrder);
            this._servoListView.AllColumns.Add(this._colServoCaption);
            this._servoListView.AllColumns.Add(this._colIsOnline);
            this._servoListView.AllColumns.Add(this._colServoDegree);
            this._servoListView.AllColumns.Add(this._colToggleHold);
            this._servoListView.AllColumns.Add(this._colCurrent);
            this._servoListView.AllColumns.Add(this._colTemperature);
            this._servoListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._servoListView.CellEditUseWholeCell = false;
            this._servoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colServoStream,
            this._colServoOrder,
            this._colServoCaption,
            this._colIsOnline,
            this._colServoDegree,
            this._colToggleHold});
            this._servoListView.ContextMenuStrip = this._servoListContextMenu;
            this._servoListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._servoListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._servoListView.FullRowSelect = true;
            this._servoListView.GridLines = true;
            this._servoListView.GroupWithItemCountFormat = "";
            this._servoListView.GroupWithItemCountSingularFormat = "";
            this._servoListView.HideSelection = false;
            this._servoListView.Location = new System.Drawing.Point(0, 0);
            this._servoListView.Name = "_servoListView";
            this._servoListView.RowHeight = 28;
            this._servoListView.ShowImagesOnSubItems = true;
            this._servoListView.Size = new System.Drawing.Size(261, 300);
            this._servoListView.SortGroupItemsByPrimaryColumn = false;
            this._servoListView.TabIndex = 0;
            this._servoListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._servoListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._servoListView.UseCompatibleStateImageBehavior = false;
            this._servoListView.View = System.Windows.Forms.View.Details;
            this._servoListView.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this._servoListView_CellEditFinished);
            this._servoListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._servoListView_CellEditFinishing);
            this._servoListView.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this._servoListView_CellClick);
            this._servoListView.HeaderCheckBoxChanging += new System.EventHandler<BrightIdeasSoftware.HeaderCheckBoxChangingEventArgs>(this._servoListView_HeaderCheckBoxChanging);
            this._servoListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._servoListView_ItemsChanged);
            this._servoListView.SelectionChanged += new System.EventHandler(this._servoListView_SelectionChanged);
            this._servoListView.Leave += new System.EventHandler(this._servoListView_Leave);
            // 
            // _colServoStream
            // 
            this._colServoStream.AspectName = "Stream";
            this._colServoStream.AspectToStringFormat = "Stream # {0}";
            this._colServoStream.GroupWithItemCountFormat = "";
            this._colServoStream.GroupWithItemCountSingularFormat = "";
            this._colServoStream.IsEditable = false;
            this._colServoStream.Text = "Stream";
            this._colServoStream.Width = 100;
            // 
            // _colServoOrder
            // 
            this._colServoOrder.AspectName = "Order";
            this._colServoOrder.AspectToStringFormat = "No. {0}";
            this._colServoOrder.Groupable = false;
            this._colServoOrder.IsEditable = false;
            this._colServoOrder.Text = "Order";
            this._colServoOrder.Width = 90;
            // 
            // _colServoCaption
            // 
            this._colServoCaption.AspectName = "Caption";
            this._colServoCaption.CellEditUseWholeCell = true;
            this._colServoCaption.Groupable = false;
            this._colServoCaption.Text = "Caption";
            this._colServoCaption.Width = 100;
            // 
            // _colIsOnline
            // 
            this._colIsOnline.AspectName = "";
            this._colIsOnline.Groupable = false;
            this._colIsOnline.IsEditable = false;
            this._colIsOnline.Text = "Online";
            this._colIsOnline.Width = 40;
            // 
            // _colServoDegree
            // 
            this._colServoDegree.AspectName = "AfterAdjustedDegree";
            this._colServoDegree.Groupable = false;
            this._colServoDegree.IsEditable = false;
            this._colServoDegree.Text = "Degree";
            this._colServoDegree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _colToggleHold
            // 
            this._colToggleHold.Groupable = false;
            this._colToggleHold.HeaderCheckBox = true;
            this._colToggleHold.IsEditable = false;
            this._colToggleHold.Text = "Hold";
            this._colToggleHold.Width = 80;
            // 
            // _colCurrent
            // 
            this._colCurrent.AspectName = "Current";
            this._colCurrent.AspectToStringFormat = "";
            this._colCurrent.DisplayIndex = 6;
            this._colCurrent.Groupable = false;
            this._colCurrent.IsEditable = false;
            this._colCurrent.IsVisible = false;
            this._colCurrent.Text = "Current";
            this._colCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _colTemperature
            // 
            this._colTemperature.AspectName = "Temperature";
            this._colTemperature.DisplayIndex = 7;
            this._colTemperature.Groupable = false;
            this._colTemperature.IsEditable = false;
            this._colTemperature.IsVisible = false;
            this._colTemperature.Text = "Temperature";
            this._colTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _servoListContextMenu
            // 
            this._servoListContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._servoListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuRemoveServos,
            this._servoListMenuSeparator,
            this._mnuEditServoCaption});
            this._servoListContextMenu.Name = "_servoListContextMenu";
            this._servoListContextMenu.Size = new System.Drawing.Size(210, 66);
            // 
            // _mnuRemoveServos
            // 
            this._mnuRemoveServos.Enabled = false;
            this._mnuRemoveServos.Name = "_mnuRemoveServos";
            this._mnuRemoveServos.Size = new System.Drawing.Size(209, 28);
            this._mnuRemoveServos.Text = "Remove Servos";
            this._mnuRemoveServos.Click += new System.EventHandler(this._mnuRemoveServos_Click);
            // 
            // _servoListMenuSeparator
            // 
            this._servoListMenuSeparator.Name = "_servoListMenuSeparator";
            this._servoListMenuSeparator.Size = new System.Drawing.Size(206, 6);
            // 
            // _mnuEditServoCaption
            // 
            this._mnuEditServoCaption.Enabled = false;
            this._mnuEditServoCaption.Name = "_mnuEditServoCaption";
            this._mnuEditServoCaption.Size = new System.Drawing.Size(209, 28);
            this._mnuEditServoCaption.Text = "Edit Caption";
            this._mnuEditServoCaption.Click += new System.EventHandler(this._mnuEditServoCaption_Click);
            // 
            // _imageToggleList
            // 
            this._imageToggleList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageToggleList.ImageStream")));
            this._imageToggleList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageToggleList.Images.SetKeyName(0, "ToggleOff");
            this._imageToggleList.Images.SetKeyName(1, "ToggleOn");
            this._imageToggleList.Images.SetKeyName(2, "ToggleNone");
            // 
            // _toolBarServo
            // 
            this._toolBarServo.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarServo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnScanServos,
            this._btnAddServos,
            this._btnRemoveServos,
            this._btnReleaseAllServos,
            this._btnHoldAllServos,
            this._separator101,
            this._btnMeasureDegree});
            this._toolBarServo.Location = new System.Drawing.Point(3, 3);
            this._toolBarServo.Name = "_toolBarServo";
            this._toolBarServo.Size = new System.Drawing.Size(786, 31);
            this._toolBarServo.TabIndex = 1;
            // 
            // _btnScanServos
            // 
            this._btnScanServos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnScanServos.Image = ((System.Drawing.Image)(resources.GetObject("_btnScanServos.Image")));
            this._btnScanServos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnScanServos.Name = "_btnScanServos";
            this._btnScanServos.Size = new System.Drawing.Size(28, 28);
            this._btnScanServos.Text = "Scan Servos";
            this._btnScanServos.Click += new System.EventHandler(this._btnScanServos_Click);
            // 
            // _btnAddServos
            // 
            this._btnAddServos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddServos.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddServos.Image")));
            this._btnAddServos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddServos.Name = "_btnAddServos";
            this._btnAddServos.Size = new System.Drawing.Size(28, 28);
            this._btnAddServos.Text = "Add Servos";
            this._btnAddServos.Click += new System.EventHandler(this._btnAddServos_Click);
            // 
            // _btnRemoveServos
            // 
            this._btnRemoveServos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemoveServos.Enabled = false;
            this._btnRemoveServos.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemoveServos.Image")));
            this._btnRemoveServos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemoveServos.Name = "_btnRemoveServos";
            this._btnRemoveServos.Size = new System.Drawing.Size(28, 28);
            this._btnRemoveServos.Text = "Remove Servos";
            this._btnRemoveServos.Click += new System.EventHandler(this._btnRemoveServos_Click);
            // 
            // _btnReleaseAllServos
            // 
            this._btnReleaseAllServos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnReleaseAllServos.Image = ((System.Drawing.Image)(resources.GetObject("_btnReleaseAllServos.Image")));
            this._btnReleaseAllServos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnReleaseAllServos.Name = "_btnReleaseAllServos";
            this._btnReleaseAllServos.Size = new System.Drawing.Size(28, 28);
            this._btnReleaseAllServos.Text = "Release All Servos";
            this._btnReleaseAllServos.Click += new System.EventHandler(this._btnReleaseAllServos_Click);
            // 
            // _btnHoldAllServos
            // 
            this._btnHoldAllServos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnHoldAllServos.Image = ((System.Drawing.Image)(resources.GetObject("_btnHoldAllServos.Image")));
            this._btnHoldAllServos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnHoldAllServos.Name = "_btnHoldAllServos";
            this._btnHoldAllServos.Size = new System.Drawing.Size(28, 28);
            this._btnHoldAllServos.Text = "Hold All Servos";
            this._btnHoldAllServos.Click += new System.EventHandler(this._btnHoldAllServos_Click);
            // 
            // _separator101
            // 
            this._separator101.Name = "_separator101";
            this._separator101.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnMeasureDegree
            // 
            this._btnMeasureDegree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnMeasureDegree.Enabled = false;
            this._btnMeasureDegree.Image = ((System.Drawing.Image)(resources.GetObject("_btnMeasureDegree.Image")));
            this._btnMeasureDegree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnMeasureDegree.Name = "_btnMeasureDegree";
            this._btnMeasureDegree.Size = new System.Drawing.Size(28, 28);
            this._btnMeasureDegree.Text = "Measure Degree";
            this._btnMeasureDegree.Click += new System.EventHandler(this._btnMeasureDegree_Click);
            // 
            // _servoListUpdateTimer
            // 
            this._servoListUpdateTimer.Enabled = true;
            this._servoListUpdateTimer.Interval = 500;
            this._servoListUpdateTimer.Tick += new System.EventHandler(this._servoListUpdateTimer_Tick);
            // 
            // _imageDotList
            // 
            this._imageDotList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageDotList.ImageStream")));
            this._imageDotList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageDotList.Images.SetKeyName(0, "Offline");
            this._imageDotList.Images.SetKeyName(1, "Online");
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._pageServo);
            this._tabControl.Controls.Add(this._pagePosition);
            this._tabControl.Controls.Add(this._pageAction);
            this._tabControl.Controls.Add(this._pageMacro);
            this._tabControl.Controls.Add(this._pageControl);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Location = new System.Drawing.Point(0, 31);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(800, 369);
            this._tabControl.TabIndex = 2;
            // 
            // _pageServo
            // 
            this._pageServo.Controls.Add(this._servoSplitContainer);
            this._pageServo.Controls.Add(this._toolBarServo);
            this._pageServo.Location = new System.Drawing.Point(4, 28);
            this._pageServo.Name = "_pageServo";
            this._pageServo.Padding = new System.Windows.Forms.Padding(3);
            this._pageServo.Size = new System.Drawing.Size(792, 337);
            this._pageServo.TabIndex = 0;
            this._pageServo.Text = "Servo";
            this._pageServo.UseVisualStyleBackColor = true;
            // 
            // _servoSplitContainer
            // 
            this._servoSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._servoSplitContainer.Location = new System.Drawing.Point(3, 34);
            this._servoSplitContainer.Name = "_servoSplitContainer";
            // 
            // _servoSplitContainer.Panel1
            // 
            this._servoSplitContainer.Panel1.Controls.Add(this._servoListView);
            // 
            // _servoSplitContainer.Panel2
            // 
            this._servoSplitContainer.Panel2.Controls.Add(this._servoCanvas);
            this._servoSplitContainer.Panel2.Controls.Add(this._toolBarCanvas);
            this._servoSplitContainer.Size = new System.Drawing.Size(786, 300);
            this._servoSplitContainer.SplitterDistance = 261;
            this._servoSplitContainer.TabIndex = 2;
            // 
            // _servoCanvas
            // 
            this._servoCanvas.AllowDrop = true;
            this._servoCanvas.AutoScroll = true;
            this._servoCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this._servoCanvas.IsAngleUnitDegree = true;
            this._servoCanvas.IsGridMode = true;
            this._servoCanvas.IsLockScreen = false;
            this._servoCanvas.IsMultiSelect = false;
            this._servoCanvas.IsRealTimeMode = false;
            this._servoCanvas.Location = new System.Drawing.Point(0, 31);
            this._servoCanvas.Name = "_servoCanvas";
            this._servoCanvas.Size = new System.Drawing.Size(521, 269);
            this._servoCanvas.TabIndex = 1;
            // 
            // _toolBarCanvas
            // 
            this._toolBarCanvas.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarCanvas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._separator701,
            this._cboServoStreamList,
            this._btnGotoPositionFromCanvas,
            this._btnSelectFromCanvas,
            this._btnAddPositionFromCanvas,
            this._btnSetStreamSkinColor,
            this._separator702,
            this._btnCanvasGridMode,
            this._btnCanvasLockScreen,
            this._btnMultiSelect,
            this._btnServoPadLayout,
            this._separator703,
            this._btnCanvasRealTimeMode});
            this._toolBarCanvas.Location = new System.Drawing.Point(0, 0);
            this._toolBarCanvas.Name = "_toolBarCanvas";
            this._toolBarCanvas.Size = new System.Drawing.Size(521, 31);
            this._toolBarCanvas.TabIndex = 0;
            this._toolBarCanvas.Text = "toolStrip1";
            // 
            // _separator701
            // 
            this._separator701.Name = "_separator701";
            this._separator701.Size = new System.Drawing.Size(6, 31);
            // 
            // _cboServoStreamList
            // 
            this._cboServoStreamList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboServoStreamList.Name = "_cboServoStreamList";
            this._cboServoStreamList.Size = new System.Drawing.Size(180, 31);
            this._cboServoStreamList.ToolTipText = "Selection";
            this._cboServoStreamList.SelectedIndexChanged += new System.EventHandler(this._cboServoStreamList_SelectedIndexChanged);
            // 
            // _btnGotoPositionFromCanvas
            // 
            this._btnGotoPositionFromCanvas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnGotoPositionFromCanvas.Enabled = false;
            this._btnGotoPositionFromCanvas.Image = ((System.Drawing.Image)(resources.GetObject("_btnGotoPositionFromCanvas.Image")));
            this._btnGotoPositionFromCanvas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnGotoPositionFromCanvas.Name = "_btnGotoPositionFromCanvas";
            this._btnGotoPositionFromCanvas.Size = new System.Drawing.Size(28, 28);
            this._btnGotoPositionFromCanvas.Text = "Goto Position";
            this._btnGotoPositionFromCanvas.Click += new System.EventHandler(this._btnGotoPositionFromCanvas_Click);
            // 
            // _btnSelectFromCanvas
            // 
            this._btnSelectFromCanvas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSelectFromCanvas.Enabled = false;
            this._btnSelectFromCanvas.Image = ((System.Drawing.Image)(resources.GetObject("_btnSelectFromCanvas.Image")));
            this._btnSelectFromCanvas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSelectFromCanvas.Name = "_btnSelectFromCanvas";
            this._btnSelectFromCanvas.Size = new System.Drawing.Size(28, 28);
            this._btnSelectFromCanvas.Text = "Select Servos";
            this._btnSelectFromCanvas.Click += new System.EventHandler(this._btnSelectFromCanvas_Click);
            // 
            // _btnAddPositionFromCanvas
            // 
            this._btnAddPositionFromCanvas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddPositionFromCanvas.Enabled = false;
            this._btnAddPositionFromCanvas.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddPositionFromCanvas.Image")));
            this._btnAddPositionFromCanvas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddPositionFromCanvas.Name = "_btnAddPositionFromCanvas";
            this._btnAddPositionFromCanvas.Size = new System.Drawing.Size(28, 28);
            this._btnAddPositionFromCanvas.Text = "Add Position";
            this._btnAddPositionFromCanvas.Click += new System.EventHandler(this._btnAddPositionFromCanvas_Click);
            // 
            // _btnSetStreamSkinColor
            // 
            this._btnSetStreamSkinColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSetStreamSkinColor.Enabled = false;
            this._btnSetStreamSkinColor.Image = ((System.Drawing.Image)(resources.GetObject("_btnSetStreamSkinColor.Image")));
            this._btnSetStreamSkinColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSetStreamSkinColor.Name = "_btnSetStreamSkinColor";
            this._btnSetStreamSkinColor.Size = new System.Drawing.Size(28, 28);
            this._btnSetStreamSkinColor.Text = "Set Color";
            this._btnSetStreamSkinColor.Click += new System.EventHandler(this._btnSetStreamSkinColor_Click);
            // 
            // _separator702
            // 
            this._separator702.Name = "_separator702";
            this._separator702.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnCanvasGridMode
            // 
            this._btnCanvasGridMode.Checked = true;
            this._btnCanvasGridMode.CheckOnClick = true;
            this._btnCanvasGridMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this._btnCanvasGridMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnCanvasGridMode.Image = ((System.Drawing.Image)(resources.GetObject("_btnCanvasGridMode.Image")));
            this._btnCanvasGridMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnCanvasGridMode.Name = "_btnCanvasGridMode";
            this._btnCanvasGridMode.Size = new System.Drawing.Size(28, 28);
            this._btnCanvasGridMode.Text = "Grid Mode";
            this._btnCanvasGridMode.Click += new System.EventHandler(this._btnCanvasGridMode_Click);
            // 
            // _btnCanvasLockScreen
            // 
            this._btnCanvasLockScreen.CheckOnClick = true;
            this._btnCanvasLockScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnCanvasLockScreen.Image = ((System.Drawing.Image)(resources.GetObject("_btnCanvasLockScreen.Image")));
            this._btnCanvasLockScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnCanvasLockScreen.Name = "_btnCanvasLockScreen";
            this._btnCanvasLockScreen.Size = new System.Drawing.Size(28, 28);
            this._btnCanvasLockScreen.Text = "Lock Screen";
            this._btnCanvasLockScreen.Click += new System.EventHandler(this._btnCanvasLockScreen_Click);
            // 
            // _btnMultiSelect
            // 
            this._btnMultiSelect.CheckOnClick = true;
            this._btnMultiSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnMultiSelect.Image = ((System.Drawing.Image)(resources.GetObject("_btnMultiSelect.Image")));
            this._btnMultiSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnMultiSelect.Name = "_btnMultiSelect";
            this._btnMultiSelect.Size = new System.Drawing.Size(28, 28);
            this._btnMultiSelect.Text = "Multi Select";
            this._btnMultiSelect.Click += new System.EventHandler(this._btnMultiSelect_Click);
            // 
            // _btnServoPadLayout
            // 
            this._btnServoPadLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnServoPadLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuReadLayoutFromProject,
            this._mnuSeparator});
            this._btnServoPadLayout.Image = ((System.Drawing.Image)(resources.GetObject("_btnServoPadLayout.Image")));
            this._btnServoPadLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnServoPadLayout.Name = "_btnServoPadLayout";
            this._btnServoPadLayout.Size = new System.Drawing.Size(42, 28);
            this._btnServoPadLayout.Text = "Layout";
            // 
            // _mnuReadLayoutFromProject
            // 
            this._mnuReadLayoutFromProject.Name = "_mnuReadLayoutFromProject";
            this._mnuReadLayoutFromProject.Size = new System.Drawing.Size(196, 30);
            this._mnuReadLayoutFromProject.Text = "From .svproj";
            this._mnuReadLayoutFromProject.Click += new System.EventHandler(this._mnuReadLayoutFromProject_Click);
            // 
            // _mnuSeparator
            // 
            this._mnuSeparator.Name = "_mnuSeparator";
            this._mnuSeparator.Size = new System.Drawing.Size(193, 6);
            // 
            // _separator703
            // 
            this._separator703.Name = "_separator703";
            this._separator703.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnCanvasRealTimeMode
            // 
            this._btnCanvasRealTimeMode.CheckOnClick = true;
            this._btnCanvasRealTimeMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnCanvasRealTimeMode.Image = ((System.Drawing.Image)(resources.GetObject("_btnCanvasRealTimeMode.Image")));
            this._btnCanvasRealTimeMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnCanvasRealTimeMode.Name = "_btnCanvasRealTimeMode";
            this._btnCanvasRealTimeMode.Size = new System.Drawing.Size(28, 28);
            this._btnCanvasRealTimeMode.Text = "Real Time Mode";
            this._btnCanvasRealTimeMode.Click += new System.EventHandler(this._btnRealTimeMode_Click);
            // 
            // _pagePosition
            // 
            this._pagePosition.Controls.Add(this._positionListView);
            this._pagePosition.Controls.Add(this._toolBarPosition);
            this._pagePosition.Location = new System.Drawing.Point(4, 28);
            this._pagePosition.Name = "_pagePosition";
            this._pagePosition.Padding = new System.Windows.Forms.Padding(3);
            this._pagePosition.Size = new System.Drawing.Size(792, 337);
            this._pagePosition.TabIndex = 1;
            this._pagePosition.Text = "Position";
            this._pagePosition.UseVisualStyleBackColor = true;
            // 
            // _positionListView
            // 
            this._positionListView.AllColumns.Add(this._colPositionCaption);
            this._positionListView.AllColumns.Add(this._colDegreeCount);
            this._positionListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._positionListView.CellEditUseWholeCell = false;
            this._positionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colPositionCaption,
            this._colDegreeCount});
            this._positionListView.ContextMenuStrip = this._positionListContextMenu;
            this._positionListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._positionListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._positionListView.FullRowSelect = true;
            this._positionListView.GridLines = true;
            this._positionListView.HideSelection = false;
            this._positionListView.Location = new System.Drawing.Point(3, 34);
            this._positionListView.Name = "_positionListView";
            this._positionListView.SelectColumnsOnRightClick = false;
            this._positionListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._positionListView.ShowGroups = false;
            this._positionListView.Size = new System.Drawing.Size(786, 300);
            this._positionListView.TabIndex = 1;
            this._positionListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._positionListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._positionListView.UseCompatibleStateImageBehavior = false;
            this._positionListView.View = System.Windows.Forms.View.Details;
            this._positionListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._positionListView_CellEditFinishing);
            this._positionListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._positionListView_ItemsChanged);
            this._positionListView.SelectionChanged += new System.EventHandler(this._positionListView_SelectionChanged);
            this._positionListView.Leave += new System.EventHandler(this._positionListView_Leave);
            // 
            // _colPositionCaption
            // 
            this._colPositionCaption.AspectName = "Caption";
            this._colPositionCaption.CellEditUseWholeCell = true;
            this._colPositionCaption.Text = "Caption";
            this._colPositionCaption.Width = 200;
            // 
            // _colDegreeCount
            // 
            this._colDegreeCount.AspectName = "Count";
            this._colDegreeCount.IsEditable = false;
            this._colDegreeCount.Text = "Count";
            this._colDegreeCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _positionListContextMenu
            // 
            this._positionListContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._positionListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuRemovePosition,
            this._mnuPositionDetail,
            this._mnuGotoPosition,
            this._mnuConvertToAction,
            this._positionListMenuSeparator,
            this._mnuEditPositionCaption,
            this._mnuEditPositionInterval});
            this._positionListContextMenu.Name = "_positionListContextMenu";
            this._positionListContextMenu.Size = new System.Drawing.Size(231, 178);
            // 
            // _mnuRemovePosition
            // 
            this._mnuRemovePosition.Enabled = false;
            this._mnuRemovePosition.Name = "_mnuRemovePosition";
            this._mnuRemovePosition.Size = new System.Drawing.Size(230, 28);
            this._mnuRemovePosition.Text = "Remove Position";
            this._mnuRemovePosition.Click += new System.EventHandler(this._mnuRemovePosition_Click);
            // 
            // _mnuPositionDetail
            // 
            this._mnuPositionDetail.Enabled = false;
            this._mnuPositionDetail.Name = "_mnuPositionDetail";
            this._mnuPositionDetail.Size = new System.Drawing.Size(230, 28);
            this._mnuPositionDetail.Text = "Position Detail";
            this._mnuPositionDetail.Click += new System.EventHandler(this._mnuPositionDetail_Click);
            // 
            // _mnuGotoPosition
            // 
            this._mnuGotoPosition.Enabled = false;
            this._mnuGotoPosition.Name = "_mnuGotoPosition";
            this._mnuGotoPosition.Size = new System.Drawing.Size(230, 28);
            this._mnuGotoPosition.Text = "Go to Position";
            this._mnuGotoPosition.Click += new System.EventHandler(this._mnuGotoPosition_Click);
            // 
            // _mnuConvertToAction
            // 
            this._mnuConvertToAction.Enabled = false;
            this._mnuConvertToAction.Name = "_mnuConvertToAction";
            this._mnuConvertToAction.Size = new System.Drawing.Size(230, 28);
            this._mnuConvertToAction.Text = "Convert to Action";
            this._mnuConvertToAction.Click += new System.EventHandler(this._mnuConvertToAction_Click);
            // 
            // _positionListMenuSeparator
            // 
            this._positionListMenuSeparator.Name = "_positionListMenuSeparator";
            this._positionListMenuSeparator.Size = new System.Drawing.Size(227, 6);
            // 
            // _mnuEditPositionCaption
            // 
            this._mnuEditPositionCaption.Enabled = false;
            this._mnuEditPositionCaption.Name = "_mnuEditPositionCaption";
            this._mnuEditPositionCaption.Size = new System.Drawing.Size(230, 28);
            this._mnuEditPositionCaption.Text = "Edit Caption";
            this._mnuEditPositionCaption.Click += new System.EventHandler(this._mnuEditPositionCaption_Click);
            // 
            // _mnuEditPositionInterval
            // 
            this._mnuEditPositionInterval.Enabled = false;
            this._mnuEditPositionInterval.Name = "_mnuEditPositionInterval";
            this._mnuEditPositionInterval.Size = new System.Drawing.Size(230, 28);
            this._mnuEditPositionInterval.Text = "Edit Interval";
            this._mnuEditPositionInterval.Click += new System.EventHandler(this._mnuEditPositionInterval_Click);
            // 
            // _toolBarPosition
            // 
            this._toolBarPosition.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAddPosition,
            this._btnRemovePosition,
            this._btnReorderPositionCaption,
            this._separator201,
            this._btnPositionDetail,
            this._btnGotoPosition,
            this._btnConvertToAction});
            this._toolBarPosition.Location = new System.Drawing.Point(3, 3);
            this._toolBarPosition.Name = "_toolBarPosition";
            this._toolBarPosition.Size = new System.Drawing.Size(786, 31);
            this._toolBarPosition.TabIndex = 0;
            // 
            // _btnAddPosition
            // 
            this._btnAddPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddPosition.Enabled = false;
            this._btnAddPosition.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddPosition.Image")));
            this._btnAddPosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddPosition.Name = "_btnAddPosition";
            this._btnAddPosition.Size = new System.Drawing.Size(28, 28);
            this._btnAddPosition.Text = "Add Position";
            this._btnAddPosition.Click += new System.EventHandler(this._btnAddPosition_Click);
            // 
            // _btnRemovePosition
            // 
            this._btnRemovePosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemovePosition.Enabled = false;
            this._btnRemovePosition.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemovePosition.Image")));
            this._btnRemovePosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemovePosition.Name = "_btnRemovePosition";
            this._btnRemovePosition.Size = new System.Drawing.Size(28, 28);
            this._btnRemovePosition.Text = "Remove Position";
            this._btnRemovePosition.Click += new System.EventHandler(this._btnRemovePosition_Click);
            // 
            // _btnReorderPositionCaption
            // 
            this._btnReorderPositionCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnReorderPositionCaption.Enabled = false;
            this._btnReorderPositionCaption.Image = ((System.Drawing.Image)(resources.GetObject("_btnReorderPositionCaption.Image")));
            this._btnReorderPositionCaption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnReorderPositionCaption.Name = "_btnReorderPositionCaption";
            this._btnReorderPositionCaption.Size = new System.Drawing.Size(28, 28);
            this._btnReorderPositionCaption.Text = "Reorder Caption";
            this._btnReorderPositionCaption.Click += new System.EventHandler(this._btnReorderPositionCaption_Click);
            // 
            // _separator201
            // 
            this._separator201.Name = "_separator201";
            this._separator201.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnPositionDetail
            // 
            this._btnPositionDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnPositionDetail.Enabled = false;
            this._btnPositionDetail.Image = ((System.Drawing.Image)(resources.GetObject("_btnPositionDetail.Image")));
            this._btnPositionDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnPositionDetail.Name = "_btnPositionDetail";
            this._btnPositionDetail.Size = new System.Drawing.Size(28, 28);
            this._btnPositionDetail.Text = "Position Detail";
            this._btnPositionDetail.Click += new System.EventHandler(this._btnPositionDetail_Click);
            // 
            // _btnGotoPosition
            // 
            this._btnGotoPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnGotoPosition.Enabled = false;
            this._btnGotoPosition.Image = ((System.Drawing.Image)(resources.GetObject("_btnGotoPosition.Image")));
            this._btnGotoPosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnGotoPosition.Name = "_btnGotoPosition";
            this._btnGotoPosition.Size = new System.Drawing.Size(28, 28);
            this._btnGotoPosition.Text = "Go to Position";
            this._btnGotoPosition.Click += new System.EventHandler(this._btnGotoPosition_Click);
            // 
            // _btnConvertToAction
            // 
            this._btnConvertToAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnConvertToAction.Enabled = false;
            this._btnConvertToAction.Image = ((System.Drawing.Image)(resources.GetObject("_btnConvertToAction.Image")));
            this._btnConvertToAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnConvertToAction.Name = "_btnConvertToAction";
            this._btnConvertToAction.Size = new System.Drawing.Size(28, 28);
            this._btnConvertToAction.Text = "Convert to Action";
            this._btnConvertToAction.Click += new System.EventHandler(this._btnConvertToAction_Click);
            // 
            // _pageAction
            // 
            this._pageAction.Controls.Add(this._actionSplitContainer);
            this._pageAction.Controls.Add(this._toolBarAction);
            this._pageAction.Location = new System.Drawing.Point(4, 28);
            this._pageAction.Name = "_pageAction";
            this._pageAction.Size = new System.Drawing.Size(792, 337);
            this._pageAction.TabIndex = 2;
            this._pageAction.Text = "Action";
            this._pageAction.UseVisualStyleBackColor = true;
            // 
            // _actionSplitContainer
            // 
            this._actionSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._actionSplitContainer.Location = new System.Drawing.Point(0, 31);
            this._actionSplitContainer.Name = "_actionSplitContainer";
            // 
            // _actionSplitContainer.Panel1
            // 
            this._actionSplitContainer.Panel1.Controls.Add(this._actionListView);
            // 
            // _actionSplitContainer.Panel2
            // 
            this._actionSplitContainer.Panel2.Controls.Add(this._panelStep);
            this._actionSplitContainer.Panel2.Controls.Add(this._toolBarStep);
            this._actionSplitContainer.Size = new System.Drawing.Size(792, 306);
            this._actionSplitContainer.SplitterDistance = 262;
            this._actionSplitContainer.TabIndex = 1;
            // 
            // _actionListView
            // 
            this._actionListView.AllColumns.Add(this._actionCaption);
            this._actionListView.AllColumns.Add(this._colStepCount);
            this._actionListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._actionListView.CellEditUseWholeCell = false;
            this._actionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._actionCaption,
            this._colStepCount});
            this._actionListView.ContextMenuStrip = this._actionListContextMenu;
            this._actionListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._actionListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._actionListView.FullRowSelect = true;
            this._actionListView.GridLines = true;
            this._actionListView.HideSelection = false;
            this._actionListView.Location = new System.Drawing.Point(0, 0);
            this._actionListView.Name = "_actionListView";
            this._actionListView.SelectColumnsOnRightClick = false;
            this._actionListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._actionListView.ShowGroups = false;
            this._actionListView.Size = new System.Drawing.Size(262, 306);
            this._actionListView.TabIndex = 1;
            this._actionListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._actionListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._actionListView.UseCompatibleStateImageBehavior = false;
            this._actionListView.View = System.Windows.Forms.View.Details;
            this._actionListView.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this._actionListView_CellEditFinished);
            this._actionListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._actionListView_CellEditFinishing);
            this._actionListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._actionListView_ItemsChanged);
            this._actionListView.SelectionChanged += new System.EventHandler(this._actionListView_SelectionChanged);
            // 
            // _actionCaption
            // 
            this._actionCaption.AspectName = "Caption";
            this._actionCaption.CellEditUseWholeCell = true;
            this._actionCaption.Groupable = false;
            this._actionCaption.Text = "Caption";
            this._actionCaption.Width = 150;
            // 
            // _colStepCount
            // 
            this._colStepCount.AspectName = "Count";
            this._colStepCount.Groupable = false;
            this._colStepCount.IsEditable = false;
            this._colStepCount.Text = "Count";
            this._colStepCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _actionListContextMenu
            // 
            this._actionListContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._actionListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuRemoveAction,
            this._mnuRunAction,
            this._actionListMenuSeparator,
            this._mnuCopyActionCaption,
            this._mnuEditActionCaption});
            this._actionListContextMenu.Name = "_actionListContextMenu";
            this._actionListContextMenu.Size = new System.Drawing.Size(210, 122);
            // 
            // _mnuRemoveAction
            // 
            this._mnuRemoveAction.Enabled = false;
            this._mnuRemoveAction.Name = "_mnuRemoveAction";
            this._mnuRemoveAction.Size = new System.Drawing.Size(209, 28);
            this._mnuRemoveAction.Text = "Remove Action";
            this._mnuRemoveAction.Click += new System.EventHandler(this._mnuRemoveAction_Click);
            // 
            // _mnuRunAction
            // 
            this._mnuRunAction.Enabled = false;
            this._mnuRunAction.Name = "_mnuRunAction";
            this._mnuRunAction.Size = new System.Drawing.Size(209, 28);
            this._mnuRunAction.Text = "Run Action";
            this._mnuRunAction.Click += new System.EventHandler(this._mnuRunAction_Click);
            // 
            // _actionListMenuSeparator
            // 
            this._actionListMenuSeparator.Name = "_actionListMenuSeparator";
            this._actionListMenuSeparator.Size = new System.Drawing.Size(206, 6);
            // 
            // _mnuCopyActionCaption
            // 
            this._mnuCopyActionCaption.Enabled = false;
            this._mnuCopyActionCaption.Name = "_mnuCopyActionCaption";
            this._mnuCopyActionCaption.Size = new System.Drawing.Size(209, 28);
            this._mnuCopyActionCaption.Text = "Copy Caption";
            this._mnuCopyActionCaption.Click += new System.EventHandler(this._mnuCopyActionCaption_Click);
            // 
            // _mnuEditActionCaption
            // 
            this._mnuEditActionCaption.Enabled = false;
            this._mnuEditActionCaption.Name = "_mnuEditActionCaption";
            this._mnuEditActionCaption.Size = new System.Drawing.Size(209, 28);
            this._mnuEditActionCaption.Text = "Edit Caption";
            this._mnuEditActionCaption.Click += new System.EventHandler(this._mnuEditActionCaption_Click);
            // 
            // _panelStep
            // 
            this._panelStep.Controls.Add(this._stepListView);
            this._panelStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelStep.Location = new System.Drawing.Point(0, 31);
            this._panelStep.Name = "_panelStep";
            this._panelStep.Size = new System.Drawing.Size(526, 275);
            this._panelStep.TabIndex = 20;
            // 
            // _stepListView
            // 
            this._stepListView.AllColumns.Add(this._colStepStream);
            this._stepListView.AllColumns.Add(this._colStepOrder);
            this._stepListView.AllColumns.Add(this._colStepDegree);
            this._stepListView.AllColumns.Add(this._colStepInterval);
            this._stepListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._stepListView.CellEditUseWholeCell = false;
            this._stepListView.CheckedAspectName = "IsSelected";
            this._stepListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colStepStream,
            this._colStepOrder,
            this._colStepDegree,
            this._colStepInterval});
            this._stepListView.ContextMenuStrip = this._stepListContextMenu;
            this._stepListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._stepListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stepListView.FullRowSelect = true;
            this._stepListView.GridLines = true;
            this._stepListView.GroupWithItemCountFormat = "";
            this._stepListView.GroupWithItemCountSingularFormat = "";
            this._stepListView.HideSelection = false;
            this._stepListView.Location = new System.Drawing.Point(0, 0);
            this._stepListView.Name = "_stepListView";
            this._stepListView.SelectColumnsOnRightClick = false;
            this._stepListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._stepListView.ShowImagesOnSubItems = true;
            this._stepListView.Size = new System.Drawing.Size(526, 275);
            this._stepListView.SortGroupItemsByPrimaryColumn = false;
            this._stepListView.TabIndex = 18;
            this._stepListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._stepListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._stepListView.UseCompatibleStateImageBehavior = false;
            this._stepListView.View = System.Windows.Forms.View.Details;
            this._stepListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._stepListView_CellEditFinishing);
            this._stepListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this._stepListView_CellEditStarting);
            this._stepListView.SelectionChanged += new System.EventHandler(this._stepListView_SelectionChanged);
            // 
            // _colStepStream
            // 
            this._colStepStream.AspectName = "Stream";
            this._colStepStream.AspectToStringFormat = "Stream # {0}";
            this._colStepStream.GroupWithItemCountFormat = "";
            this._colStepStream.GroupWithItemCountSingularFormat = "";
            this._colStepStream.IsEditable = false;
            this._colStepStream.Text = "Stream";
            this._colStepStream.Width = 120;
            // 
            // _colStepOrder
            // 
            this._colStepOrder.AspectName = "Order";
            this._colStepOrder.AspectToStringFormat = "No. {0}";
            this._colStepOrder.Groupable = false;
            this._colStepOrder.IsEditable = false;
            this._colStepOrder.Text = "Order";
            this._colStepOrder.Width = 100;
            // 
            // _colStepDegree
            // 
            this._colStepDegree.AspectName = "ListViewUsedDegree";
            this._colStepDegree.CellEditUseWholeCell = true;
            this._colStepDegree.Groupable = false;
            this._colStepDegree.Text = "Degree";
            this._colStepDegree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colStepDegree.Width = 100;
            // 
            // _colStepInterval
            // 
            this._colStepInterval.AspectName = "Interval";
            this._colStepInterval.CellEditUseWholeCell = true;
            this._colStepInterval.Text = "Interval";
            this._colStepInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colStepInterval.Width = 100;
            // 
            // _stepListContextMenu
            // 
            this._stepListContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._stepListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuEditStepDegree,
            this._mnuEditStepInterval});
            this._stepListContextMenu.Name = "_stepListContextMenu";
            this._stepListContextMenu.Size = new System.Drawing.Size(183, 60);
            // 
            // _mnuEditStepDegree
            // 
            this._mnuEditStepDegree.Enabled = false;
            this._mnuEditStepDegree.Name = "_mnuEditStepDegree";
            this._mnuEditStepDegree.Size = new System.Drawing.Size(182, 28);
            this._mnuEditStepDegree.Text = "Edit Degree";
            this._mnuEditStepDegree.Click += new System.EventHandler(this._mnuEditStepDegree_Click);
            // 
            // _mnuEditStepInterval
            // 
            this._mnuEditStepInterval.Enabled = false;
            this._mnuEditStepInterval.Name = "_mnuEditStepInterval";
            this._mnuEditStepInterval.Size = new System.Drawing.Size(182, 28);
            this._mnuEditStepInterval.Text = "Edit Interval";
            this._mnuEditStepInterval.Click += new System.EventHandler(this._mnuEditStepInterval_Click);
            // 
            // _toolBarStep
            // 
            this._toolBarStep.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarStep.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnEditStepDegree,
            this._btnEditStepInterval});
            this._toolBarStep.Location = new System.Drawing.Point(0, 0);
            this._toolBarStep.Name = "_toolBarStep";
            this._toolBarStep.Size = new System.Drawing.Size(526, 31);
            this._toolBarStep.TabIndex = 19;
            // 
            // _btnEditStepDegree
            // 
            this._btnEditStepDegree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnEditStepDegree.Enabled = false;
            this._btnEditStepDegree.Image = ((System.Drawing.Image)(resources.GetObject("_btnEditStepDegree.Image")));
            this._btnEditStepDegree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnEditStepDegree.Name = "_btnEditStepDegree";
            this._btnEditStepDegree.Size = new System.Drawing.Size(28, 28);
            this._btnEditStepDegree.Text = "Edit Degree";
            this._btnEditStepDegree.Click += new System.EventHandler(this._btnEditStepDegree_Click);
            // 
            // _btnEditStepInterval
            // 
            this._btnEditStepInterval.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnEditStepInterval.Enabled = false;
            this._btnEditStepInterval.Image = ((System.Drawing.Image)(resources.GetObject("_btnEditStepInterval.Image")));
            this._btnEditStepInterval.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnEditStepInterval.Name = "_btnEditStepInterval";
            this._btnEditStepInterval.Size = new System.Drawing.Size(28, 28);
            this._btnEditStepInterval.Text = "Edit Interval";
            this._btnEditStepInterval.Click += new System.EventHandler(this._btnEditStepInterval_Click);
            // 
            // _toolBarAction
            // 
            this._toolBarAction.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAddAction,
            this._btnRemoveAction,
            this._separator301,
            this._btnReorderActionCaption,
            this._btnCopyActionCaption,
            this._separator302,
            this._btnRunAction,
            this._btnGenerateActionDefination});
            this._toolBarAction.Location = new System.Drawing.Point(0, 0);
            this._toolBarAction.Name = "_toolBarAction";
            this._toolBarAction.Size = new System.Drawing.Size(792, 31);
            this._toolBarAction.TabIndex = 0;
            // 
            // _btnAddAction
            // 
            this._btnAddAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuAddActionFromMeasure,
            this._mnuAddActionFromPosition});
            this._btnAddAction.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddAction.Image")));
            this._btnAddAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddAction.Name = "_btnAddAction";
            this._btnAddAction.Size = new System.Drawing.Size(42, 28);
            this._btnAddAction.Text = "Add Action";
            this._btnAddAction.ToolTipText = "Add Action";
            // 
            // _mnuAddActionFromMeasure
            // 
            this._mnuAddActionFromMeasure.Name = "_mnuAddActionFromMeasure";
            this._mnuAddActionFromMeasure.Size = new System.Drawing.Size(214, 30);
            this._mnuAddActionFromMeasure.Text = "From Measure";
            this._mnuAddActionFromMeasure.Click += new System.EventHandler(this._mnuAddActionFromMeasure_Click);
            // 
            // _mnuAddActionFromPosition
            // 
            this._mnuAddActionFromPosition.Name = "_mnuAddActionFromPosition";
            this._mnuAddActionFromPosition.Size = new System.Drawing.Size(214, 30);
            this._mnuAddActionFromPosition.Text = "From Position";
            this._mnuAddActionFromPosition.Click += new System.EventHandler(this._mnuAddActionFromPosition_Click);
            // 
            // _btnRemoveAction
            // 
            this._btnRemoveAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemoveAction.Enabled = false;
            this._btnRemoveAction.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemoveAction.Image")));
            this._btnRemoveAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemoveAction.Name = "_btnRemoveAction";
            this._btnRemoveAction.Size = new System.Drawing.Size(28, 28);
            this._btnRemoveAction.Text = "Remove Action";
            this._btnRemoveAction.Click += new System.EventHandler(this._btnRemoveAction_Click);
            // 
            // _separator301
            // 
            this._separator301.Name = "_separator301";
            this._separator301.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnReorderActionCaption
            // 
            this._btnReorderActionCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnReorderActionCaption.Enabled = false;
            this._btnReorderActionCaption.Image = ((System.Drawing.Image)(resources.GetObject("_btnReorderActionCaption.Image")));
            this._btnReorderActionCaption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnReorderActionCaption.Name = "_btnReorderActionCaption";
            this._btnReorderActionCaption.Size = new System.Drawing.Size(28, 28);
            this._btnReorderActionCaption.Text = "Reorder Caption";
            this._btnReorderActionCaption.Click += new System.EventHandler(this._btnReorderActionCaption_Click);
            // 
            // _btnCopyActionCaption
            // 
            this._btnCopyActionCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnCopyActionCaption.Enabled = false;
            this._btnCopyActionCaption.Image = ((System.Drawing.Image)(resources.GetObject("_btnCopyActionCaption.Image")));
            this._btnCopyActionCaption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnCopyActionCaption.Name = "_btnCopyActionCaption";
            this._btnCopyActionCaption.Size = new System.Drawing.Size(28, 28);
            this._btnCopyActionCaption.Click += new System.EventHandler(this._btnCopyActionCaption_Click);
            // 
            // _separator302
            // 
            this._separator302.Name = "_separator302";
            this._separator302.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnRunAction
            // 
            this._btnRunAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRunAction.Enabled = false;
            this._btnRunAction.Image = ((System.Drawing.Image)(resources.GetObject("_btnRunAction.Image")));
            this._btnRunAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRunAction.Name = "_btnRunAction";
            this._btnRunAction.Size = new System.Drawing.Size(28, 28);
            this._btnRunAction.Text = "Run Action";
            this._btnRunAction.Click += new System.EventHandler(this._btnRunAction_Click);
            // 
            // _btnGenerateActionDefination
            // 
            this._btnGenerateActionDefination.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnGenerateActionDefination.Image = ((System.Drawing.Image)(resources.GetObject("_btnGenerateActionDefination.Image")));
            this._btnGenerateActionDefination.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnGenerateActionDefination.Name = "_btnGenerateActionDefination";
            this._btnGenerateActionDefination.Size = new System.Drawing.Size(28, 28);
            this._btnGenerateActionDefination.Text = "Generate Action Defination";
            this._btnGenerateActionDefination.Click += new System.EventHandler(this._btnGenerateActionDefination_Click);
            // 
            // _pageMacro
            // 
            this._pageMacro.Controls.Add(this._macroSplitContainer);
            this._pageMacro.Controls.Add(this._toolBarMacro);
            this._pageMacro.Location = new System.Drawing.Point(4, 28);
            this._pageMacro.Name = "_pageMacro";
            this._pageMacro.Padding = new System.Windows.Forms.Padding(3);
            this._pageMacro.Size = new System.Drawing.Size(792, 337);
            this._pageMacro.TabIndex = 3;
            this._pageMacro.Text = "Macro";
            this._pageMacro.UseVisualStyleBackColor = true;
            // 
            // _macroSplitContainer
            // 
            this._macroSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._macroSplitContainer.Location = new System.Drawing.Point(3, 34);
            this._macroSplitContainer.Name = "_macroSplitContainer";
            // 
            // _macroSplitContainer.Panel1
            // 
            this._macroSplitContainer.Panel1.Controls.Add(this._macroListView);
            // 
            // _macroSplitContainer.Panel2
            // 
            this._macroSplitContainer.Panel2.Controls.Add(this._commandSplitContainer);
            this._macroSplitContainer.Panel2.Controls.Add(this._toolBarCommand);
            this._macroSplitContainer.Size = new System.Drawing.Size(786, 300);
            this._macroSplitContainer.SplitterDistance = 261;
            this._macroSplitContainer.TabIndex = 1;
            // 
            // _macroListView
            // 
            this._macroListView.AllColumns.Add(this._colMacroCaption);
            this._macroListView.AllColumns.Add(this._colCommandCount);
            this._macroListView.AllColumns.Add(this._colMacroReserved);
            this._macroListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._macroListView.CellEditUseWholeCell = false;
            this._macroListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colMacroCaption,
            this._colCommandCount,
            this._colMacroReserved});
            this._macroListView.ContextMenuStrip = this._macroListContextMenu;
            this._macroListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._macroListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._macroListView.FullRowSelect = true;
            this._macroListView.GridLines = true;
            this._macroListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._macroListView.HideSelection = false;
            this._macroListView.Location = new System.Drawing.Point(0, 0);
            this._macroListView.Name = "_macroListView";
            this._macroListView.SelectColumnsOnRightClick = false;
            this._macroListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._macroListView.Size = new System.Drawing.Size(261, 300);
            this._macroListView.TabIndex = 0;
            this._macroListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._macroListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._macroListView.UseCompatibleStateImageBehavior = false;
            this._macroListView.View = System.Windows.Forms.View.Details;
            this._macroListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._macroListView_CellEditFinishing);
            this._macroListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._macroListView_ItemsChanged);
            this._macroListView.SelectionChanged += new System.EventHandler(this._macroListView_SelectionChanged);
            // 
            // _colMacroCaption
            // 
            this._colMacroCaption.AspectName = "Caption";
            this._colMacroCaption.Groupable = false;
            this._colMacroCaption.Text = "Caption";
            this._colMacroCaption.Width = 200;
            // 
            // _colCommandCount
            // 
            this._colCommandCount.AspectName = "Count";
            this._colCommandCount.Groupable = false;
            this._colCommandCount.IsEditable = false;
            this._colCommandCount.Text = "Count";
            this._colCommandCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _colMacroReserved
            // 
            this._colMacroReserved.AspectName = "IsReserved";
            this._colMacroReserved.CheckBoxes = true;
            this._colMacroReserved.Groupable = false;
            this._colMacroReserved.HeaderCheckBox = true;
            this._colMacroReserved.Text = "Reserved";
            this._colMacroReserved.Width = 120;
            // 
            // _macroListContextMenu
            // 
            this._macroListContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._macroListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuRemoveMacro,
            this._mnuRunMacro,
            this._macroListMenuSeparator,
            this._mnuEditMacroCaption});
            this._macroListContextMenu.Name = "_macroListContextMenu";
            this._macroListContextMenu.Size = new System.Drawing.Size(209, 94);
            // 
            // _mnuRemoveMacro
            // 
            this._mnuRemoveMacro.Enabled = false;
            this._mnuRemoveMacro.Name = "_mnuRemoveMacro";
            this._mnuRemoveMacro.Size = new System.Drawing.Size(208, 28);
            this._mnuRemoveMacro.Text = "Remove Macro";
            this._mnuRemoveMacro.Click += new System.EventHandler(this._mnuRemoveMacro_Click);
            // 
            // _mnuRunMacro
            // 
            this._mnuRunMacro.Enabled = false;
            this._mnuRunMacro.Name = "_mnuRunMacro";
            this._mnuRunMacro.Size = new System.Drawing.Size(208, 28);
            this._mnuRunMacro.Text = "Run Macro";
            this._mnuRunMacro.Click += new System.EventHandler(this._mnuRunMacro_Click);
            // 
            // _macroListMenuSeparator
            // 
            this._macroListMenuSeparator.Name = "_macroListMenuSeparator";
            this._macroListMenuSeparator.Size = new System.Drawing.Size(205, 6);
            // 
            // _mnuEditMacroCaption
            // 
            this._mnuEditMacroCaption.Enabled = false;
            this._mnuEditMacroCaption.Name = "_mnuEditMacroCaption";
            this._mnuEditMacroCaption.Size = new System.Drawing.Size(208, 28);
            this._mnuEditMacroCaption.Text = "Edit Caption";
            this._mnuEditMacroCaption.Click += new System.EventHandler(this._mnuEditMacroCaption_Click);
            // 
            // _commandSplitContainer
            // 
            this._commandSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commandSplitContainer.Location = new System.Drawing.Point(0, 31);
            this._commandSplitContainer.Name = "_commandSplitContainer";
            this._commandSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _commandSplitContainer.Panel1
            // 
            this._commandSplitContainer.Panel1.Controls.Add(this._commandListView);
            // 
            // _commandSplitContainer.Panel2
            // 
            this._commandSplitContainer.Panel2.Controls.Add(this._subcommandListView);
            this._commandSplitContainer.Size = new System.Drawing.Size(521, 269);
            this._commandSplitContainer.SplitterDistance = 193;
            this._commandSplitContainer.TabIndex = 2;
            // 
            // _commandListView
            // 
            this._commandListView.AllColumns.Add(this._colCommandCaption);
            this._commandListView.AllColumns.Add(this._colCurrentLoop);
            this._commandListView.AllColumns.Add(this._colMacroLoop);
            this._commandListView.AllColumns.Add(this._colCommandProcessRatio);
            this._commandListView.AllColumns.Add(this._colCommandDesc);
            this._commandListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._commandListView.CellEditUseWholeCell = false;
            this._commandListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colCommandCaption,
            this._colCurrentLoop,
            this._colMacroLoop,
            this._colCommandProcessRatio,
            this._colCommandDesc});
            this._commandListView.ContextMenuStrip = this._commandListContextMenu;
            this._commandListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._commandListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commandListView.FullRowSelect = true;
            this._commandListView.GridLines = true;
            this._commandListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._commandListView.HideSelection = false;
            this._commandListView.Location = new System.Drawing.Point(0, 0);
            this._commandListView.Name = "_commandListView";
            this._commandListView.SelectColumnsOnRightClick = false;
            this._commandListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._commandListView.Size = new System.Drawing.Size(521, 193);
            this._commandListView.TabIndex = 0;
            this._commandListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._commandListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._commandListView.UseCompatibleStateImageBehavior = false;
            this._commandListView.View = System.Windows.Forms.View.Details;
            this._commandListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._commandListView_CellEditFinishing);
            this._commandListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this._commandListView_CellEditStarting);
            this._commandListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._commandListView_ItemsChanged);
            this._commandListView.SelectionChanged += new System.EventHandler(this._commandListView_SelectionChanged);
            this._commandListView.Leave += new System.EventHandler(this._commandListView_Leave);
            // 
            // _colCommandCaption
            // 
            this._colCommandCaption.AspectName = "Caption";
            this._colCommandCaption.Groupable = false;
            this._colCommandCaption.IsEditable = false;
            this._colCommandCaption.Text = "Caption";
            this._colCommandCaption.Width = 200;
            // 
            // _colCurrentLoop
            // 
            this._colCurrentLoop.AspectName = "CurrentLoop";
            this._colCurrentLoop.IsEditable = false;
            this._colCurrentLoop.Text = "Cur. Loop";
            this._colCurrentLoop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colCurrentLoop.Width = 80;
            // 
            // _colMacroLoop
            // 
            this._colMacroLoop.AspectName = "LoopTimes";
            this._colMacroLoop.CellEditUseWholeCell = true;
            this._colMacroLoop.Text = "Loops";
            this._colMacroLoop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colMacroLoop.Width = 80;
            // 
            // _colCommandProcessRatio
            // 
            this._colCommandProcessRatio.AspectName = "ProcessRatio";
            this._colCommandProcessRatio.CellEditUseWholeCell = true;
            this._colCommandProcessRatio.Text = "Ratio(%)";
            this._colCommandProcessRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colCommandProcessRatio.Width = 100;
            // 
            // _colCommandDesc
            // 
            this._colCommandDesc.AspectName = "Description";
            this._colCommandDesc.Groupable = false;
            this._colCommandDesc.IsEditable = false;
            this._colCommandDesc.Text = "Description";
            this._colCommandDesc.Width = 500;
            // 
            // _commandListContextMenu
            // 
            this._commandListContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._commandListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuRemoveCommand,
            this._mnuAscendCommand,
            this._mnuDescendCommand,
            this._commandListMenuSeparator,
            this._mnuEditLoopTimes,
            this._mnuEditProcessRatio,
            this._mnuEditCommandInterval,
            this._commandListMenuSeparator2,
            this._mnuStepAction});
            this._commandListContextMenu.Name = "_commandListContextMenu";
            this._commandListContextMenu.Size = new System.Drawing.Size(277, 212);
            // 
            // _mnuRemoveCommand
            // 
            this._mnuRemoveCommand.Enabled = false;
            this._mnuRemoveCommand.Name = "_mnuRemoveCommand";
            this._mnuRemoveCommand.Size = new System.Drawing.Size(276, 28);
            this._mnuRemoveCommand.Text = "Remove Command";
            this._mnuRemoveCommand.Click += new System.EventHandler(this._mnuRemoveCommand_Click);
            // 
            // _mnuAscendCommand
            // 
            this._mnuAscendCommand.Enabled = false;
            this._mnuAscendCommand.Name = "_mnuAscendCommand";
            this._mnuAscendCommand.Size = new System.Drawing.Size(276, 28);
            this._mnuAscendCommand.Text = "Ascend Command";
            this._mnuAscendCommand.Click += new System.EventHandler(this._mnuAscendCommand_Click);
            // 
            // _mnuDescendCommand
            // 
            this._mnuDescendCommand.Enabled = false;
            this._mnuDescendCommand.Name = "_mnuDescendCommand";
            this._mnuDescendCommand.Size = new System.Drawing.Size(276, 28);
            this._mnuDescendCommand.Text = "Descend Command";
            this._mnuDescendCommand.Click += new System.EventHandler(this._mnuDescendCommand_Click);
            // 
            // _commandListMenuSeparator
            // 
            this._commandListMenuSeparator.Name = "_commandListMenuSeparator";
            this._commandListMenuSeparator.Size = new System.Drawing.Size(273, 6);
            // 
            // _mnuEditLoopTimes
            // 
            this._mnuEditLoopTimes.Enabled = false;
            this._mnuEditLoopTimes.Name = "_mnuEditLoopTimes";
            this._mnuEditLoopTimes.Size = new System.Drawing.Size(276, 28);
            this._mnuEditLoopTimes.Text = "Edit Loop Times";
            this._mnuEditLoopTimes.Click += new System.EventHandler(this._mnuEditLoopTimes_Click);
            // 
            // _mnuEditProcessRatio
            // 
            this._mnuEditProcessRatio.Enabled = false;
            this._mnuEditProcessRatio.Name = "_mnuEditProcessRatio";
            this._mnuEditProcessRatio.Size = new System.Drawing.Size(276, 28);
            this._mnuEditProcessRatio.Text = "Edit Process Ratio";
            this._mnuEditProcessRatio.Click += new System.EventHandler(this._mnuEditProcessRatio_Click);
            // 
            // _mnuEditCommandInterval
            // 
            this._mnuEditCommandInterval.Enabled = false;
            this._mnuEditCommandInterval.Name = "_mnuEditCommandInterval";
            this._mnuEditCommandInterval.Size = new System.Drawing.Size(276, 28);
            this._mnuEditCommandInterval.Text = "Edit Command Intraval";
            this._mnuEditCommandInterval.Click += new System.EventHandler(this._mnuEditDelayInterval_Click);
            // 
            // _commandListMenuSeparator2
            // 
            this._commandListMenuSeparator2.Name = "_commandListMenuSeparator2";
            this._commandListMenuSeparator2.Size = new System.Drawing.Size(273, 6);
            // 
            // _mnuStepAction
            // 
            this._mnuStepAction.Enabled = false;
            this._mnuStepAction.Name = "_mnuStepAction";
            this._mnuStepAction.Size = new System.Drawing.Size(276, 28);
            this._mnuStepAction.Text = "Step Action";
            this._mnuStepAction.Click += new System.EventHandler(this._mnuStepAction_Click);
            // 
            // _subcommandListView
            // 
            this._subcommandListView.AllColumns.Add(this._colSubcommandCaption);
            this._subcommandListView.AllColumns.Add(this._colSubcommandProcessRatio);
            this._subcommandListView.AllColumns.Add(this._colSubcommandDesc);
            this._subcommandListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._subcommandListView.CellEditUseWholeCell = false;
            this._subcommandListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colSubcommandCaption,
            this._colSubcommandProcessRatio,
            this._colSubcommandDesc});
            this._subcommandListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._subcommandListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._subcommandListView.FullRowSelect = true;
            this._subcommandListView.GridLines = true;
            this._subcommandListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._subcommandListView.HideSelection = false;
            this._subcommandListView.Location = new System.Drawing.Point(0, 0);
            this._subcommandListView.Name = "_subcommandListView";
            this._subcommandListView.SelectColumnsOnRightClick = false;
            this._subcommandListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._subcommandListView.Size = new System.Drawing.Size(521, 72);
            this._subcommandListView.TabIndex = 1;
            this._subcommandListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._subcommandListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._subcommandListView.UseCompatibleStateImageBehavior = false;
            this._subcommandListView.View = System.Windows.Forms.View.Details;
            this._subcommandListView.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this._subcommandListView_CellEditFinished);
            this._subcommandListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._subcommandListView_CellEditFinishing);
            this._subcommandListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this._subcommandListView_CellEditStarting);
            // 
            // _colSubcommandCaption
            // 
            this._colSubcommandCaption.AspectName = "Caption";
            this._colSubcommandCaption.Groupable = false;
            this._colSubcommandCaption.IsEditable = false;
            this._colSubcommandCaption.Text = "Caption";
            this._colSubcommandCaption.Width = 200;
            // 
            // _colSubcommandProcessRatio
            // 
            this._colSubcommandProcessRatio.AspectName = "ProcessRatio";
            this._colSubcommandProcessRatio.CellEditUseWholeCell = true;
            this._colSubcommandProcessRatio.Text = "Ratio(%)";
            this._colSubcommandProcessRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colSubcommandProcessRatio.Width = 100;
            // 
            // _colSubcommandDesc
            // 
            this._colSubcommandDesc.AspectName = "Description";
            this._colSubcommandDesc.Groupable = false;
            this._colSubcommandDesc.IsEditable = false;
            this._colSubcommandDesc.Text = "Description";
            this._colSubcommandDesc.Width = 500;
            // 
            // _toolBarCommand
            // 
            this._toolBarCommand.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAddCommand,
            this._btnRemoveCommand,
            this._separator501,
            this._btnAscendCommand,
            this._btnDescendCommand,
            this._separator502,
            this._btnStepAction});
            this._toolBarCommand.Location = new System.Drawing.Point(0, 0);
            this._toolBarCommand.Name = "_toolBarCommand";
            this._toolBarCommand.Size = new System.Drawing.Size(521, 31);
            this._toolBarCommand.TabIndex = 1;
            // 
            // _btnAddCommand
            // 
            this._btnAddCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddCommand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuAddActionCommand,
            this._mnuAddMacroCommand,
            this._mnuAddDelayCommand,
            this._mnuAddReleaseCommand,
            this._mnuAddStopCommand});
            this._btnAddCommand.Enabled = false;
            this._btnAddCommand.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddCommand.Image")));
            this._btnAddCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddCommand.Name = "_btnAddCommand";
            this._btnAddCommand.Size = new System.Drawing.Size(42, 28);
            this._btnAddCommand.Text = "Add Command";
            // 
            // _mnuAddActionCommand
            // 
            this._mnuAddActionCommand.Name = "_mnuAddActionCommand";
            this._mnuAddActionCommand.Size = new System.Drawing.Size(196, 30);
            this._mnuAddActionCommand.Text = "Add Action";
            this._mnuAddActionCommand.Click += new System.EventHandler(this._mnuAddActionCommand_Click);
            // 
            // _mnuAddMacroCommand
            // 
            this._mnuAddMacroCommand.Name = "_mnuAddMacroCommand";
            this._mnuAddMacroCommand.Size = new System.Drawing.Size(196, 30);
            this._mnuAddMacroCommand.Text = "Add Macro";
            this._mnuAddMacroCommand.Click += new System.EventHandler(this._mnuAddMacroCommand_Click);
            // 
            // _mnuAddDelayCommand
            // 
            this._mnuAddDelayCommand.Name = "_mnuAddDelayCommand";
            this._mnuAddDelayCommand.Size = new System.Drawing.Size(196, 30);
            this._mnuAddDelayCommand.Text = "Add Delay";
            this._mnuAddDelayCommand.Click += new System.EventHandler(this._mnuAddDelayCommand_Click);
            // 
            // _mnuAddReleaseCommand
            // 
            this._mnuAddReleaseCommand.Enabled = false;
            this._mnuAddReleaseCommand.Name = "_mnuAddReleaseCommand";
            this._mnuAddReleaseCommand.Size = new System.Drawing.Size(196, 30);
            this._mnuAddReleaseCommand.Text = "Add Release";
            this._mnuAddReleaseCommand.Click += new System.EventHandler(this._mnuAddReleaseCommand_Click);
            // 
            // _mnuAddStopCommand
            // 
            this._mnuAddStopCommand.Enabled = false;
            this._mnuAddStopCommand.Name = "_mnuAddStopCommand";
            this._mnuAddStopCommand.Size = new System.Drawing.Size(196, 30);
            this._mnuAddStopCommand.Text = "Add Stop";
            this._mnuAddStopCommand.Click += new System.EventHandler(this._mnuAddStopCommand_Click);
            // 
            // _btnRemoveCommand
            // 
            this._btnRemoveCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemoveCommand.Enabled = false;
            this._btnRemoveCommand.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemoveCommand.Image")));
            this._btnRemoveCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemoveCommand.Name = "_btnRemoveCommand";
            this._btnRemoveCommand.Size = new System.Drawing.Size(28, 28);
            this._btnRemoveCommand.Text = "Remove Command";
            this._btnRemoveCommand.Click += new System.EventHandler(this._btnRemoveCommand_Click);
            // 
            // _separator501
            // 
            this._separator501.Name = "_separator501";
            this._separator501.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnAscendCommand
            // 
            this._btnAscendCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAscendCommand.Enabled = false;
            this._btnAscendCommand.Image = ((System.Drawing.Image)(resources.GetObject("_btnAscendCommand.Image")));
            this._btnAscendCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAscendCommand.Name = "_btnAscendCommand";
            this._btnAscendCommand.Size = new System.Drawing.Size(28, 28);
            this._btnAscendCommand.Text = "Ascend Command";
            this._btnAscendCommand.Click += new System.EventHandler(this._btnAscendCommand_Click);
            // 
            // _btnDescendCommand
            // 
            this._btnDescendCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnDescendCommand.Enabled = false;
            this._btnDescendCommand.Image = ((System.Drawing.Image)(resources.GetObject("_btnDescendCommand.Image")));
            this._btnDescendCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnDescendCommand.Name = "_btnDescendCommand";
            this._btnDescendCommand.Size = new System.Drawing.Size(28, 28);
            this._btnDescendCommand.Text = "Descend Command";
            this._btnDescendCommand.Click += new System.EventHandler(this._btnDescendCommand_Click);
            // 
            // _separator502
            // 
            this._separator502.Name = "_separator502";
            this._separator502.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnStepAction
            // 
            this._btnStepAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStepAction.Enabled = false;
            this._btnStepAction.Image = ((System.Drawing.Image)(resources.GetObject("_btnStepAction.Image")));
            this._btnStepAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStepAction.Name = "_btnStepAction";
            this._btnStepAction.Size = new System.Drawing.Size(28, 28);
            this._btnStepAction.Click += new System.EventHandler(this._btnStepAction_Click);
            // 
            // _toolBarMacro
            // 
            this._toolBarMacro.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarMacro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAddMacro,
            this._btnRemoveMacro,
            this._btnReorderMacroCaption,
            this._separator401,
            this._btnRunMacro,
            this._btnPauseMacro,
            this._btnStopMacro,
            this._btnGenerateMacroDefination});
            this._toolBarMacro.Location = new System.Drawing.Point(3, 3);
            this._toolBarMacro.Name = "_toolBarMacro";
            this._toolBarMacro.Size = new System.Drawing.Size(786, 31);
            this._toolBarMacro.TabIndex = 0;
            // 
            // _btnAddMacro
            // 
            this._btnAddMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddMacro.Image")));
            this._btnAddMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddMacro.Name = "_btnAddMacro";
            this._btnAddMacro.Size = new System.Drawing.Size(28, 28);
            this._btnAddMacro.Text = "Add Macro";
            this._btnAddMacro.Click += new System.EventHandler(this._btnAddMacro_Click);
            // 
            // _btnRemoveMacro
            // 
            this._btnRemoveMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemoveMacro.Enabled = false;
            this._btnRemoveMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemoveMacro.Image")));
            this._btnRemoveMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemoveMacro.Name = "_btnRemoveMacro";
            this._btnRemoveMacro.Size = new System.Drawing.Size(28, 28);
            this._btnRemoveMacro.Text = "Remove Macro";
            this._btnRemoveMacro.Click += new System.EventHandler(this._btnRemoveMacro_Click);
            // 
            // _btnReorderMacroCaption
            // 
            this._btnReorderMacroCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnReorderMacroCaption.Enabled = false;
            this._btnReorderMacroCaption.Image = ((System.Drawing.Image)(resources.GetObject("_btnReorderMacroCaption.Image")));
            this._btnReorderMacroCaption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnReorderMacroCaption.Name = "_btnReorderMacroCaption";
            this._btnReorderMacroCaption.Size = new System.Drawing.Size(28, 28);
            this._btnReorderMacroCaption.Text = "Reorder Caption";
            this._btnReorderMacroCaption.Click += new System.EventHandler(this._btnReorderMacroCaption_Click);
            // 
            // _separator401
            // 
            this._separator401.Name = "_separator401";
            this._separator401.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnRunMacro
            // 
            this._btnRunMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRunMacro.Enabled = false;
            this._btnRunMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnRunMacro.Image")));
            this._btnRunMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRunMacro.Name = "_btnRunMacro";
            this._btnRunMacro.Size = new System.Drawing.Size(28, 28);
            this._btnRunMacro.Text = "Run Macro";
            this._btnRunMacro.Click += new System.EventHandler(this._btnRunMacro_Click);
            // 
            // _btnPauseMacro
            // 
            this._btnPauseMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnPauseMacro.Enabled = false;
            this._btnPauseMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnPauseMacro.Image")));
            this._btnPauseMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnPauseMacro.Name = "_btnPauseMacro";
            this._btnPauseMacro.Size = new System.Drawing.Size(28, 28);
            this._btnPauseMacro.Text = "Pause Macro";
            this._btnPauseMacro.Click += new System.EventHandler(this._btnPauseMacro_Click);
            // 
            // _btnStopMacro
            // 
            this._btnStopMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStopMacro.Enabled = false;
            this._btnStopMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnStopMacro.Image")));
            this._btnStopMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStopMacro.Name = "_btnStopMacro";
            this._btnStopMacro.Size = new System.Drawing.Size(28, 28);
            this._btnStopMacro.Text = "Stop Macro";
            this._btnStopMacro.Click += new System.EventHandler(this._btnStopMacro_Click);
            // 
            // _btnGenerateMacroDefination
            // 
            this._btnGenerateMacroDefination.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnGenerateMacroDefination.Image = ((System.Drawing.Image)(resources.GetObject("_btnGenerateMacroDefination.Image")));
            this._btnGenerateMacroDefination.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnGenerateMacroDefination.Name = "_btnGenerateMacroDefination";
            this._btnGenerateMacroDefination.Size = new System.Drawing.Size(28, 28);
            this._btnGenerateMacroDefination.Text = "Generate Macro Defination";
            this._btnGenerateMacroDefination.Click += new System.EventHandler(this._btnGenerateMacroDefination_Click);
            // 
            // _pageControl
            // 
            this._pageControl.Controls.Add(this._controlSplitContainer);
            this._pageControl.Controls.Add(this._toolBarControl);
            this._pageControl.Location = new System.Drawing.Point(4, 28);
            this._pageControl.Name = "_pageControl";
            this._pageControl.Padding = new System.Windows.Forms.Padding(3);
            this._pageControl.Size = new System.Drawing.Size(792, 337);
            this._pageControl.TabIndex = 4;
            this._pageControl.Text = "Control";
            this._pageControl.UseVisualStyleBackColor = true;
            // 
            // _controlSplitContainer
            // 
            this._controlSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._controlSplitContainer.Location = new System.Drawing.Point(3, 34);
            this._controlSplitContainer.Name = "_controlSplitContainer";
            // 
            // _controlSplitContainer.Panel1
            // 
            this._controlSplitContainer.Panel1.Controls.Add(this._joystickTableListView);
            // 
            // _controlSplitContainer.Panel2
            // 
            this._controlSplitContainer.Panel2.Controls.Add(this._buttonListView);
            this._controlSplitContainer.Panel2.Controls.Add(this._toolBarButton);
            this._controlSplitContainer.Size = new System.Drawing.Size(786, 300);
            this._controlSplitContainer.SplitterDistance = 261;
            this._controlSplitContainer.TabIndex = 1;
            // 
            // _joystickTableListView
            // 
            this._joystickTableListView.AllColumns.Add(this._colTableCaption);
            this._joystickTableListView.AllColumns.Add(this._colButtonCount);
            this._joystickTableListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._joystickTableListView.CellEditUseWholeCell = false;
            this._joystickTableListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colTableCaption,
            this._colButtonCount});
            this._joystickTableListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._joystickTableListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._joystickTableListView.FullRowSelect = true;
            this._joystickTableListView.GridLines = true;
            this._joystickTableListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._joystickTableListView.HideSelection = false;
            this._joystickTableListView.Location = new System.Drawing.Point(0, 0);
            this._joystickTableListView.Name = "_joystickTableListView";
            this._joystickTableListView.SelectColumnsOnRightClick = false;
            this._joystickTableListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._joystickTableListView.Size = new System.Drawing.Size(261, 300);
            this._joystickTableListView.TabIndex = 1;
            this._joystickTableListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._joystickTableListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._joystickTableListView.UseCompatibleStateImageBehavior = false;
            this._joystickTableListView.View = System.Windows.Forms.View.Details;
            this._joystickTableListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._joystickTableListView_CellEditFinishing);
            this._joystickTableListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._joystickTableListView_ItemsChanged);
            this._joystickTableListView.SelectionChanged += new System.EventHandler(this._joystickTableListView_SelectionChanged);
            // 
            // _colTableCaption
            // 
            this._colTableCaption.AspectName = "TableCaption";
            this._colTableCaption.Groupable = false;
            this._colTableCaption.Text = "Caption";
            this._colTableCaption.Width = 300;
            // 
            // _colButtonCount
            // 
            this._colButtonCount.AspectName = "UIButtonCount";
            this._colButtonCount.Groupable = false;
            this._colButtonCount.IsEditable = false;
            this._colButtonCount.Text = "Button Count";
            this._colButtonCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colButtonCount.Width = 120;
            // 
            // _buttonListView
            // 
            this._buttonListView.AllColumns.Add(this._colButtonCaption);
            this._buttonListView.AllColumns.Add(this._colButtonPressMacro);
            this._buttonListView.AllColumns.Add(this._colButtonLongPressMacro);
            this._buttonListView.AllColumns.Add(this._colButtonUpMacro);
            this._buttonListView.AllColumns.Add(this._colUninterruptible);
            this._buttonListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._buttonListView.CellEditUseWholeCell = false;
            this._buttonListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colButtonCaption,
            this._colButtonPressMacro,
            this._colButtonLongPressMacro,
            this._colButtonUpMacro,
            this._colUninterruptible});
            this._buttonListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._buttonListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonListView.FullRowSelect = true;
            this._buttonListView.GridLines = true;
            this._buttonListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._buttonListView.HideSelection = false;
            this._buttonListView.Location = new System.Drawing.Point(0, 31);
            this._buttonListView.MultiSelect = false;
            this._buttonListView.Name = "_buttonListView";
            this._buttonListView.SelectColumnsOnRightClick = false;
            this._buttonListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this._buttonListView.Size = new System.Drawing.Size(521, 269);
            this._buttonListView.TabIndex = 1;
            this._buttonListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._buttonListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._buttonListView.UseCellFormatEvents = true;
            this._buttonListView.UseCompatibleStateImageBehavior = false;
            this._buttonListView.View = System.Windows.Forms.View.Details;
            this._buttonListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this._buttonListView_CellEditFinishing);
            this._buttonListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this._buttonListView_CellEditStarting);
            this._buttonListView.FormatCell += new System.EventHandler<BrightIdeasSoftware.FormatCellEventArgs>(this._buttonListView_FormatCell);
            this._buttonListView.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this._buttonListView_ItemsChanged);
            this._buttonListView.SelectionChanged += new System.EventHandler(this._buttonListView_SelectionChanged);
            // 
            // _colButtonCaption
            // 
            this._colButtonCaption.AspectName = "ButtonCaption";
            this._colButtonCaption.Groupable = false;
            this._colButtonCaption.IsEditable = false;
            this._colButtonCaption.Sortable = false;
            this._colButtonCaption.Text = "Caption";
            this._colButtonCaption.Width = 200;
            // 
            // _colButtonPressMacro
            // 
            this._colButtonPressMacro.AspectName = "";
            this._colButtonPressMacro.DisplayIndex = 2;
            this._colButtonPressMacro.Groupable = false;
            this._colButtonPressMacro.Sortable = false;
            this._colButtonPressMacro.Text = "Button Press";
            this._colButtonPressMacro.Width = 150;
            // 
            // _colButtonLongPressMacro
            // 
            this._colButtonLongPressMacro.AspectName = "";
            this._colButtonLongPressMacro.DisplayIndex = 3;
            this._colButtonLongPressMacro.Groupable = false;
            this._colButtonLongPressMacro.Sortable = false;
            this._colButtonLongPressMacro.Text = "Button Long Press";
            this._colButtonLongPressMacro.Width = 150;
            // 
            // _colButtonUpMacro
            // 
            this._colButtonUpMacro.AspectName = "";
            this._colButtonUpMacro.DisplayIndex = 4;
            this._colButtonUpMacro.Groupable = false;
            this._colButtonUpMacro.Sortable = false;
            this._colButtonUpMacro.Text = "Button Up";
            this._colButtonUpMacro.Width = 150;
            // 
            // _colUninterruptible
            // 
            this._colUninterruptible.AspectName = "IsUninterruptible";
            this._colUninterruptible.CheckBoxes = true;
            this._colUninterruptible.DisplayIndex = 1;
            this._colUninterruptible.Groupable = false;
            this._colUninterruptible.Sortable = false;
            this._colUninterruptible.Text = "Uninterruptible";
            this._colUninterruptible.Width = 150;
            // 
            // _toolBarButton
            // 
            this._toolBarButton.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnEditButtonPressMacro,
            this._btnEditButtonLongPressMacro,
            this._btnEditButtonUpMacro,
            this._separator801,
            this._btnAddPS2Button,
            this._btnRemovePS2Button});
            this._toolBarButton.Location = new System.Drawing.Point(0, 0);
            this._toolBarButton.Name = "_toolBarButton";
            this._toolBarButton.Size = new System.Drawing.Size(521, 31);
            this._toolBarButton.TabIndex = 0;
            this._toolBarButton.Text = "toolStrip1";
            // 
            // _btnEditButtonPressMacro
            // 
            this._btnEditButtonPressMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnEditButtonPressMacro.Enabled = false;
            this._btnEditButtonPressMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnEditButtonPressMacro.Image")));
            this._btnEditButtonPressMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnEditButtonPressMacro.Name = "_btnEditButtonPressMacro";
            this._btnEditButtonPressMacro.Size = new System.Drawing.Size(28, 28);
            this._btnEditButtonPressMacro.Text = "Edit Button Press Macro";
            this._btnEditButtonPressMacro.Click += new System.EventHandler(this._btnEditButtonPressMacro_Click);
            // 
            // _btnEditButtonLongPressMacro
            // 
            this._btnEditButtonLongPressMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnEditButtonLongPressMacro.Enabled = false;
            this._btnEditButtonLongPressMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnEditButtonLongPressMacro.Image")));
            this._btnEditButtonLongPressMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnEditButtonLongPressMacro.Name = "_btnEditButtonLongPressMacro";
            this._btnEditButtonLongPressMacro.Size = new System.Drawing.Size(28, 28);
            this._btnEditButtonLongPressMacro.Text = "Edit Button Long Press Macro";
            this._btnEditButtonLongPressMacro.Click += new System.EventHandler(this._btnEditButtonLongPressMacro_Click);
            // 
            // _btnEditButtonUpMacro
            // 
            this._btnEditButtonUpMacro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnEditButtonUpMacro.Enabled = false;
            this._btnEditButtonUpMacro.Image = ((System.Drawing.Image)(resources.GetObject("_btnEditButtonUpMacro.Image")));
            this._btnEditButtonUpMacro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnEditButtonUpMacro.Name = "_btnEditButtonUpMacro";
            this._btnEditButtonUpMacro.Size = new System.Drawing.Size(28, 28);
            this._btnEditButtonUpMacro.Text = "Edit Button Up Macro";
            this._btnEditButtonUpMacro.Click += new System.EventHandler(this._btnEditButtonUpMacro_Click);
            // 
            // _separator801
            // 
            this._separator801.Name = "_separator801";
            this._separator801.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnAddPS2Button
            // 
            this._btnAddPS2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddPS2Button.Enabled = false;
            this._btnAddPS2Button.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddPS2Button.Image")));
            this._btnAddPS2Button.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddPS2Button.Name = "_btnAddPS2Button";
            this._btnAddPS2Button.Size = new System.Drawing.Size(28, 28);
            this._btnAddPS2Button.Text = "Add PS2 Button";
            this._btnAddPS2Button.Click += new System.EventHandler(this._btnAddPS2Button_Click);
            // 
            // _btnRemovePS2Button
            // 
            this._btnRemovePS2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemovePS2Button.Enabled = false;
            this._btnRemovePS2Button.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemovePS2Button.Image")));
            this._btnRemovePS2Button.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemovePS2Button.Name = "_btnRemovePS2Button";
            this._btnRemovePS2Button.Size = new System.Drawing.Size(28, 28);
            this._btnRemovePS2Button.Text = "Remove PS2 Button";
            this._btnRemovePS2Button.Click += new System.EventHandler(this._btnRemovePS2Button_Click);
            // 
            // _toolBarControl
            // 
            this._toolBarControl.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._cboJoystickTempleteLib,
            this._btnAddJoystickTable,
            this._btnRemoveJoystickTable,
            this._separator601,
            this._btnExportData,
            this._btnImportData});
            this._toolBarControl.Location = new System.Drawing.Point(3, 3);
            this._toolBarControl.Name = "_toolBarControl";
            this._toolBarControl.Size = new System.Drawing.Size(786, 31);
            this._toolBarControl.TabIndex = 0;
            this._toolBarControl.Text = "toolStrip1";
            // 
            // _cboJoystickTempleteLib
            // 
            this._cboJoystickTempleteLib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboJoystickTempleteLib.DropDownWidth = 200;
            this._cboJoystickTempleteLib.Name = "_cboJoystickTempleteLib";
            this._cboJoystickTempleteLib.Size = new System.Drawing.Size(200, 31);
            // 
            // _btnAddJoystickTable
            // 
            this._btnAddJoystickTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddJoystickTable.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddJoystickTable.Image")));
            this._btnAddJoystickTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAddJoystickTable.Name = "_btnAddJoystickTable";
            this._btnAddJoystickTable.Size = new System.Drawing.Size(28, 28);
            this._btnAddJoystickTable.Text = "Add Joystick Table";
            this._btnAddJoystickTable.Click += new System.EventHandler(this._btnAddJoystickTable_Click);
            // 
            // _btnRemoveJoystickTable
            // 
            this._btnRemoveJoystickTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemoveJoystickTable.Enabled = false;
            this._btnRemoveJoystickTable.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemoveJoystickTable.Image")));
            this._btnRemoveJoystickTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemoveJoystickTable.Name = "_btnRemoveJoystickTable";
            this._btnRemoveJoystickTable.Size = new System.Drawing.Size(28, 28);
            this._btnRemoveJoystickTable.Text = "Remove Joystick Table";
            this._btnRemoveJoystickTable.Click += new System.EventHandler(this._btnRemoveJoystickTable_Click);
            // 
            // _separator601
            // 
            this._separator601.Name = "_separator601";
            this._separator601.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnExportData
            // 
            this._btnExportData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnExportData.Enabled = false;
            this._btnExportData.Image = ((System.Drawing.Image)(resources.GetObject("_btnExportData.Image")));
            this._btnExportData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnExportData.Name = "_btnExportData";
            this._btnExportData.Size = new System.Drawing.Size(28, 28);
            this._btnExportData.Text = "Export Data";
            this._btnExportData.Click += new System.EventHandler(this._btnExportData_Click);
            // 
            // _btnImportData
            // 
            this._btnImportData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnImportData.Image = ((System.Drawing.Image)(resources.GetObject("_btnImportData.Image")));
            this._btnImportData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnImportData.Name = "_btnImportData";
            this._btnImportData.Size = new System.Drawing.Size(28, 28);
            this._btnImportData.Text = "Import Data";
            this._btnImportData.Click += new System.EventHandler(this._btnImportData_Click);
            // 
            // _toolBarMain
            // 
            this._toolBarMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnStart,
            this._btnStop,
            this._separator001,
            this._mnuAngleUnit,
            this._cboServoSpeed,
            this._separator002,
            this._btnNewProject,
            this._btnOpenProject,
            this._btnSaveProject,
            this._txtProjectName});
            this._toolBarMain.Location = new System.Drawing.Point(0, 0);
            this._toolBarMain.Name = "_toolBarMain";
            this._toolBarMain.Size = new System.Drawing.Size(800, 31);
            this._toolBarMain.TabIndex = 3;
            // 
            // _btnStart
            // 
            this._btnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStart.Image = ((System.Drawing.Image)(resources.GetObject("_btnStart.Image")));
            this._btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(28, 28);
            this._btnStart.Text = "Start Serial Port";
            this._btnStart.Click += new System.EventHandler(this._btnStart_Click);
            // 
            // _btnStop
            // 
            this._btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStop.Image = ((System.Drawing.Image)(resources.GetObject("_btnStop.Image")));
            this._btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(28, 28);
            this._btnStop.Text = "Stop Serial Port";
            this._btnStop.Click += new System.EventHandler(this._btnStop_Click);
            // 
            // _separator001
            // 
            this._separator001.Name = "_separator001";
            this._separator001.Size = new System.Drawing.Size(6, 31);
            // 
            // _mnuAngleUnit
            // 
            this._mnuAngleUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._mnuAngleUnit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuAngleUnitDegree,
            this._mnuAngleUnitAdc});
            this._mnuAngleUnit.Image = ((System.Drawing.Image)(resources.GetObject("_mnuAngleUnit.Image")));
            this._mnuAngleUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._mnuAngleUnit.Name = "_mnuAngleUnit";
            this._mnuAngleUnit.Size = new System.Drawing.Size(42, 28);
            this._mnuAngleUnit.Text = "Angle Unit";
            // 
            // _mnuAngleUnitDegree
            // 
            this._mnuAngleUnitDegree.Checked = true;
            this._mnuAngleUnitDegree.CheckState = System.Windows.Forms.CheckState.Checked;
            this._mnuAngleUnitDegree.Name = "_mnuAngleUnitDegree";
            this._mnuAngleUnitDegree.Size = new System.Drawing.Size(154, 30);
            this._mnuAngleUnitDegree.Text = "Degree";
            this._mnuAngleUnitDegree.Click += new System.EventHandler(this._mnuAngleUnitDegree_Click);
            // 
            // _mnuAngleUnitAdc
            // 
            this._mnuAngleUnitAdc.Name = "_mnuAngleUnitAdc";
            this._mnuAngleUnitAdc.Size = new System.Drawing.Size(154, 30);
            this._mnuAngleUnitAdc.Text = "ADC";
            this._mnuAngleUnitAdc.Click += new System.EventHandler(this._mnuAngleUnitAdc_Click);
            // 
            // _cboServoSpeed
            // 
            this._cboServoSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboServoSpeed.Name = "_cboServoSpeed";
            this._cboServoSpeed.Size = new System.Drawing.Size(120, 31);
            this._cboServoSpeed.ToolTipText = "Servo Speed";
            // 
            // _separator002
            // 
            this._separator002.Name = "_separator002";
            this._separator002.Size = new System.Drawing.Size(6, 31);
            // 
            // _btnNewProject
            // 
            this._btnNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("_btnNewProject.Image")));
            this._btnNewProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnNewProject.Name = "_btnNewProject";
            this._btnNewProject.Size = new System.Drawing.Size(28, 28);
            this._btnNewProject.Text = "New Project";
            this._btnNewProject.Click += new System.EventHandler(this._btnNewProject_Click);
            // 
            // _btnOpenProject
            // 
            this._btnOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("_btnOpenProject.Image")));
            this._btnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnOpenProject.Name = "_btnOpenProject";
            this._btnOpenProject.Size = new System.Drawing.Size(28, 28);
            this._btnOpenProject.Text = "Open Project";
            this._btnOpenProject.Click += new System.EventHandler(this._btnOpenProject_Click);
            // 
            // _btnSaveProject
            // 
            this._btnSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSaveProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuSaveProject,
            this._mnuSaveProjectAs});
            this._btnSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("_btnSaveProject.Image")));
            this._btnSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSaveProject.Name = "_btnSaveProject";
            this._btnSaveProject.Size = new System.Drawing.Size(42, 28);
            this._btnSaveProject.Text = "Save Project";
            // 
            // _mnuSaveProject
            // 
            this._mnuSaveProject.Enabled = false;
            this._mnuSaveProject.Name = "_mnuSaveProject";
            this._mnuSaveProject.Size = new System.Drawing.Size(221, 30);
            this._mnuSaveProject.Text = "Save Project";
            this._mnuSaveProject.Click += new System.EventHandler(this._mnuSaveProject_Click);
            // 
            // _mnuSaveProjectAs
            // 
            this._mnuSaveProjectAs.Name = "_mnuSaveProjectAs";
            this._mnuSaveProjectAs.Size = new System.Drawing.Size(221, 30);
            this._mnuSaveProjectAs.Text = "Save Project As";
            this._mnuSaveProjectAs.Click += new System.EventHandler(this._mnuSaveProjectAs_Click);
            // 
            // _txtProjectName
            // 
            this._txtProjectName.HideSelection = false;
            this._txtProjectName.Name = "_txtProjectName";
            this._txtProjectName.ReadOnly = true;
            this._txtProjectName.Size = new System.Drawing.Size(400, 31);
            // 
            // _realTimeServoTimer
            // 
            this._realTimeServoTimer.Interval = 60;
            this._realTimeServoTimer.Tick += new System.EventHandler(this._realTimeServoTimer_Tick);
            // 
            // ServoManagerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._toolBarMain);
            this.Name = "ServoManagerView";
            this.Size = new System.Drawing.Size(800, 400);
            this.Enter += new System.EventHandler(this.ServoManagerView_Enter);
            ((System.ComponentModel.ISupportInitialize)(this._servoListView)).EndInit();
            this._servoListContextMenu.ResumeLayout(false);
            this._toolBarServo.ResumeLayout(false);
            this._toolBarServo.PerformLayout();
            this._tabControl.ResumeLayout(false);
            this._pageServo.ResumeLayout(false);
            this._pageServo.PerformLayout();
            this._servoSplitContainer.Panel1.ResumeLayout(false);
            this._servoSplitContainer.Panel2.ResumeLayout(false);
            this._servoSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._servoSplitContainer)).EndInit();
            this._servoSplitContainer.ResumeLayout(false);
            this._toolBarCanvas.ResumeLayout(false);
            this._toolBarCanvas.PerformLayout();
            this._pagePosition.ResumeLayout(false);
            this._pagePosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._positionListView)).EndInit();
            this._positionListContextMenu.ResumeLayout(false);
            this._toolBarPosition.ResumeLayout(false);
            this._toolBarPosition.PerformLayout();
            this._pageAction.ResumeLayout(false);
            this._pageAction.PerformLayout();
            this._actionSplitContainer.Panel1.ResumeLayout(false);
            this._actionSplitContainer.Panel2.ResumeLayout(false);
            this._actionSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._actionSplitContainer)).EndInit();
            this._actionSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._actionListView)).EndInit();
            this._actionListContextMenu.ResumeLayout(false);
            this._panelStep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._stepListView)).EndInit();
            this._stepListContextMenu.ResumeLayout(false);
            this._toolBarStep.ResumeLayout(false);
            this._toolBarStep.PerformLayout();
            this._toolBarAction.ResumeLayout(false);
            this._toolBarAction.PerformLayout();
            this._pageMacro.ResumeLayout(false);
            this._pageMacro.PerformLayout();
            this._macroSplitContainer.Panel1.ResumeLayout(false);
            this._macroSplitContainer.Panel2.ResumeLayout(false);
            this._macroSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._macroSplitContainer)).EndInit();
            this._macroSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._macroListView)).EndInit();
            this._macroListContextMenu.ResumeLayout(false);
            this._commandSplitContainer.Panel1.ResumeLayout(false);
            this._commandSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._commandSplitContainer)).EndInit();
            this._commandSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._commandListView)).EndInit();
            this._commandListContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._subcommandListView)).EndInit();
            this._toolBarCommand.ResumeLayout(false);
            this._toolBarCommand.PerformLayout();
            this._toolBarMacro.ResumeLayout(false);
            this._toolBarMacro.PerformLayout();
            this._pageControl.ResumeLayout(false);
            this._pageControl.PerformLayout();
            this._controlSplitContainer.Panel1.ResumeLayout(false);
            this._controlSplitContainer.Panel2.ResumeLayout(false);
            this._controlSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._controlSplitContainer)).EndInit();
            this._controlSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._joystickTableListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._buttonListView)).EndInit();
            this._toolBarButton.ResumeLayout(false);
            this._toolBarButton.PerformLayout();
            this._toolBarControl.ResumeLayout(false);
            this._toolBarControl.PerformLayout();
            this._toolBarMain.ResumeLayout(false);
            this._toolBarMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
