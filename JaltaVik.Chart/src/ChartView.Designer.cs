using System;
using PluginCore.Localization;
using JaltaVik.Chart.Resources;

namespace Jaltavik.Chart
{
    partial class ChartView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartView));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this._toolbar = new System.Windows.Forms.ToolStrip();
            this._btnStartRecord = new System.Windows.Forms.ToolStripButton();
            this._btnStopRecord = new System.Windows.Forms.ToolStripButton();
            this._separator101 = new System.Windows.Forms.ToolStripSeparator();
            this._btnOpenChartFile = new System.Windows.Forms.ToolStripButton();
            this._btnSaveChartFile = new System.Windows.Forms.ToolStripDropDownButton();
            this._mnuSaveChartFile = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuSaveChartFileAs = new System.Windows.Forms.ToolStripMenuItem();
            this._separator102 = new System.Windows.Forms.ToolStripSeparator();
            this._btnSettings = new System.Windows.Forms.ToolStripButton();
            this._cboPort = new System.Windows.Forms.ToolStripComboBox();
            this._cboChartGroup = new System.Windows.Forms.ToolStripComboBox();
            this._chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._mnuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuZoomX = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuZoomY = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuSp001 = new System.Windows.Forms.ToolStripSeparator();
            this._mnuPan = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuPanX = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuPanY = new System.Windows.Forms.ToolStripMenuItem();
            this._toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chart)).BeginInit();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolbar
            // 
            this._toolbar.Enabled = false;
            this._toolbar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnStartRecord,
            this._btnStopRecord,
            this._separator101,
            this._btnOpenChartFile,
            this._btnSaveChartFile,
            this._separator102,
            this._btnSettings,
            this._cboPort,
            this._cboChartGroup});
            this._toolbar.Location = new System.Drawing.Point(0, 0);
            this._toolbar.Name = "_toolbar";
            this._toolbar.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this._toolbar.Size = new System.Drawing.Size(800, 38);
            this._toolbar.TabIndex = 0;
            this._toolbar.SizeChanged += new System.EventHandler(this._toolbar_SizeChanged);
            // 
            // _btnStartRecord
            // 
            this._btnStartRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStartRecord.Image = ((System.Drawing.Image)(resources.GetObject("_btnStartRecord.Image")));
            this._btnStartRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStartRecord.Name = "_btnStartRecord";
            this._btnStartRecord.Size = new System.Drawing.Size(46, 32);
            this._btnStartRecord.Click += new System.EventHandler(this._btnStartRecord_Click);
            // 
            // _btnStopRecord
            // 
            this._btnStopRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnStopRecord.Enabled = false;
            this._btnStopRecord.Image = ((System.Drawing.Image)(resources.GetObject("_btnStopRecord.Image")));
            this._btnStopRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnStopRecord.Name = "_btnStopRecord";
            this._btnStopRecord.Size = new System.Drawing.Size(46, 32);
            this._btnStopRecord.Click += new System.EventHandler(this._btnStopRecord_Click);
            // 
            // _separator101
            // 
            this._separator101.Name = "_separator101";
            this._separator101.Size = new System.Drawing.Size(6, 38);
            // 
            // _btnOpenChartFile
            // 
            this._btnOpenChartFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnOpenChartFile.Image = ((System.Drawing.Image)(resources.GetObject("_btnOpenChartFile.Image")));
            this._btnOpenChartFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnOpenChartFile.Name = "_btnOpenChartFile";
            this._btnOpenChartFile.Size = new System.Drawing.Size(46, 32);
            this._btnOpenChartFile.Click += new System.EventHandler(this._btnOpenChartFile_Click);
            // 
            // _btnSaveChartFile
            // 
            this._btnSaveChartFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSaveChartFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuSaveChartFile,
            this._mnuSaveChartFileAs});
            this._btnSaveChartFile.Image = ((System.Drawing.Image)(resources.GetObject("_btnSaveChartFile.Image")));
            this._btnSaveChartFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSaveChartFile.Name = "_btnSaveChartFile";
            this._btnSaveChartFile.Size = new System.Drawing.Size(46, 32);
            // 
            // _mnuSaveChartFile
            // 
            this._mnuSaveChartFile.Enabled = false;
            this._mnuSaveChartFile.Name = "_mnuSaveChartFile";
            this._mnuSaveChartFile.Size = new System.Drawing.Size(327, 44);
            this._mnuSaveChartFile.Text = "Save Plot File";
            this._mnuSaveChartFile.Click += new System.EventHandler(this._mnuSaveChartFile_Click);
            // 
            // _mnuSaveChartFileAs
            // 
            this._mnuSaveChartFileAs.Name = "_mnuSaveChartFileAs";
            this._mnuSaveChartFileAs.Size = new System.Drawing.Size(327, 44);
            this._mnuSaveChartFileAs.Text = "Save Plot File As";
            this._mnuSaveChartFileAs.Click += new System.EventHandler(this._mnuSaveChartFileAs_Click);
            // 
            // _separator102
            // 
            this._separator102.Name = "_separator102";
            this._separator102.Size = new System.Drawing.Size(6, 38);
            // 
            // _btnSettings
            // 
            this._btnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("_btnSettings.Image")));
            this._btnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnSettings.Name = "_btnSettings";
            this._btnSettings.Size = new System.Drawing.Size(46, 32);
            this._btnSettings.Text = "toolStripButton1";
            this._btnSettings.Click += new System.EventHandler(this._btnSettings_Click);
            // 
            // _cboPort
            // 
            this._cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboPort.Name = "_cboPort";
            this._cboPort.Size = new System.Drawing.Size(120, 38);
            this._cboPort.SelectedIndexChanged += new System.EventHandler(this._cboPort_SelectedIndexChanged);
            // 
            // _cboChartGroup
            // 
            this._cboChartGroup.AutoSize = false;
            this._cboChartGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboChartGroup.Name = "_cboChartGroup";
            this._cboChartGroup.Size = new System.Drawing.Size(250, 38);
            this._cboChartGroup.SelectedIndexChanged += new System.EventHandler(this._cboChartGroup_SelectedIndexChanged);
            // 
            // _chart
            // 
            chartArea1.AxisX.LabelStyle.Format = "N0";
            chartArea1.AxisX.Title = "(sec)";
            chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.AxisY.LabelStyle.Format = "N0";
            chartArea1.BackColor = System.Drawing.Color.Black;
            chartArea1.CursorX.Interval = 0D;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorY.Interval = 0D;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 84.27526F;
            chartArea1.InnerPlotPosition.Width = 87.73035F;
            chartArea1.InnerPlotPosition.X = 10.03561F;
            chartArea1.InnerPlotPosition.Y = 3.90957F;
            chartArea1.Name = "_chartArea";
            this._chart.ChartAreas.Add(chartArea1);
            this._chart.ContextMenuStrip = this._contextMenu;
            legend1.BackColor = System.Drawing.Color.DimGray;
            legend1.DockedToChartArea = "_chartArea";
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.Name = "_legend";
            this._chart.Legends.Add(legend1);
            this._chart.Location = new System.Drawing.Point(0, 41);
            this._chart.Margin = new System.Windows.Forms.Padding(4);
            this._chart.Name = "_chart";
            series1.ChartArea = "_chartArea";
            series1.Legend = "_legend";
            series1.Name = "Series1";
            this._chart.Series.Add(series1);
            this._chart.Size = new System.Drawing.Size(800, 492);
            this._chart.TabIndex = 1;
            this._chart.MouseEnter += new System.EventHandler(this._chart_MouseEnter);
            this._chart.MouseLeave += new System.EventHandler(this._chart_MouseLeave);
            this._chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this._chart_MouseMove);
            // 
            // _contextMenu
            // 
            this._contextMenu.Enabled = false;
            this._contextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuZoom,
            this._mnuZoomX,
            this._mnuZoomY,
            this._mnuSp001,
            this._mnuPan,
            this._mnuPanX,
            this._mnuPanY});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.ShowCheckMargin = true;
            this._contextMenu.ShowImageMargin = false;
            this._contextMenu.Size = new System.Drawing.Size(301, 294);
            // 
            // _mnuZoom
            // 
            this._mnuZoom.Checked = true;
            this._mnuZoom.CheckOnClick = true;
            this._mnuZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this._mnuZoom.Enabled = true;
            this._mnuZoom.Name = "_mnuZoom";
            this._mnuZoom.Size = new System.Drawing.Size(300, 40);
            this._mnuZoom.Text = "Zoom";
            this._mnuZoom.Click += new System.EventHandler(this._mnuZoom_Click);
            // 
            // _mnuZoomX
            // 
            this._mnuZoomX.CheckOnClick = true;
            this._mnuZoomX.Enabled = true;
            this._mnuZoomX.Name = "_mnuZoomX";
            this._mnuZoomX.Size = new System.Drawing.Size(300, 40);
            this._mnuZoomX.Text = "Zoom X Axis";
            this._mnuZoomX.Click += new System.EventHandler(this._mnuZoomX_Click);
            // 
            // _mnuZoomY
            // 
            this._mnuZoomY.CheckOnClick = true;
            this._mnuZoomY.Enabled = true;
            this._mnuZoomY.Name = "_mnuZoomY";
            this._mnuZoomY.Size = new System.Drawing.Size(300, 40);
            this._mnuZoomY.Text = "Zoom Y Axis";
            this._mnuZoomY.Click += new System.EventHandler(this._mnuZoomY_Click);
            // 
            // _mnuSp001
            // 
            this._mnuSp001.Name = "_mnuSp001";
            this._mnuSp001.Size = new System.Drawing.Size(297, 6);
            // 
            // _mnuPan
            // 
            this._mnuPan.CheckOnClick = true;
            this._mnuPan.Enabled = true;
            this._mnuPan.Name = "_mnuPan";
            this._mnuPan.Size = new System.Drawing.Size(300, 40);
            this._mnuPan.Text = "Pan";
            this._mnuPan.Click += new System.EventHandler(this._mnuPan_Click);
            // 
            // _mnuPanX
            // 
            this._mnuPanX.CheckOnClick = true;
            this._mnuPanX.Enabled = true;
            this._mnuPanX.Name = "_mnuPanX";
            this._mnuPanX.Size = new System.Drawing.Size(300, 40);
            this._mnuPanX.Text = "Pan X Axis";
            this._mnuPanX.Click += new System.EventHandler(this._mnuPanX_Click);
            // 
            // _mnuPanY
            // 
            this._mnuPanY.CheckOnClick = true;
            this._mnuPanY.Enabled = true;
            this._mnuPanY.Name = "_mnuPanY";
            this._mnuPanY.Size = new System.Drawing.Size(300, 40);
            this._mnuPanY.Text = "Pan Y Axis";
            this._mnuPanY.Click += new System.EventHandler(this._mnuPanY_Click);
            // 
            // ChartView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._chart);
            this.Controls.Add(this._toolbar);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChartView";
            this.Size = new System.Drawing.Size(800, 533);
            this.SizeChanged += new System.EventHandler(this.ChartView_SizeChanged);
            this.Resize += new System.EventHandler(this.ChartView_Resize);
            this._toolbar.ResumeLayout(false);
            this._toolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chart)).EndInit();
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip _toolbar;
        private System.Windows.Forms.DataVisualization.Charting.Chart _chart;
        private System.Windows.Forms.ToolStripButton _btnStartRecord;
        private System.Windows.Forms.ToolStripButton _btnStopRecord;
        private System.Windows.Forms.ToolStripComboBox _cboChartGroup;
        private System.Windows.Forms.ToolStripComboBox _cboPort;
        private System.Windows.Forms.ToolStripSeparator _separator101;
        private System.Windows.Forms.ToolStripButton _btnOpenChartFile;
        private System.Windows.Forms.ToolStripDropDownButton _btnSaveChartFile;
        private System.Windows.Forms.ToolStripMenuItem _mnuSaveChartFile;
        private System.Windows.Forms.ToolStripMenuItem _mnuSaveChartFileAs;
        private System.Windows.Forms.ToolStripSeparator _separator102;
        private System.Windows.Forms.ToolStripButton _btnSettings;

        #region Properties

        /// <summary>
        /// Gets or sets the image used by start record button.
        /// </summary>
        public System.Drawing.Image StartRecordImage
        {
            get
            {
                return this._btnStartRecord.Image;
            }
            set
            {
                this._btnStartRecord.Image = value;
            }
        }

        /// <summary>
        /// Gets or sets the image used by stop record button.
        /// </summary>
        public System.Drawing.Image StopRecordImage
        {
            get
            {
                return this._btnStopRecord.Image;
            }
            set
            {
                this._btnStopRecord.Image = value;
            }
        }

        /// <summary>
        /// Gets or sets the image used by open chart file button.
        /// </summary>
        public System.Drawing.Image OpenChartFileImage
        {
            get
            {
                return this._btnOpenChartFile.Image;
            }
            set
            {
                this._btnOpenChartFile.Image = value;
            }
        }
        /// <summary>
        /// Gets or sets the image used by save chart file button.
        /// </summary>
        public System.Drawing.Image SaveChartFileImage
        {
            get
            {
                return this._btnSaveChartFile.Image;
            }
            set
            {
                this._btnSaveChartFile.Image = value;
            }
        }

        /// <summary>
        /// Gets or sets the image used by settings button.
        /// </summary>
        public System.Drawing.Image SettingsImage
        {
            get
            {
                return _btnSettings.Image;
            }
            set
            {
                _btnSettings.Image = value;
            }
        }
        #endregion

        #region Locale
        private string LZ(string text)
        {
            return LocaleHelper.GetString(text);
        }

        private void Locale()
        {
            if (!LocaleHelper.IsInitialize)
                LocaleHelper.Initialize(LocaleVersion.en_US);

            _btnStartRecord.Text = LZ("UI.StartRecord");
            _btnStopRecord.Text = LZ("UI.StopRecord");
            _btnOpenChartFile.Text = LZ("UI.OpenChartFile");
            _btnSaveChartFile.Text = LZ("UI.SaveChartFile");

            _mnuSaveChartFile.Text = LZ("UI.SaveChartFile");
            _mnuSaveChartFileAs.Text = LZ("UI.SaveChartFileAs");

            _mnuZoom.Text = LZ("UI.Zoom");
            _mnuZoomX.Text = LZ("UI.ZoomX");
            _mnuZoomY.Text = LZ("UI.ZoomY");

            _mnuPan.Text = LZ("UI.Pan");
            _mnuPanX.Text = LZ("UI.PanX");
            _mnuPanY.Text = LZ("UI.PanY");

            _btnSettings.Text = LZ("UI.GraphSettings");
        }

        #endregion
        private readonly CustomToolTip _tooltip = new CustomToolTip();
        private System.Windows.Forms.ContextMenuStrip _contextMenu;
        private System.Windows.Forms.ToolStripMenuItem _mnuZoom;
        private System.Windows.Forms.ToolStripSeparator _mnuSp001;
        private System.Windows.Forms.ToolStripMenuItem _mnuPan;
        private System.Windows.Forms.ToolStripMenuItem _mnuPanX;
        private System.Windows.Forms.ToolStripMenuItem _mnuPanY;
        private System.Windows.Forms.ToolStripMenuItem _mnuZoomX;
        private System.Windows.Forms.ToolStripMenuItem _mnuZoomY;
    }
}
