/*
 * Exposes the view's toolbar and context-menu icons as settable Image properties, fills every
 * caption from locale keys, and runs the serial command chains that change servo mode and discover
 * servos. Each chain stores its arguments in fields, registers its next step in a delegate field,
 * then sends a request. Each step moves itself onto the UI thread and clears its own delegate
 * field. The mode-setting steps continue only on ResultType.OK, and the list step continues only
 * on a non-empty reply. The scan chain ends in AfterQueryServoAtScanServo, which merges the reply
 * into _servoModel and _servoBuffer, marks missing servos offline, adds new ones, and runs the
 * pending measure and hold callbacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using JaltaVik.Robot;
using JaltaVik.SerialManager;

namespace JaltaVik.ServoManager
{
    using Action = System.Action;

    public partial class ServoManagerView : UserControl, ISerialClient
    {
        // Description : 设置图片的访问属性...
        #region 设置图片的属性...
        /// <summary>
        /// 启动按钮图片...
        /// </summary>
        public Image StartImage
        {
            // Getter and setter both go straight to the toolbar button, so the property keeps no
            // image of its own. Assigning null clears the button icon.
            get
            {
                return _btnStart.Image;
            }
            set
            {
                _btnStart.Image = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern as StartImage, here for the serial stop button.
        /// </summary>
        public Image StopImage
        {
            get
            {
                return _btnStop.Image;
            }
            set
            {
                _btnStop.Image = value;
            }
        }


        /// <summary>
        /// Pass-through to the scan button's icon. No menu item shares it.
        /// </summary>
        public Image ScanServosImage
        {
            get
            {
                return _btnScanServos.Image;
            }
            set
            {
                _btnScanServos.Image = value;
            }
        }

        /// <summary>
        /// 增加舵机图片获取...
        /// </summary>
        public Image AddServosImage
        {
            get
            {
                // Only the toolbar button is behind this property. The getter returns whatever is
                // on _btnAddServos at the time of the call.
                return _btnAddServos.Image;
            }
            set
            {
                _btnAddServos.Image = value;
            }
        }

        /// <summary>
        /// 移除舵机
        /// </summary>
        public Image RemoveServosImage
        {
            get
            {
                // The getter reads only the toolbar button. An image set directly on
                // _mnuRemoveServos elsewhere is not returned here.
                return _btnRemoveServos.Image;
            }
            set
            {
                _btnRemoveServos.Image = value;
                // The context-menu entry receives the same Image reference as the button, so one
                // assignment keeps toolbar and menu alike.
                _mnuRemoveServos.Image = value;
            }
        }

        /// <summary>
        /// 增加位置 
        /// </summary>
        public Image AddPositionImage
        {
            get
            {
                return _btnAddPosition.Image;
            }
            set
            {
                // Two buttons take this icon: the list toolbar's add-position button and the
                // canvas toolbar's. Only _btnAddPosition is read back by the getter.
                _btnAddPosition.Image = value;
                _btnAddPositionFromCanvas.Image = value;
            }
        }

        /// <summary>
        /// 移除位置按钮
        /// </summary>
        public Image RemovePositionImage
        {
            get
            {
                return _btnRemovePosition.Image;
            }
            set
            {
                _btnRemovePosition.Image = value;
                // As with the other paired properties, the menu item mirrors the button image on
                // set, and the getter reads only the button.
                _mnuRemovePosition.Image = value;
            }
        }

        /// <summary>
        /// 测量舵机当前位置...
        /// </summary>
        public Image MeasurePositionImage
        {
            get
            {
                // Icon of the button whose text comes from "UI.MeasureDegree" in Locale.
                return _btnMeasureDegree.Image;
            }
            set
            {
                _btnMeasureDegree.Image = value;
            }
        }


        /// <summary>
        /// 对位置名称进行重新排序...
        /// </summary>
        public Image ReorderPositionCaptionImage
        {
            get
            {
                return _btnReorderPositionCaption.Image;
            }
            set
            {
                _btnReorderPositionCaption.Image = value;
            }
        }

        /// <summary>
        /// 对动作进行重新排序
        /// </summary>
        public Image ReorderActionCaptionImage
        {
            get
            {
                return _btnReorderActionCaption.Image;
            }
            set
            {
                _btnReorderActionCaption.Image = value;
            }
        }

        /// <summary>
        /// 对宏任务进行重新排序
        /// </summary>
        public Image ReorderMacroCaptionImage
        {
            get
            {
                return _btnReorderMacroCaption.Image;
            }
            set
            {
                _btnReorderMacroCaption.Image = value;
            }
        }

        /// <summary>
        /// 舵机当前位置的详细情况...
        /// </summary>
        public Image PositionDetailImage
        {
            get
            {
                return _btnPositionDetail.Image;
            }
            set
            {
                _btnPositionDetail.Image = value;
                // The detail button and its menu entry share one Image reference.
                _mnuPositionDetail.Image = value;
            }
        }

        /// <summary>
        /// 定位至某一位置
        /// </summary>
        public Image GotoPositionImage
        {
            get
            {
                return _btnGotoPosition.Image;
            }
            set
            {
                _btnGotoPosition.Image = value;
                // Mirrors the icon to the context menu. The canvas has a separate goto button with
                // its own property below.
                _mnuGotoPosition.Image = value;
            }
        }

        /// <summary>
        /// 从画布中定位到某一位置
        /// </summary>
        public Image GotoPositionFromCanvasImage
        {
            get
            {
                return _btnGotoPositionFromCanvas.Image;
            }
            set
            {
                // Only the canvas button, not _btnGotoPosition or _mnuGotoPosition, is affected by
                // this setter.
                _btnGotoPositionFromCanvas.Image = value;
            }
        }

        /// <summary>
        /// 将位置转换为动作
        /// </summary>
        public Image ConvertToActionImage
        {
            get
            {
                return _btnConvertToAction.Image;
            }
            set
            {
                _btnConvertToAction.Image = value;
                // Button and menu entry share the icon.
                _mnuConvertToAction.Image = value;
            }
        }

        /// <summary>
        /// 增加动作
        /// </summary>
        public Image AddActionImage
        {
            get
            {
                return _btnAddAction.Image;
            }
            set
            {
                _btnAddAction.Image = value;
            }
        }

        /// <summary>
        /// Plain pass-through for the open-project toolbar button.
        /// </summary>
        public Image OpenProjectImage
        {
            get
            {
                return _btnOpenProject.Image;
            }
            set
            {
                _btnOpenProject.Image = value;
            }
        }

        /// <summary>
        /// Plain pass-through for the save-project button. _mnuSaveProject and _mnuSaveProjectAs
        /// get text in Locale but no icon from this property.
        /// </summary>
        public Image SaveProjectImage
        {
            get
            {
                return _btnSaveProject.Image;
            }
            set
            {
                _btnSaveProject.Image = value;
            }
        }


        /// <summary>
        /// 新建工程图片
        /// </summary>
        public Image NewProjectImage
        {
            get
            {
                return _btnNewProject.Image;
            }
            set
            {
                _btnNewProject.Image = value;
            }
        }

        /// <summary>
        /// 移除动作
        /// </summary>
        public Image RemoveActionImage
        {
            get
            {
                return _btnRemoveAction.Image;
            }
            set
            {
                _btnRemoveAction.Image = value;
                // Menu entry mirrors the button icon.
                _mnuRemoveAction.Image = value;
            }
        }


        public Image RunActionImage
        {
            get
            {
                return _btnRunAction.Image;
            }
            set
            {
                _btnRunAction.Image = value;
                // Menu entry mirrors the run-action button icon.
                _mnuRunAction.Image = value;
            }
        }


        /// <summary>
        /// 增加宏任务
        /// </summary>
        public Image AddMacroImage
        {
            get
            {
                return _btnAddMacro.Image;
            }
            set
            {
                _btnAddMacro.Image = value;
            }
        }


        /// <summary>
        /// 移除宏任务
        /// </summary>
        public Image RemoveMacroImage
        {
            get
            {
                return _btnRemoveMacro.Image;
            }
            set
            {
                _btnRemoveMacro.Image = value;
                // Both the macro toolbar button and its menu entry take this image.
                _mnuRemoveMacro.Image = value;
            }
        }

        /// <summary>
        /// 执行宏任务
        /// </summary>
        public Image RunMacroImage
        {
            get
            {
                return _btnRunMacro.Image;
            }
            set
            {
                _btnRunMacro.Image = value;
                // Both the run-macro button and its menu entry take this image.
                _mnuRunMacro.Image = value;
            }
        }


        /// <summary>
        /// Pass-through only. Pause has no menu counterpart among these properties.
        /// </summary>
        public Image PauseMacroImage
        {
            get
            {
                return _btnPauseMacro.Image;
            }
            set
            {
                _btnPauseMacro.Image = value;
            }
        }


        /// <summary>
        /// Pass-through only. Stop has no menu counterpart among these properties.
        /// </summary>
        public Image StopMacroImage
        {
            get
            {
                return _btnStopMacro.Image;
            }
            set
            {
                _btnStopMacro.Image = value;
            }
        }

        /// <summary>
        /// 增加动作过程中的一个片段...
        /// </summary>
        public Image AddCommandImage
        {
            get
            {
                return _btnAddCommand.Image;
            }
            set
            {
                _btnAddCommand.Image = value;
            }
        }


        /// <summary>
        /// 移除关键帧的一个片段...
        /// </summary>
        public Image RemoveCommandImage
        {
            get
            {
                return _btnRemoveCommand.Image;
            }
            set
            {
                _btnRemoveCommand.Image = value;
                // Toolbar and menu remove-command entries share the icon.
                _mnuRemoveCommand.Image = value;
            }
        }

        /// <summary>
        /// 向上移动...
        /// </summary>
        public Image AscendCommandImage
        {
            get
            {
                return _btnAscendCommand.Image;
            }
            set
            {
                _btnAscendCommand.Image = value;
                // The ascend button and menu item share one image. The same pattern is used for
                // descend below.
                _mnuAscendCommand.Image = value;
            }
        }

        /// <summary>
        /// 向下移动...
        /// </summary>
        public Image DescendCommandImage
        {
            get
            {
                return _btnDescendCommand.Image;
            }
            set
            {
                _btnDescendCommand.Image = value;
                // Mirrors the image to the descend menu item.
                _mnuDescendCommand.Image = value;
            }
        }


        /// <summary>
        /// 为单位右键菜单添加图像...
        /// </summary>
        public Image AngleUnitImage
        {
            get
            {
                // Unlike most properties here, this one is backed only by a context-menu item,
                // with no toolbar button.
                return _mnuAngleUnit.Image;
            }
            set
            {
                _mnuAngleUnit.Image = value;
            }
        }


        /// <summary>
        /// 增加摇杆表
        /// </summary>
        public Image AddJoystickTableImage
        {
            get
            {
                // Pass-through for the joystick-table add button.
                return _btnAddJoystickTable.Image;
            }
            set
            {
                _btnAddJoystickTable.Image = value;
            }
        }
        /// <summary>
        /// 删除摇杆表
        /// </summary>
        public Image RemoveJoystickTableImage
        {
            get
            {
                return _btnRemoveJoystickTable.Image;
            }
            set
            {
                _btnRemoveJoystickTable.Image = value;
            }
        }


        /// <summary>
        /// 将数据导出
        /// </summary>
        public Image ExportDataImage
        {
            get
            {
                // Pass-through for the export button. Its text is set from "UI.ExportData" in
                // Locale.
                return _btnExportData.Image;
            }
            set
            {
                _btnExportData.Image = value;
            }
        }


        /// <summary>
        /// 导入数据
        /// </summary>
        public Image ImportDataImage
        {
            get
            {
                return _btnImportData.Image;
            }
            set
            {
                _btnImportData.Image = value;
            }
        }



        /// <summary>
        /// 编辑按钮按下时关联的宏任务
        /// </summary>
        public Image EditButtonPressMacroImage
        {
            get
            {
                // The three edit-macro buttons for press, long press and release each have their
                // own property. Setting one does not change the others.
                return _btnEditButtonPressMacro.Image;
            }
            set
            {
                _btnEditButtonPressMacro.Image = value;
            }
        }


        public Image EditButtonLongPressMacroImage
        {
            get
            {
                return _btnEditButtonLongPressMacro.Image;
            }
            set
            {
                _btnEditButtonLongPressMacro.Image = value;
            }
        }


        public Image EditButtonUpMacroImage 
        {
            get
            {
                return _btnEditButtonUpMacro.Image;
            }
            set
            {
                _btnEditButtonUpMacro.Image = value;
            }
        }



        /// <summary>
        /// 增加按键...
        /// </summary>
        public Image AddPS2ButtonImage
        {
            get
            {
                // Pass-through for the add-button toolbar item. Its text is set from
                // "UI.AddButton" in Locale.
                return _btnAddPS2Button.Image;
            }
            set
            {
                _btnAddPS2Button.Image = value;
            }
        }

        /// <summary>
        /// 移除按键...
        /// </summary>
        public Image RemovePS2ButtonImage
        {
            get
            {
                return _btnRemovePS2Button.Image;
            }
            set
            {
                _btnRemovePS2Button.Image = value;
            }
        }

        /// <summary>
        /// 框选舵机图片...
        /// </summary>
        public Image SelectedServosImage
        {
            get
            {
                // Backed by _btnSelectFromCanvas, the canvas selection button, although the
                // property name differs.
                return _btnSelectFromCanvas.Image;
            }
            set
            {
                _btnSelectFromCanvas.Image = value;
            }
        }

        /// <summary>
        /// The grid, real-time and lock properties each wrap one canvas toolbar button.
        /// </summary>
        public Image CanvasGridModeImage
        {
            get
            {
                return _btnCanvasGridMode.Image;
            }
            set
            {
                _btnCanvasGridMode.Image = value;
            }
        }

        public Image CanvasRealTimeModeImage
        {
            get
            {
                return _btnCanvasRealTimeMode.Image;
            }
            set
            {
                _btnCanvasRealTimeMode.Image = value;
            }
        }

        /// <summary>
        /// Backed by _btnCanvasLockScreen. Its text comes from "UI.LockScreen" in Locale.
        /// </summary>
        public Image CanvasGridLockImage
        {
            get
            {
                return _btnCanvasLockScreen.Image;
            }
            set
            {
                _btnCanvasLockScreen.Image = value;
            }
        }


        /// <summary>
        /// 设置舵机的皮肤颜色
        /// </summary>
        public Image SetStreamSkinColorImage
        {
            get
            {
                return _btnSetStreamSkinColor.Image;
            }
            set
            {
                // Pass-through for the skin-colour button on the canvas toolbar.
                _btnSetStreamSkinColor.Image = value;
            }
        }


        public Image MultiSelectImage
        {
            get
            {
                return _btnMultiSelect.Image;
            }
            set
            {
                _btnMultiSelect.Image = value;
            }
        }

        public Image EditStepIntervalImage
        {
            get
            {
                return _btnEditStepInterval.Image;
            }
            set
            {
                _btnEditStepInterval.Image = value;
                // The step interval button and menu item share one image.
                _mnuEditStepInterval.Image = value;
            }
        }

        public Image EditStepDegreeImage
        {
            get
            {
                return _btnEditStepDegree.Image;
            }
            set
            {
                _btnEditStepDegree.Image = value;

                // The degree menu item is kept in step with the button, as for the interval above.
                _mnuEditStepDegree.Image = value;
            }
        }


        public Image CopyActionCaptionImage
        {
            get
            {
                return _btnCopyActionCaption.Image;
            }
            set
            {
                _btnCopyActionCaption.Image = value;
                // Copy button and copy menu entry share one image.
                _mnuCopyActionCaption.Image = value;
            }
        }


        /// <summary>
        /// 步进动作...
        /// </summary>
        public Image StepActionImage
        {
            get
            {
                return _btnStepAction.Image;
            }
            set
            {
                _btnStepAction.Image = value;
                // Step button and step menu entry share one image.
                _mnuStepAction.Image = value;
            }
        }


        public Image GenerateMacroDefinationImage
        {
            get
            {
                return _btnGenerateMacroDefination.Image;
            }
            set
            {
                _btnGenerateMacroDefination.Image = value;
            }
        }

        /// <summary>
        /// 生成动作的底层协议
        /// </summary>
        public Image GenerateActionDefinationImage
        {
            get
            {
                return _btnGenerateActionDefination.Image;
            }
            set
            {
                // Pass-through for the button whose text comes from "UI.GenerateActionDefination".
                _btnGenerateActionDefination.Image = value;
            }
        }


        /// <summary>
        /// 释放所有的舵机
        /// </summary>
        public Image ReleaseAllServosImage
        {
            get
            {
                return _btnReleaseAllServos.Image;
            }
            set
            {
                // Release-all and hold-all each wrap a single toolbar button.
                _btnReleaseAllServos.Image = value;
            }
        }


        public Image HoldAllServosImage
        {
            get
            {
                return _btnHoldAllServos.Image;
            }
            set
            {
                _btnHoldAllServos.Image = value;
            }
        }


        public Image ServoPadLayoutImage
        {
            get
            {
                return _btnServoPadLayout.Image;
            }
            set
            {
                // Pass-through for the layout button. _mnuReadLayoutFromProject gets text in
                // Locale but no icon here.
                _btnServoPadLayout.Image = value;
            }
        }
        #endregion


        /// <summary>
        /// Looks up a key such as "UI.Fast" through Resources.LocaleHelper. Every caption in Locale
        /// goes through this helper, so the helper has to be initialized before the first lookup.
        /// </summary>
        private string LZ(string text){  return Resources.LocaleHelper.GetString(text); }

        /// <summary>
        /// 本地化文本
        /// </summary>
        private void Locale()
        {
            // Falls back to en_US only when nothing has initialized the helper yet. A language
            // chosen earlier by the host is kept.
            if (!Resources.LocaleHelper.IsInitialize)
            {
                Resources.LocaleHelper.Initialize(PluginCore.Localization.LocaleVersion.en_US);
            }

            // Items are appended without clearing the list, so each call of Locale adds three more
            // entries. The order fixes the indices: 0 Fast, 1 Medium, 2 Slow.
            _cboServoSpeed.Items.Add(LZ("UI.Fast"));
            _cboServoSpeed.Items.Add(LZ("UI.Medium"));
            _cboServoSpeed.Items.Add(LZ("UI.Slow"));
            // Index 1 picks the second of the three items just added, Medium, as the default
            // speed.
            _cboServoSpeed.SelectedIndex = 1;

            /// 左上方的工具条...
            _cboServoStreamList.ToolTipText = LZ("UI.Selection");
            _cboServoSpeed.ToolTipText = LZ("UI.ServoSpeed"); 

            //----------------------------------------
            //       界面菜单本地化
            //----------------------------------------

            /// 舵机...
            _colServoStream.AspectToStringFormat = LZ("UI.StreamFormat");
            _colServoStream.Text = LZ("UI.Stream");
            // AspectToStringFormat is applied as a composite format string to each cell value. The
            // localized text has to keep its format placeholder, or the stream and order numbers
            // disappear from the column.
            _colServoOrder.AspectToStringFormat = LZ("UI.OrderFormat");
            _colServoOrder.Text = LZ("UI.Order");

            // The step list's stream and order columns reuse the servo list's format keys, so the
            // same value reads the same in both lists.
            _colStepStream.AspectToStringFormat = LZ("UI.StreamFormat");
            _colStepStream.Text = LZ("UI.Stream");
            _colStepOrder.AspectToStringFormat = LZ("UI.OrderFormat");
            _colStepOrder.Text = LZ("UI.Order");

            _colServoCaption.Text = LZ("UI.Caption");
            _colIsOnline.Text = LZ("UI.Online");

            // Degree, current, temperature and hold columns of the servo list get their headers
            // here. Their cell values come from the servo objects updated in
            // AfterQueryServoAtScanServo.
            _colServoDegree.Text = LZ("UI.Degree");
            _colCurrent.Text = LZ("UI.Current");
            _colTemperature.Text = LZ("UI.Temperature");
            _colToggleHold.Text = LZ("UI.Hold");

            _btnScanServos.Text = LZ("UI.ScanServo");
            _btnAddServos.Text = LZ("UI.AddServo");
            _btnRemoveServos.Text = LZ("UI.RemoveServo"); 
            _btnMeasureDegree.Text = LZ("UI.MeasureDegree");

            // Description : 舵机位置...
            #region 舵机管理界面的本地化

            // Description : 舵机管理界面...;
            _pageServo.Text = LZ("UI.Servo");
            // Tab captions are set per page. The servo, position, action, macro and control pages
            // each get one here or in the regions below.
            _pagePosition.Text = LZ("UI.Position");

            _colPositionCaption.Text = LZ("UI.Caption");
            _colDegreeCount.Text = LZ("UI.Count");
            _btnAddPosition.Text = LZ("UI.AddPosition");
            _btnRemovePosition.Text = LZ("UI.RemovePosition");
            _btnReorderPositionCaption.Text = LZ("UI.ReorderPositionCaption");
            _btnPositionDetail.Text = LZ("UI.PositionDetail");
            _btnGotoPosition.Text = LZ("UI.GotoPosition");
            _btnConvertToAction.Text = LZ("UI.ConvertToAction");
            #endregion



            // Description : 动作对应的字符串...
            #region  动作管理界面本地化...
            /// <summary>
            /// 动作对应的字符串...
            /// </summary>
            _pageAction.Text = LZ("UI.Action");
            _actionCaption.Text = LZ("UI.Caption");
            _colStepCount.Text = LZ("UI.Count");
            // These two headers were already set above with the same keys, so the result is
            // unchanged.
            _colStepStream.Text = LZ("UI.Stream");
            _colStepOrder.Text = LZ("UI.Order");
            _colStepDegree.Text = LZ("UI.Degree");
            _colStepInterval.Text = LZ("UI.Interval"); 

            _btnAddAction.Text = LZ("UI.AddAction");
            // The add-action button also gets a tooltip with the same text, which the other
            // toolbar buttons here do not receive.
            _btnAddAction.ToolTipText = LZ("UI.AddAction");
            // The two drop-down entries below the add-action button get separate captions for
            // creating an action from a stored position or from a fresh measurement.
            _mnuAddActionFromPosition.Text = LZ("UI.AddActionFromPosition");
            _mnuAddActionFromMeasure.Text = LZ("UI.AddActionFromMeasure"); 
            _btnRemoveAction.Text = LZ("UI.RemoveAction");
            _btnReorderActionCaption.Text = LZ("UI.ReorderActionCaption");
            _btnRunAction.Text = LZ("UI.RunAction");
            #endregion

            // Description : 宏...
            #region  宏...
            _pageMacro.Text = LZ("UI.Macro");
            _colMacroCaption.Text = LZ("UI.Caption");
            _colCommandCount.Text = LZ("UI.Count");  
            _colMacroReserved.Text = LZ("UI.Reserved");

            _colCommandCaption.Text = LZ("UI.Caption");
            _colCurrentLoop.Text = LZ("UI.CurrentLoop");
            _colMacroLoop.Text = LZ("UI.Loop");  
            _colCommandProcessRatio.Text = LZ("UI.ProcessRatio");
            _colCommandDesc.Text = LZ("UI.Description");


           

            _colSubcommandCaption.Text = LZ("UI.Caption");   
            _colSubcommandProcessRatio.Text = LZ("UI.ProcessRatio"); 
            _colSubcommandDesc.Text = LZ("UI.Description");

            _btnAddCommand.Text = LZ("UI.AddCommand");
            // One menu caption per command kind that can be added to a macro: action, macro,
            // delay, release and stop.
            _mnuAddActionCommand.Text = LZ("UI.AddActionCommand");
            _mnuAddMacroCommand.Text = LZ("UI.AddMacroCommand");
            _mnuAddDelayCommand.Text = LZ("UI.AddDelayCommand");
            _mnuAddReleaseCommand.Text = LZ("UI.AddReleaseCommand");
            _mnuAddStopCommand.Text = LZ("UI.AddStopCommand");

            _btnRemoveCommand.Text = LZ("UI.RemoveCommand");
            _btnAscendCommand.Text = LZ("UI.AscendCommand");
            _btnDescendCommand.Text = LZ("UI.DescendCommand");


            _btnAddMacro.Text = LZ("UI.AddMacro");
            _btnRemoveMacro.Text = LZ("UI.RemoveMacro");
            _btnReorderMacroCaption.Text = LZ("UI.ReorderMacroCaption");
            _btnRunMacro.Text = LZ("UI.RunMacro");
            _btnPauseMacro.Text = LZ("UI.PauseMacro");
            _btnStopMacro.Text = LZ("UI.StopMacro");
            #endregion



            // 层叠窗体的菜单栏...
            #region 层叠窗体的菜单栏...

            _btnStart.Text = LZ("UI.StartSerialPort");
            // Start and stop captions for the serial port buttons, whose icons are the StartImage
            // and StopImage properties.
            _btnStop.Text = LZ("UI.StopSerialPort");


            _btnNewProject.Text = LZ("UI.NewProject");
            _btnOpenProject.Text = LZ("UI.OpenProject");
            _btnSaveProject.Text = LZ("UI.SaveProject");
            // The save button and the save menu item share one key. "Save as" has its own key.
            _mnuSaveProject.Text = LZ("UI.SaveProject");
            _mnuSaveProjectAs.Text = LZ("UI.SaveProjectAs"); 
            #endregion

            // Description : 动作菜单栏的本地化...
            #region 动作菜单栏的本地化
            _mnuRemoveServos.Text = LZ("UI.RemoveServo");
            _mnuEditServoCaption.Text = LZ("UI.EditCaption"); 



            _mnuRemovePosition.Text = LZ("UI.RemovePosition");
            _mnuPositionDetail.Text = LZ("UI.PositionDetail");
            _mnuGotoPosition.Text = LZ("UI.GotoPosition");
            _mnuConvertToAction.Text = LZ("UI.ConvertToAction");
            _mnuEditPositionCaption.Text = LZ("UI.EditCaption");
            _mnuEditPositionInterval.Text = LZ("UI.EditInterval"); 



            _mnuRemoveAction.Text = LZ("UI.RemoveAction");
            _mnuCopyActionCaption.Text = LZ("UI.CopyAction");
            _btnCopyActionCaption.Text = LZ("UI.CopyAction");
            _btnStepAction.Text = LZ("UI.StepAction");
            _mnuStepAction.Text = LZ("UI.StepAction");
            _mnuRunAction.Text = LZ("UI.RunAction");
            _mnuEditActionCaption.Text = LZ("UI.EditCaption");  
            _mnuEditStepDegree.Text = LZ("UI.EditDegree");
            _mnuEditStepInterval.Text = LZ("UI.EditInterval");

            // The step degree and interval buttons use the same keys as their menu counterparts
            // set just above.
            _btnEditStepDegree.Text = LZ("UI.EditDegree");
            _btnEditStepInterval.Text = LZ("UI.EditInterval");

            _mnuRemoveMacro.Text = LZ("UI.RemoveMacro");
            _mnuRunMacro.Text = LZ("UI.RunMacro");
            _mnuEditMacroCaption.Text = LZ("UI.EditCaption");  

            _mnuRemoveCommand.Text = LZ("UI.RemoveCommand");
            _mnuAscendCommand.Text = LZ("UI.AscendCommand");
            _mnuDescendCommand.Text = LZ("UI.DescendCommand");
            _mnuEditCommandInterval.Text = LZ("UI.EditDelayCommand");
            _mnuEditProcessRatio.Text = LZ("UI.EditProcessRatio");
            _mnuEditLoopTimes.Text = LZ("UI.EditLoopTimes");





            // Only the degree entry of the angle-unit menu gets a caption here.
            _mnuAngleUnit.Text = LZ("UI.AngleUnit");
            _mnuAngleUnitDegree.Text = LZ("UI.Degree");
            #endregion

            // Description : 对界面的本地化...
            #region 对界面的本地化
            _pageControl.Text = LZ("UI.Control");

            _btnAddJoystickTable.Text = LZ("UI.AddJoystickTable");
            _btnExportData.Text = LZ("UI.ExportData");
            _btnImportData.Text = LZ("UI.ImportData");
            _btnRemoveJoystickTable.Text = LZ("UI.RemoveJoystickTable");
            _colTableCaption.Text = LZ("UI.Caption");
             

            _colButtonCaption.Text = LZ("UI.Caption");
            _colButtonCount.Text = LZ("UI.Count");
            // The press, long-press and release macro columns use the same keys as the edit
            // buttons set a few lines below, so column and button read alike.
            _colButtonPressMacro.Text = LZ("UI.ButtonPress");
            _colButtonLongPressMacro.Text = LZ("UI.ButtonLongPress");
            _colButtonUpMacro.Text = LZ("UI.ButtonUp");
            _colUninterruptible.Text = LZ("UI.Uninterruptible");  
            _btnEditButtonPressMacro.Text = LZ("UI.ButtonPress");
            _btnEditButtonLongPressMacro.Text = LZ("UI.ButtonLongPress");
            _btnEditButtonUpMacro.Text = LZ("UI.ButtonUp"); 

            _btnSelectFromCanvas.Text = LZ("UI.SelectServo");
            _btnAddPositionFromCanvas.Text = LZ("UI.AddPosition");
            _btnSetStreamSkinColor.Text = LZ("UI.SetSkinColor");
            _btnCanvasGridMode.Text = LZ("UI.GridMode");
            _btnCanvasRealTimeMode.Text = LZ("UI.RealTimeMode");
            _btnCanvasLockScreen.Text = LZ("UI.LockScreen");
            _btnGotoPositionFromCanvas.Text = LZ("GotoPosition");
            _btnMultiSelect.Text = LZ("UI.MultiSelect");
            _btnGotoPositionFromCanvas.Text = LZ("UI.GotoPosition");
            _btnGenerateMacroDefination.Text = LZ("UI.GenerateMacroDefination");
            _btnGenerateActionDefination.Text = LZ("UI.GenerateActionDefination");
            _btnReleaseAllServos.Text = LZ("UI.ReleaseAllServos");
            _btnHoldAllServos.Text = LZ("UI.HoldAllServos");


            // The PS2 add/remove buttons reuse the generic "UI.AddButton" and "UI.RemoveButton"
            // keys.
            _btnAddPS2Button.Text = LZ("UI.AddButton");
            _btnRemovePS2Button.Text = LZ("UI.RemoveButton");

            _btnServoPadLayout.Text = LZ("UI.Layout");
            _mnuReadLayoutFromProject.Text = LZ("UI.ReadLayoutFromProject"); 
            #endregion


            // These are static formats on Robot types, not on this view. They change how every
            // command, delay, release, stop, action and macro describes itself anywhere in the
            // process from now on.
            Robot.CommandAdapter.DescriptionFormat = LZ("UI.CommandDescriptionFormat");
            Robot.ServoDelay.DescriptionFormat = LZ("UI.DelayDescriptionFormat");
            Robot.ServoRelease.DescriptionFormat = LZ("UI.ReleaseDescriptionFormat");
            Robot.ServoStop.DescriptionFormat = LZ("UI.StopDescriptionFormat");

            Robot.ServoAction.DescriptionFormat = LZ("UI.ActionDescriptionFormat");
            Robot.ServoMacro.DescriptionFormat = LZ("UI.MacroDescriptionFormat");
        }


        #region 设置舵机的控制模式
        /// <summary>
        /// _setIsStart and _setIsHoldOn keep SetServoParameter's flags alive across the
        /// asynchronous mode switch, alongside the ID in _setServoID.
        /// </summary>
        bool _setIsStart;
        bool _setIsHoldOn;
        /// <summary>
        /// Starts a two-step chain: SetNewTransmissionMode first, then, once that reply reports OK,
        /// the actual parameter write. No servo command is sent here; the arguments are parked in
        /// fields and read back by AfterTransmissionModeSettingAtSetServoParameter. Calling again
        /// before the chain finishes overwrites ID, flags and callback, so the earlier request's
        /// values are lost.
        /// </summary>
        public void SetServoParameter(byte id, bool isStart, bool isHoldOn, Action callback = null)
        {
            _setServoID = id;
            _setIsStart = isStart;
            _setIsHoldOn = isHoldOn;
            _setServoParameterCallback = callback;
            // The continuation is assigned before SetNewTransmissionMode is called, so it is
            // already in place while that call runs.
            _afterTransmissionModeSettingAtSetServoParameter = new Action<byte>(AfterTransmissionModeSettingAtSetServoParameter); 
            SetNewTransmissionMode();
        }
         
        void AfterTransmissionModeSettingAtSetServoParameter(byte result)
        {
            // When called off the UI thread, BeginInvoke queues the same call on the control's
            // thread and returns at once. The rest of the method therefore runs only where
            // touching controls and fields shared with the UI is allowed.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterTransmissionModeSettingAtSetServoParameter(result);
                }));
                return;
            }

            // Cleared first so this step is consumed once. Any result other than OK ends the chain
            // here, and then _setServoParameterCallback is never called.
            _afterTransmissionModeSettingAtSetServoParameter = null;
            if (result == (byte)ResultType.OK)
            { 
                // The reply handler for the parameter write is registered before the request goes
                // out, the same ordering as in the first step.
                _afterSetServoParameterAtSetServoParameter = new Action<byte, bool, bool>(AfterSetServoParameterAtSetServoParameter);
                // The values written come from the fields saved by SetServoParameter, not from
                // this method's arguments.
                _servoController.SetServoParameter(_setServoID, _setIsStart, _setIsHoldOn);
            }
        }
        
        /// <summary>
        /// Final step: applies the start and hold flags to the model and list view, then runs the
        /// caller's callback. The flags used are this method's arguments, not the _setIs fields.
        /// </summary>
        public void AfterSetServoParameterAtSetServoParameter(byte id, bool isStart, bool isHoldOn)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterSetServoParameterAtSetServoParameter(id, isStart, isHoldOn);
                }));
                return;
            }

            _afterSetServoParameterAtSetServoParameter = null;

            // 255 is the broadcast ID, so the flags apply to every servo in the model, but only
            // online ones are changed. Example: servo 1 online, servo 2 offline, both flags false.
            // Servo 1 gets both flags cleared and its hold flag reset through SetHoldFag; servo 2
            // keeps its old values.
            if (id == 255) // 所有的舵机状态
            { 
                foreach (var servo in _servoModel.Objects)
                {
                    if (servo.IsOnline)
                    {
                        servo.IsServoStart = isStart;
                        servo.IsServoHoldOn = isHoldOn;
                        // Only the false/false combination resets the hold flag. Start without
                        // hold, or hold alone, leaves SetHoldFag uncalled.
                        if (!isStart && !isHoldOn)
                        {
                            SetHoldFag(servo.ID, false); // 如果两者同时不被设置, 认为已经取消HOLD
                        }
                        _servoListView.UpdateObject(servo);
                    }
                }
            }
            else // 特定ID的舵机状态
            {
                // An unknown ID or an offline servo is skipped without error, and the callback
                // below still runs.
                if (_servoModel.Exist(id) && _servoModel[id].IsOnline)
                {
                    _servoModel[id].IsServoStart = isStart;
                    _servoModel[id].IsServoHoldOn = isHoldOn;
                    if (!isStart && !isHoldOn)
                    {
                        SetHoldFag(id, false); // 如果两者同时不被设置, 认为已经取消HOLD
                    }
                    _servoListView.UpdateObject(_servoModel[id]);
                }
            }

            // Runs after either branch, even when no servo matched. The field is not cleared, so
            // the same delegate stays stored until the next SetServoParameter replaces it.
            if (_setServoParameterCallback != null)
            {
                _setServoParameterCallback();
            }
        }
        #endregion 设置设置控制模式

        #region 设置角度数据的单位 角度/步数
        /// <summary>
        /// Same pattern as SetServoParameter: unit and callback are parked in fields, the mode
        /// switch runs first, and AfterTransmissionModeSettingAtSetAngleUnit is registered as the
        /// next step.
        /// </summary>
        public void SetAngleUnit(bool unitIsDegree, Action callback = null)
        {
            _setAngleUnitIsDegree = unitIsDegree;
            _setAngleUnitIsDegreeCallback = callback;
            _afterTransmissionModeSettingAtSetAngleUnit = new Action<byte>(AfterTransmissionModeSettingAtSetAngleUnit);
            SetNewTransmissionMode();
        }

        #endregion 设置角度数据的单位


        #region 扫描舵机...
        /// <summary>
        /// First step of a scan after the transmission mode is set. On OK it asks the controller
        /// for the list of present servo IDs. Any other result ends the scan with the model
        /// unchanged and no callbacks run.
        /// </summary>
        void AfterTransmissionModeSettingAtScanServo(byte result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterTransmissionModeSettingAtScanServo(result);
                }));
                return;
            }
            _afterTransmissionModeSettingAtScanServo = null;
            if (result == (byte)ResultType.OK)
            { 
                // The list handler is registered before QueryServoList is called, so it is in
                // place for the reply.
                _afterQueryServoListAtScanServo = new Action<Byte[]>(AfterQueryServoListAtScanServo);
                _servoController.QueryServoList(); 
            }
        }

      

        void AfterQueryServoListAtScanServo(byte[] servoIDs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryServoListAtScanServo(servoIDs);
                }));
                return;
            }
            _afterQueryServoListAtScanServo = null;

            // The returned IDs are only checked for being non-empty. The servo data then comes
            // from one broadcast query to ID 255, not from one query per listed ID. A null or
            // empty list ends the scan here, and servos keep their previous online state.
            if (servoIDs != null && servoIDs.Length > 0)
            {
                _scanServoID = 255; // Broadcast
                _afterQueryServoAtScanServo = new Action<Servo[]>(AfterQueryServoAtScanServo);
                _servoController.QueryServo(_scanServoID);
            }
        }

        public void SetAllServosOffline()
        { 
            // Passing null runs the merge with no replies. No servo matches, so every servo in the
            // model is marked offline with start and hold cleared. The tail of the merge still
            // runs too: a pending add-position flag, the measure and hold callbacks, and the
            // real-time re-measure.
            AfterQueryServoAtScanServo(null);
        }


        /// <summary>
        /// Merges one broadcast reply into the model: updates known servos, marks unanswered ones
        /// offline, adds newly seen ones, and keeps _servoBuffer holding every model servo. It then
        /// fires the pending follow-ups in a fixed order: add position, measure callback, hold
        /// callback, real-time measuring.
        /// </summary>
        void AfterQueryServoAtScanServo(Servo[] servos)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    AfterQueryServoAtScanServo(servos);
                }));
                return;
            }
            _afterQueryServoAtScanServo = null;


            if (servos == null)
            {
                // Null is handled as "no servo answered", so the rest of the method needs no null
                // checks.
                servos = new Servo[0];
            }

            // 在线的舵机转换为字典
            Dictionary<byte, Servo> dictServos = new Dictionary<byte, Servo>();
            // Builds an ID lookup from the reply, skipping broadcast ID 255 and keeping only the
            // first entry of a repeated ID. Example: entries with IDs 3, 3, 255, 7 give a
            // dictionary holding the first 3 and 7.
            foreach (var servo in servos)
            {
                if (servo.ID != 255)
                {
                    if (!dictServos.ContainsKey(servo.ID))
                    {
                        dictServos.Add(servo.ID, servo);
                    }
                }
            }
            // 遍历当前存在的舵机
            foreach (var servo in _servoModel.Objects)
            { 
                // Known servos keep their existing object in the model; the reply object is not
                // swapped in. Only the online flag is set here, and the measured values go through
                // _servoModel.Update by ID.
                if (dictServos.ContainsKey(servo.ID))
                {
                    Servo newServo = dictServos[servo.ID];
                    servo.IsOnline = true;

                    /// 标记新的参数 电压/温度...
                    _servoModel.Update(newServo.ID,newServo.Degree,newServo.CurrentADC,
                        newServo.TemperatureADC, newServo.Timer, newServo.IsServoStart,newServo.IsServoHoldOn);

                }
                else
                {
                    // A servo missing from the reply is marked offline with start and hold
                    // cleared. Its caption and other fields are not touched here.
                    servo.IsOnline = false;
                    servo.IsServoStart = false;
                    servo.IsServoHoldOn = false;
                }

                /// 将这个舵机强制加入缓存中...
                if (!this._servoBuffer.Contains(servo))
                {
                    // Every model servo, online or offline, ends up in _servoBuffer. The Contains
                    // check keeps the same object from being added twice.
                    _servoBuffer.Add(servo);
                }
               
            }

            /// 对于新增加的舵机, 将其增加到舵机管理对象模型中...
            /// <summary>
            /// 查询后在线的比当前列表长度多(即还有新增加的在线的)
            /// </summary>
            foreach (var servo in servos)
            {
                // Reply entries whose ID the model does not know yet become new servos, again
                // skipping 255. Continuing the example with a model holding 3 and 5: 3 was updated
                // above, 5 was marked offline, and 7 is added here.
                if (!_servoModel.Exist(servo.ID) && servo.ID != 255)//如果还有查询返回但是没有算入当前列表的
                {
                    // A new servo takes the view's current angle unit and a caption built from
                    // stream and order. For example, stream 2 and order 5 give "#2-5".
                    servo.IsAngleUnitDegree = this.IsAngleUnitDegree;
                    servo.Caption = string.Format("#{0}-{1}", servo.Stream, servo.Order);
                    servo.IsOnline = true;
                    _servoModel.Add(servo);

                    // 将舵机的角度数据置于缓存中...
                    _servoBuffer.Add(servo);
                }
            }

            // The flag is set by a measure request that also wants a pose recorded. The position
            // is taken after the model has been updated, so it holds the newly measured angles.
            // The flag is reset before the dialog opens, so a reply handled while it is open (the
            // real-time measuring) does not open a second one.
            if (_isAddPositionAfterMeasureDegreeAfterResponse)
            {
                _isAddPositionAfterMeasureDegreeAfterResponse = false;
                /// 将测量角度改变的结果加入到当前位置中...
                AddPosition(_servoModel.GetPosition());
            }

            // The callbacks are invoked but not cleared here, so they run again on every later
            // merge, including one from SetAllServosOffline, until their owner resets them.
            if (_measureDegreeCallback != null)
            {
                _measureDegreeCallback();
            }

            /// 回调当前解锁的操作...
            if (_holdOnServoCallback != null)
            {
                _holdOnServoCallback();
            }

            // In real-time mode each merge starts another MeasureDegree. Its completion refreshes
            // the servo pad from the model, except while IsUserMove is set, so measured values do
            // not overwrite a pad the user is moving.
            if (_servoCanvas.IsRealTimeMode)
            {
                this.MeasureDegree(false, () =>
                {
                    if (!_servoCanvas.IsUserMove)
                    {
                        _servoCanvas.UpdateServoPadValue();
                    }
                });
            }
        }
        #endregion 扫描舵机

        #region 更新舵机保持状态
        /// <summary>
        /// Same update as the per-ID branch of AfterSetServoParameterAtSetServoParameter, for a
        /// servo object already at hand. Offline servos are left unchanged, and false/false also
        /// resets the hold flag through SetHoldFag.
        /// </summary>
        private void UpdateHoldStatus(Servo servo, bool isStart, bool isHoldOn)
        {
            if (servo.IsOnline)
            {
                servo.IsServoStart = isStart;
                servo.IsServoHoldOn = isHoldOn;
                if (!isStart && !isHoldOn)
                {
                    SetHoldFag(servo.ID, false); // 如果两者同时不被设置, 认为已经取消HOLD
                }
                _servoListView.UpdateObject(servo);
            }
        }
        #endregion 更新舵机转态
    }
}
