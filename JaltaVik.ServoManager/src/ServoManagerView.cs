/*
 * Edits a servo project's joystick tables and button-to-macro mappings, and exports one joystick
 * table with everything it depends on to the board over the serial link. The type is a partial
 * UserControl that also implements ISerialClient. PrepareExportData runs first: it gathers the
 * table, every macro reachable from reserved macros and from the table's buttons, the atom actions
 * those macros name and the parameters of the servos those actions use, and sums their sizes. A
 * chain of callbacks then drives the board. Each callback is stored in a field just before its
 * controller request, moves itself onto the UI thread, clears its field and starts the next step
 * only on success.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using BrightIdeasSoftware;

using BrightJade;
using BrightJade.Xml;

using BrightJade.Serial;

using BrightJade.Develop.UI;
using WeifenLuo.WinFormsUI.Docking;

using JaltaVik.SerialManager;
using JaltaVik.Robot;

namespace JaltaVik.ServoManager {
    using Action = JaltaVik.Robot.Action;

    public partial class ServoManagerView : UserControl, ISerialClient {

        /// <summary>
        /// Total size of the prepared export, summed in PrepareExportData from the controller's
        /// Add* return values and later compared with the board's reported memory size.
        /// </summary>
        private int _exportDataSize = 0;
        /// <summary>
        /// Joystick table chosen for export. It is set in PrepareExportData and sent by
        /// AfterQueryMemorySizeAtExportData.
        /// </summary>
        private JoystickTable _exportTable;
        /// <summary>
        /// Macros to export, keyed by macro ID. The key check in AddExportMacros keeps each macro
        /// converted once.
        /// </summary>
        private Dictionary<int, Macro> _exportMacros;
        /// <summary>
        /// Actions to export, keyed by action ID. Only atom commands (type 0) that exist in the
        /// action model end up here.
        /// </summary>
        private Dictionary<int, Action> _exportActions;
        /// <summary>
        /// One parameter entry per servo ID that appears in an exported action step and is known to
        /// the servo model.
        /// </summary>
        private Dictionary<byte, ServoParameter> _exportServoParameters;

        /// <summary>
        /// Export callbacks. Each is assigned right before its controller request and set back to
        /// null when it runs, so a non-null field marks which reply is awaited.
        /// </summary>
        private Action<byte> _afterTransmissionModeSettingAtExportData;
        private Action<byte> _afterClearAllDataAtExportData;
        private Action<int> _afterQueryMemorySizeAtExportData;

        // section control table
        private Action<byte> _afterAddJoystickTableAtExportData;

        // section macro
        private int _exportMacroIndex = 0;
        /// <summary>
        /// Cursor over _exportMacros for sending macros one by one.
        /// AfterAddJoystickTableAtExportData resets it to 0.
        /// </summary>
        private Action<byte> _afterAddMacroAtExportData;

        // section action
        private int _exportActionIndex = 0;
        private Action<byte> _afterAddActionAtExportData;

        // section servo parameter
        private Action<byte> _afterAddServoParameterAtExportData;

        // section atomic operation
        private Action<byte> _afterWriteProjectAtExportData;

        /// <summary>
        /// Callbacks and cursors for reading data back from the board. Each list of briefs is
        /// paired with an index that walks it one query at a time.
        /// </summary>
        private Action<byte> _afterTransmissionModeSettingAtImportData;
        private int _importActionIndex = 0;
        private ActionBrief[] _importActionList;
        private Action<ActionBrief[]> _afterQueryActionListAtImportData;
        private Action<Action> _afterQueryActionAtImportData;
        private int _importMacroIndex = 0;
        private MacroBrief[] _importMacroList;
        private Action<MacroBrief[]> _afterQueryMacroListAtImportData;
        private Action<Macro> _afterQueryMacroAtImportData;
        private int _importJoystickTableIndex = 0;
        private JoystickTableBrief[] _importJoystickTableList;
        private Action<JoystickTableBrief[]> _afterQueryJoystickTableListAtImportData;
        private Action<JoystickTable> _afterQueryJoystickTableAtImportData;
        private Action<ServoParameter[]> _afterQueryServoParameterAtImportData;

        private Action<int> _afterQueryProjectAtImportData;

        private bool _pauseRecieveMode01Request;
        private bool _isNewTransmissionMode;
        private bool _controlDestroyed;
        private List<IServo> _servoBuffer;
        private bool _isModified;
        private string _dataPath;
        private ServoPosition _realTimePosition;
        private bool _isSelectedFromCanvas;
        private JoystickTempleteLib _joystickTempleteLib;
        private CommandAdapter _submacro;
        private System.Action _holdOnServoCallback;
        private bool _isAddPositionAfterMeasureDegreeAfterResponse;
        private System.Action _measureDegreeCallback;
        private int _increaseJoystickTableNumber;

        private ObjectListView _servoListView;
        private OLVColumn _colServoStream;
        private OLVColumn _colServoOrder;
        private OLVColumn _colServoDegree;
        private OLVColumn _colCurrent;
        private OLVColumn _colTemperature;
        private ImageList _imageToggleList;
        private OLVColumn _colToggleHold;
        private ToolStrip _toolBarServo;
        private ToolStripButton _btnScanServos;
        private System.Windows.Forms.Timer _servoListUpdateTimer;
        private OLVColumn _colIsOnline;
        private ToolStripButton _btnAddServos;
        private ToolStripButton _btnRemoveServos;
        private ImageList _imageDotList;
        private TabControl _tabControl;
        private TabPage _pageServo;
        private TabPage _pagePosition;
        private TabPage _pageAction;
        private ToolStripSeparator _separator101;
        private ToolStripButton _btnMeasureDegree;
        private ToolStrip _toolBarMain;
        private ToolStripButton _btnOpenProject;
        private ToolStrip _toolBarPosition;
        private ToolStrip _toolBarAction;
        private ObjectListView _positionListView;
        private OLVColumn _colPositionCaption;
        private OLVColumn _colDegreeCount;
        private ToolStripButton _btnReorderPositionCaption;
        private ToolStripButton _btnAddPosition;
        private ToolStripButton _btnRemovePosition;
        private ToolStripSeparator _separator201;
        private SplitContainer _actionSplitContainer;
        private ObjectListView _actionListView;
        private OLVColumn _actionCaption;
        private OLVColumn _colStepCount;
        private ObjectListView _stepListView;
        private OLVColumn _colStepStream;
        private OLVColumn _colStepOrder;
        private OLVColumn _colStepDegree;
        private OLVColumn _colStepInterval;
        private ToolStripButton _btnStart;
        private ToolStripButton _btnStop;
        private ToolStripSeparator _separator001;
        private ToolStripButton _btnNewProject;
        private ToolStripButton _btnRemoveAction;
        private ToolStripButton _btnRunAction;
        private ToolStripButton _btnPositionDetail;
        private ToolStripButton _btnGotoPosition;
        private ToolStripButton _btnConvertToAction;
        private TabPage _pageMacro;
        private ToolStrip _toolBarMacro;
        private SplitContainer _macroSplitContainer;
        private ObjectListView _macroListView;
        private ObjectListView _commandListView;
        private OLVColumn _colMacroCaption;
        private OLVColumn _colCommandCaption;
        private ToolStripButton _btnAddMacro;
        private ToolStripSeparator _separator401;
        private ToolStripButton _btnRemoveMacro;
        private ToolStripButton _btnRunMacro;
        private ToolStrip _toolBarCommand;
        private ToolStripButton _btnAscendCommand;
        private ToolStripButton _btnDescendCommand;
        private ToolStripSeparator _separator501;
        private ToolStripButton _btnRemoveCommand;
        private OLVColumn _colCommandDesc;
        private ToolStripDropDownButton _btnAddCommand;
        private ToolStripMenuItem _mnuAddActionCommand;
        private ToolStripMenuItem _mnuAddDelayCommand;
        private ToolStripButton _btnPauseMacro;
        private ToolStripButton _btnStopMacro;
        private OLVColumn _colCommandCount;
        private ToolStripTextBox _txtProjectName;
        private ToolStripDropDownButton _btnSaveProject;
        private ToolStripMenuItem _mnuSaveProject;
        private ToolStripMenuItem _mnuSaveProjectAs;
        private ToolStripDropDownButton _btnAddAction;
        private ToolStripMenuItem _mnuAddActionFromMeasure;
        private ToolStripMenuItem _mnuAddActionFromPosition;
        private OLVColumn _colCommandProcessRatio;
        private ToolStripButton _btnReorderActionCaption;
        private ToolStripButton _btnReorderMacroCaption;
        private SplitContainer _commandSplitContainer;
        private ObjectListView _subcommandListView;
        private OLVColumn _colSubcommandCaption;
        private OLVColumn _colSubcommandProcessRatio;
        private OLVColumn _colSubcommandDesc;
        private ToolStripMenuItem _mnuAddMacroCommand;
        private OLVColumn _colMacroLoop;
        private OLVColumn _colCurrentLoop;
        private ContextMenuStrip _servoListContextMenu;
        private ToolStripMenuItem _mnuRemoveServos;
        private ContextMenuStrip _positionListContextMenu;
        private ToolStripMenuItem _mnuRemovePosition;
        private ToolStripMenuItem _mnuPositionDetail;
        private ToolStripMenuItem _mnuGotoPosition;
        private ToolStripMenuItem _mnuConvertToAction;
        private ToolStripMenuItem _mnuEditPositionCaption;
        private ToolStripSeparator _positionListMenuSeparator;
        private ToolStripMenuItem _mnuEditPositionInterval;
        private ContextMenuStrip _actionListContextMenu;
        private ToolStripMenuItem _mnuRemoveAction;
        private ToolStripMenuItem _mnuRunAction;
        private ToolStripSeparator _actionListMenuSeparator;
        private ToolStripMenuItem _mnuEditActionCaption;
        private ContextMenuStrip _stepListContextMenu;
        private ToolStripMenuItem _mnuEditStepDegree;
        private ToolStripMenuItem _mnuEditStepInterval;
        private ContextMenuStrip _macroListContextMenu;
        private ToolStripMenuItem _mnuRemoveMacro;
        private ToolStripMenuItem _mnuRunMacro;
        private ToolStripSeparator _macroListMenuSeparator;
        private ToolStripMenuItem _mnuEditMacroCaption;
        private ContextMenuStrip _commandListContextMenu;
        private ToolStripMenuItem _mnuRemoveCommand;
        private ToolStripMenuItem _mnuAscendCommand;
        private ToolStripMenuItem _mnuDescendCommand;
        private ToolStripSeparator _commandListMenuSeparator;
        private ToolStripMenuItem _mnuEditProcessRatio;
        private ToolStripMenuItem _mnuEditLoopTimes;
        private ToolStripMenuItem _mnuEditCommandInterval;
        private ToolStripDropDownButton _mnuAngleUnit;
        private ToolStripMenuItem _mnuAngleUnitAdc;
        private ToolStripMenuItem _mnuAngleUnitDegree;
        private TabPage _pageControl;
        private SplitContainer _controlSplitContainer;
        private ToolStrip _toolBarControl;
        private ToolStripComboBox _cboJoystickTempleteLib;
        private ToolStripButton _btnAddJoystickTable;
        private ToolStripSeparator _separator601;
        private ObjectListView _joystickTableListView;
        private OLVColumn _colTableCaption;
        private OLVColumn _colButtonCount;
        private ObjectListView _buttonListView;
        private OLVColumn _colButtonCaption;
        private ToolStrip _toolBarButton;
        private OLVColumn _colButtonPressMacro;
        private OLVColumn _colButtonLongPressMacro;
        private OLVColumn _colButtonUpMacro;
        private ToolStripButton _btnExportData;
        private ToolStripButton _btnRemoveJoystickTable;
        private ToolStripButton _btnEditButtonPressMacro;
        private ToolStripButton _btnEditButtonLongPressMacro;
        private ToolStripButton _btnEditButtonUpMacro;
        private ToolStripButton _btnImportData;
        private OLVColumn _colServoCaption;
        private ToolStripSeparator _servoListMenuSeparator;
        private ToolStripMenuItem _mnuEditServoCaption;
        private SplitContainer _servoSplitContainer;
        private ServoCanvas _servoCanvas;
        private ToolStrip _toolBarCanvas;
        private ToolStripButton _btnSelectFromCanvas;
        private ToolStripButton _btnCanvasGridMode;
        private ToolStripButton _btnCanvasLockScreen;
        private ToolStripSeparator _separator701;
        private ToolStripComboBox _cboServoStreamList;
        private ToolStripButton _btnSetStreamSkinColor;
        private ToolStripButton _btnAddPositionFromCanvas;
        private ToolStripSeparator _separator702;
        private ToolStripButton _btnMultiSelect;
        private ToolStripButton _btnGotoPositionFromCanvas;
        private ToolStripSeparator _separator002;
        private ToolStripComboBox _cboServoSpeed;
        private ToolStripButton _btnCanvasRealTimeMode;
        private ToolStripSeparator _separator703;
        private System.Windows.Forms.Timer _realTimeServoTimer;
        private ToolStripSeparator _separator801;
        private ToolStripButton _btnAddPS2Button;
        private ToolStripButton _btnRemovePS2Button;
        private OLVColumn _colUninterruptible;
        private OLVColumn _colMacroReserved;
        private ToolStripMenuItem _mnuCopyActionCaption;
        private Panel _panelStep;
        private ToolStrip _toolBarStep;
        private ToolStripButton _btnEditStepDegree;
        private ToolStripButton _btnEditStepInterval;
        private ToolStripSeparator _separator301;
        private ToolStripButton _btnCopyActionCaption;
        private ToolStripSeparator _separator302;
        private ToolStripSeparator _separator502;
        private ToolStripButton _btnStepAction;
        private ToolStripSeparator _commandListMenuSeparator2;
        private ToolStripMenuItem _mnuStepAction;
        private ToolStripButton _btnGenerateMacroDefination;
        private ToolStripButton _btnGenerateActionDefination;
        private ToolStripMenuItem _mnuAddReleaseCommand;
        private ToolStripMenuItem _mnuAddStopCommand;
        private ToolStripButton _btnReleaseAllServos;
        private ToolStripButton _btnHoldAllServos;
        private ToolStripDropDownButton _btnServoPadLayout;
        private ToolStripMenuItem _mnuReadLayoutFromProject;
        private ToolStripSeparator _mnuSeparator;

        /// <summary>
        /// Callbacks for the servo scan, servo parameter and angle unit flows, set and cleared in
        /// the same way as the export callbacks.
        /// </summary>
        private System.Action _setServoParameterCallback;
        private System.Action _setAngleUnitIsDegreeCallback;
        private Action<byte> _afterTransmissionModeSettingAtScanServo;
        private Action<byte[]> _afterQueryServoListAtScanServo;
        private Action<Servo[]> _afterQueryServoAtScanServo;
        private Action<byte> _afterTransmissionModeSettingAtSetServoParameter;
        private Action<byte, bool, bool> _afterSetServoParameterAtSetServoParameter;
        private Action<byte> _afterTransmissionModeSettingAtSetAngleUnit;
        private Action<byte, byte> _afterSetServoParameterAtSetAngleUnit;

        /// <summary>
        /// Forwards straight to the canvas, so the canvas holds the only copy of the multi-select
        /// state.
        /// </summary>
        public bool IsMultiSelect {
            get { return _servoCanvas.IsMultiSelect; }
            set { _servoCanvas.IsMultiSelect = value; }
        }

        #region joystick table edit
        /// <summary>
        /// Marks the project modified only when the edited text really changed. Comparing ToString
        /// values means re-entering the same caption leaves IsModified untouched.
        /// </summary>
        private void _joystickTableListView_CellEditFinishing(
            object sender, CellEditEventArgs e) {
            if (e.Value.ToString() != e.NewValue.ToString()) {
                IsModified = true;
            }
        }

        /// <summary>
        /// Any add, remove or reorder of tables counts as a change to the project.
        /// </summary>
        private void _joystickTableListView_ItemsChanged(
            object sender, ItemsChangedEventArgs e) {
            IsModified = true;
        }

        /// <summary>
        /// Toolbar state follows the selection. Removing works on any number of tables, but
        /// exporting and adding a PS2 button need exactly one table.
        /// </summary>
        private void _joystickTableListView_SelectionChanged(
            object sender, EventArgs e) {
            bool hasSelection =
                _joystickTableListView.SelectedItems.Count > 0;
            bool singleSelect =
                _joystickTableListView.SelectedItems.Count == 1;

            _btnExportData.Enabled = singleSelect;

            _btnRemoveJoystickTable.Enabled = hasSelection;
            _btnAddPS2Button.Enabled = singleSelect;
            // The button list shows one table's buttons, so it is filled only for a single
            // selection. For zero or several tables it is emptied, so no buttons from an earlier
            // table stay on screen.
            if (singleSelect) {
                LoadButtonList();
            }
            else {
                _buttonListView.ClearObjects();
            }
        }

        private void _btnAddJoystickTable_Click(
            object sender, EventArgs e) {
            AddJoystickTable();
        }
        #endregion

        #region button edit
        /// <summary>
        /// Replaces the default cell editor with a macro picker. The picker is loaded with every
        /// macro in the project, placed over the cell, and preset to the mapping's macro for the
        /// column being edited. In any other column the picker keeps its default value.
        /// </summary>
        private void _buttonListView_CellEditStarting(
                    object sender, CellEditEventArgs e) {
            ButtonMacroMapping mapping =
                e.RowObject as ButtonMacroMapping;
            ButtonMacroMappingEditor editor =
                new ButtonMacroMappingEditor();

            editor.SetMacros(_macroModel.Objects);
            editor.Bounds = e.CellBounds;
            if (e.SubItemIndex ==
                _colButtonPressMacro.Index) {
                editor.Value = mapping.ButtonPressMacro;
            } else if (e.SubItemIndex ==
                       _colButtonLongPressMacro.Index) {
                editor.Value = mapping.ButtonLongPressMacro;
            } else if (e.SubItemIndex ==
                       _colButtonUpMacro.Index) {
                editor.Value = mapping.ButtonUpMacro;
            }

            e.Control = editor;
        }

        /// <summary>
        /// Same rule as for table edits: only a changed text value marks the project modified.
        /// </summary>
        private void _buttonListView_CellEditFinishing(
                    object sender, CellEditEventArgs e) {
            if (e.Value.ToString() != e.NewValue.ToString()) {
                IsModified = true;
            }
        }

        /// <summary>
        /// Editing a button's macros or removing a button acts on one button, so all four buttons
        /// need exactly one selected row.
        /// </summary>
        private void _buttonListView_SelectionChanged(
                    object sender, EventArgs e) {
            bool singleSelect =
                _buttonListView.SelectedItems.Count == 1;

            _btnEditButtonPressMacro.Enabled = singleSelect;
            _btnEditButtonLongPressMacro.Enabled = singleSelect;
            _btnEditButtonUpMacro.Enabled = singleSelect;

            _btnRemovePS2Button.Enabled = singleSelect;
        }

        #endregion

        #region recurring export
        /// <summary>
        /// Converts a project macro into the board's Macro form and adds it under its ID. It then
        /// recurses into any command whose type is Macro, so sub-macros at any depth are included.
        /// IDs missing from the macro model are skipped, and this covers button slots that name no
        /// existing macro.
        /// </summary>
        private void AddExportMacros(int macroID) {
            ModelKey macroKey = new ModelKey(macroID);
            // The same macro can be reached from several buttons, from reserved macros, or as a
            // sub-macro of itself or others. It is stored before its commands are walked, so it is
            // converted once.
            if (_macroModel.ExistExcludeOrder(macroKey) &&
                !_exportMacros.ContainsKey(macroID)) {
                Macro exportMacro = new Macro();
                _exportMacros.Add(macroID, exportMacro);
                ServoMacro macro = _macroModel[macroKey];

                exportMacro.MacroID = macro.ID.Key;
                exportMacro.MacroCaption = macro.Caption;

                // A macro with no command array is exported with zero commands and an empty list,
                // never a null list.
                if (macro.Commands == null) {
                    exportMacro.CommandCount = 0;
                    exportMacro.CommandList = new CommandBrief[0];
                } else {
                    // Counts, loop times and ratios are narrowed to the board's field widths
                    // (short, short, byte). The loop below runs over the narrowed count.
                    exportMacro.CommandCount = (short)macro.Commands.Length;
                    exportMacro.CommandList = new CommandBrief[exportMacro.CommandCount];
                    for (int i = 0; i < exportMacro.CommandList.Length; i++) {
                        CommandBrief brief =
                            exportMacro.CommandList[i] = new CommandBrief();
                        CommandAdapter adapter =
                            macro.Commands[i] as CommandAdapter;

                        // Each command brief carries only the target ID, its type and timing. The
                        // commands themselves are exported separately: actions in
                        // PrepareExportData, sub-macros by the recursive call below.
                        brief.CommandID = adapter.Command.ID.Key;
                        brief.Type = (byte)adapter.CommandType;
                        brief.Loop = (short)adapter.LoopTimes;
                        brief.Ratio = (byte)adapter.ProcessRatio;
                        brief.TotalInterval = adapter.ProcessInterval;

                        if (adapter.CommandType ==
                            ServoCommandType.Macro) {
                            AddExportMacros(brief.CommandID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds every piece of the export before anything is sent. It resets the collections and
        /// the size, picks the table, collects macros (reserved ones first, then those reached from
        /// the table's buttons), derives actions and servo parameters from the collected macros,
        /// and finally sums the sizes. It must run before AfterQueryMemorySizeAtExportData, which
        /// reads _exportDataSize and _exportTable.
        /// </summary>
        private void PrepareExportData() {
            _exportDataSize = 0;
            _exportMacros = new Dictionary<int, Macro>();
            _exportActions = new Dictionary<int, Action>();
            _exportServoParameters = new Dictionary<byte, ServoParameter>();

            _exportTable = 
                _joystickTableListView.SelectedObject as JoystickTable;

            // Reserved macros are exported whatever table is chosen, even when no button refers to
            // them.
            foreach (ServoMacro macro in _macroModel.Objects) {
                if (macro.IsReserved) {
                    AddExportMacros(macro.XmlID);
                }
            }

            // When the selection gives no table, the first table in the list is used. With an
            // empty list an empty JoystickTable is used, so the steps below always have a table to
            // work on.
            if (_exportTable == null) {
                if (_joystickTableListView.Items.Count > 0) {
                    _exportTable = (from JoystickTable table in _joystickTableListView.Objects
                                    select table).First();
                } else {
                    _exportTable = new JoystickTable();
                }
            }

            // Each button contributes up to three macros: press, long press and release. Repeated
            // or missing IDs are handled inside AddExportMacros.
            foreach (ButtonMacroMapping mapping in _exportTable.Buttons) {
                AddExportMacros(mapping.ButtonPressMacro);
                AddExportMacros(mapping.ButtonLongPressMacro);
                AddExportMacros(mapping.ButtonUpMacro);
            }

            // Runs only after all macros are collected, so actions used by sub-macros reached
            // through recursion are included too.
            foreach (var macroKV in _exportMacros) {
                foreach (CommandBrief brief in macroKV.Value.CommandList) {
                    ModelKey actionKey = new ModelKey(brief.CommandID);

                    if (brief.Type == 0 && // atomCommand
                        _actionModel.Exist(actionKey) &&
                        !_exportActions.ContainsKey(brief.CommandID)) {
                        Action export = new Action();
                        ServoAction action =
                            _actionModel[actionKey];
                        export.ActionID = brief.CommandID;
                        export.ActionCaption = action.Caption;
                        export.StepCount = (short)action.Count;
                        export.ServoList = new ServoBrief[export.StepCount];

                        for (int i = 0; i < export.ServoList.Length; i++) {
                            ServoBrief servoBrief =
                                export.ServoList[i] = new ServoBrief();
                            ServoStep step =
                                action.Steps[i];
                            servoBrief.ServoID = step.ID;
                            // The angle goes in the board's unit, as ExecuteAction sends it: an
                            // ADC-unit step as ADC counts, not as the UI's counts.
                            servoBrief.Degree = step.IsAngleUnitDegree ? step.Degree : ServoSpec.UiToAdc(step.Degree, step.ServoType);
                            servoBrief.Interval = step.PacketUsedInterval;

                            // The servo's calibration offset is subtracted from the exported
                            // angle. For example, a step at 90 on a servo with AdjustDegree 2 is
                            // exported as 88, and the offset itself goes out in that servo's
                            // ServoParameter. Servos unknown to the model keep the raw angle and
                            // get no parameter entry.
                            if (_servoModel.Exist(step.ID)) {
                                servoBrief.Degree -=
                                    _servoModel[step.ID].AdjustDegree;

                                if (!_exportServoParameters.ContainsKey(step.ID)) {
                                    ServoParameter sp = new ServoParameter();
                                    sp.ServoID = step.ID;
                                    sp.AdjustedDegree = _servoModel[step.ID].AdjustDegree;
                                    sp.ServoCaption = _servoModel[step.ID].Caption;
                                    _exportServoParameters.Add(step.ID, sp);
                                }
                            }
                        }

                        _exportActions.Add(brief.CommandID, export);
                    }
                }
            }

            // Calls with false are used here only for the sizes they return. The table is sent for
            // real later with true, in AfterQueryMemorySizeAtExportData.
            _exportDataSize += _servoController.AddJoystickTable(_exportTable, false);
            foreach (var macroKV in _exportMacros) {
                Macro macro = macroKV.Value;
                _exportDataSize += _servoController.AddMacro(macro, false);
            }

            foreach (var actionKV in _exportActions) {
                Action action = actionKV.Value;
                _exportDataSize += _servoController.AddAction(action, false);
            }

            ServoParameter[] parameters =
                _exportServoParameters.Values.ToArray();
            _exportDataSize += _servoController.AddServoParameter(parameters, false);
        }

        /// <summary>
        /// Starts the export. The data is prepared synchronously, then the first callback is stored
        /// before the transmission mode request, so the reply has a handler waiting when it
        /// arrives.
        /// </summary>
        public void ExportToBoard() {
            PrepareExportData();
            _afterTransmissionModeSettingAtExportData =
                AfterTransmissionModeSettingAtExportData;
            SetNewTransmissionMode();
        }
        #endregion

        #region after callback atExport
        /// <summary>
        /// Serial replies may arrive off the UI thread. The method posts itself to the UI thread
        /// with BeginInvoke and returns, so the body below runs once, on the UI thread. A result of
        /// 1 means success. Any other result ends the chain here.
        /// </summary>
        private void AfterTransmissionModeSettingAtExportData(byte result) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => {
                    AfterTransmissionModeSettingAtExportData(result);
                }));
                return;
            }
            // Clearing the field before the next request makes sure a repeated reply for this step
            // finds no handler.
            _afterTransmissionModeSettingAtExportData = null;
            if (result == 1) {
                _afterClearAllDataAtExportData = AfterClearAllDataAtExportData;
                _servoController.ClearAllData();
            }
        }

        /// <summary>
        /// After the board's data is cleared, the free memory size is queried next. A failed clear
        /// shows error code 10021 and ends the export.
        /// </summary>
        private void AfterClearAllDataAtExportData(byte result) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => {
                    AfterClearAllDataAtExportData(result);
                }));
                return;
            }
            _afterClearAllDataAtExportData = null;

            if (result == 1) {
                _afterQueryMemorySizeAtExportData = AfterQueryMemorySizeAtExportData;
                _servoController.QueryMemorySize();
            } else {
                MessageBox.Show(
                    string.Format(
                        LZ("Prompt.ErrorCode"),
                        "10021"),
                    LZ("UI.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the table only if everything prepared fits. For example, 4096 bytes free against
        /// an export of 3000 goes on, but 2000 free shows the memory-too-small message and stops
        /// before anything is written.
        /// </summary>
        private void AfterQueryMemorySizeAtExportData(int memorySize) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => {
                    AfterQueryMemorySizeAtExportData(memorySize);
                }));
                return;
            }
            _afterQueryMemorySizeAtExportData = null;

            if (memorySize >= _exportDataSize) {
                _afterAddJoystickTableAtExportData =
                    AfterAddJoystickTableAtExportData;
                _servoController.AddJoystickTable(_exportTable, true);
            } else {
                MessageBox.Show(LZ("Prompt.MemoryTooSmall"),
                    LZ("UI.MemoryTooSmall"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On a successful table write, resets the export macro cursor to 0 and calls
        /// AfterAddMacroAtImportData with a result of 1. A failed write shows error code 40031 and
        /// ends the export.
        /// </summary>
        private void AfterAddJoystickTableAtExportData(byte result) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => {
                    AfterAddJoystickTableAtExportData(result);
                }));
                return;
            }
            _afterAddJoystickTableAtExportData = null;
            if (result == 1) {
                _exportMacroIndex = 0;
                AfterAddMacroAtImportData(1);
            } else {
                MessageBox.Show(
                    string.Format(
                        LZ("Prompt.ErrorCode"),
                        "40031"),
                    LZ("UI.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
