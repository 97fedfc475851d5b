// Stand-in for the ObjectListView library (BrightIdeasSoftware), which the package registry does not serve.
// Own code written from the callers in this repo: drawing the cells and editing them in place.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public partial class ObjectListView
    {
        private CellEditEventArgs _edit;
        private bool _editIsDefault;
        private Type _editType;

        #region Drawing
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);
            OLVColumn column = e.Header as OLVColumn;
            if (column == null || !column.HeaderCheckBox)
            {
                e.DrawDefault = true;
                return;
            }
            e.DrawBackground();
            Rectangle box = CheckBoxBounds(e.Bounds);
            DrawCheckBox(e.Graphics, box, column.HeaderCheckState == CheckState.Checked);
            Rectangle text = Rectangle.FromLTRB(box.Right + 4, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
            TextRenderer.DrawText(e.Graphics, column.Text, Font, text, SystemColors.ControlText, TextFlags(column));
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // The cells are drawn one by one in OnDrawSubItem.
            base.OnDrawItem(e);
        }

        /// <summary>
        /// The stub paints each cell itself: background, then a check box, or image and text.
        /// ObjectListView draws cells through its renderer objects, so renderer settings have no
        /// effect here.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            OLVListItem item = e.Item as OLVListItem;
            OLVColumn column = e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex] as OLVColumn : null;
            Rectangle cell = e.Bounds;
            Color back, fore;
            if (e.Item.Selected && (FullRowSelect || e.ColumnIndex == 0))
            {
                back = ContainsFocus ? SystemColors.Highlight : UnfocusedSelectedBackColor;
                fore = ContainsFocus ? SystemColors.HighlightText : UnfocusedSelectedForeColor;
            }
            else if (e.Item.UseItemStyleForSubItems)
            {
                back = e.Item.BackColor;
                fore = e.Item.ForeColor;
            }
            else
            {
                back = e.SubItem.BackColor;
                fore = e.SubItem.ForeColor;
            }
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, cell);
            }
            if (item == null || column == null)
            {
                return;
            }
            if (column.CheckBoxes)
            {
                DrawCheckBox(e.Graphics, CheckBoxBounds(cell), GetAspect(item.RowObject, column) is bool b && b);
                return;
            }
            Rectangle text = Rectangle.FromLTRB(cell.Left + 2, cell.Top, cell.Right, cell.Bottom);
            if (column.ImageGetter != null && (e.ColumnIndex == 0 || ShowImagesOnSubItems)
                && column.ImageGetter(item.RowObject) is Image image)
            {
                Region clip = e.Graphics.Clip;
                e.Graphics.SetClip(cell);
                e.Graphics.DrawImage(image, text.X, cell.Y + (cell.Height - image.Height) / 2, image.Width, image.Height);
                e.Graphics.Clip = clip;
                text = Rectangle.FromLTRB(text.Left + image.Width + 2, text.Top, text.Right, text.Bottom);
            }
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, e.SubItem.Font ?? Font, text, fore, TextFlags(column));
        }

        private static void DrawCheckBox(Graphics graphics, Rectangle box, bool isChecked)
        {
            ControlPaint.DrawCheckBox(graphics, box, ButtonState.Flat | (isChecked ? ButtonState.Checked : ButtonState.Normal));
        }

        private static TextFormatFlags TextFlags(ColumnHeader column)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (column.TextAlign == HorizontalAlignment.Right)
            {
                flags |= TextFormatFlags.Right;
            }
            else if (column.TextAlign == HorizontalAlignment.Center)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            return flags;
        }
        #endregion

        #region Cell editing
        /// <summary>
        /// Starts editing a cell: CellEditStarting may cancel or put its own editor in e.Control;
        /// the editor is placed on the cell. Ignored while CellEditActivation is None, for a row or
        /// column that is not there, and for read-only or check-box columns.
        /// </summary>
        public void EditSubItem(OLVListItem item, int subItemIndex)
        {
            if (CellEditActivation == CellEditActivateMode.None || item == null || item.ListView != this
                || subItemIndex < 0 || subItemIndex >= Columns.Count)
            {
                return;
            }
            OLVColumn column = Columns[subItemIndex] as OLVColumn;
            if (column == null || !column.IsEditable || column.CheckBoxes)
            {
                return;
            }
            FinishCellEdit(true);
            item.EnsureVisible();
            Rectangle cell = CellBounds(item, subItemIndex);
            object value = GetAspect(item.RowObject, column);
            // This stub always offers a TextBox as the default editor. ObjectListView instead
            // picks its default editor by the aspect's type, for example a date picker for
            // DateTime values.
            TextBox box = new TextBox { Text = value?.ToString() ?? string.Empty, TextAlign = column.TextAlign };
            CellEditEventArgs args = new CellEditEventArgs(column, box, cell, item, subItemIndex) { Value = value };
            CellEditStarting?.Invoke(this, args);
            if (args.Control != box)
            {
                box.Dispose();
            }
            if (args.Cancel || args.Control == null)
            {
                args.Control?.Dispose();
                return;
            }
            _edit = args;
            _editIsDefault = args.Control == box;
            _editType = GetAspectType(item.RowObject, column) ?? value?.GetType();

            Control control = args.Control;
            bool wholeCell = column.CellEditUseWholeCell ?? CellEditUseWholeCell;
            control.Bounds = wholeCell || control.Height >= cell.Height
                ? cell
                : new Rectangle(cell.X, cell.Y + (cell.Height - control.Height) / 2, cell.Width, control.Height);
            HookKeys(control);
            control.Leave += EditorLeave;
            Controls.Add(control);
            control.BringToFront();
            control.Focus();
            (control as TextBox)?.SelectAll();
        }

        private void HookKeys(Control control)
        {
            control.PreviewKeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.IsInputKey = true;
                }
            };
            control.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    FinishCellEdit(e.KeyCode == Keys.Enter);
                    Focus();
                }
            };
            foreach (Control child in control.Controls)
            {
                HookKeys(child);
            }
        }

        private void EditorLeave(object sender, EventArgs e)
        {
            FinishCellEdit(true);
        }

        protected override void OnLeave(EventArgs e)
        {
            FinishCellEdit(true);
            base.OnLeave(e);
        }

        /// <summary>
        /// Ends the edit. On commit: NewValue from the editor, CellEditFinishing (cancellable),
        /// write-back, row refresh, CellEditFinished. Without commit the editor just goes.
        /// </summary>
        private void FinishCellEdit(bool commit)
        {
            CellEditEventArgs args = _edit;
            if (args == null)
            {
                return;
            }
            _edit = null;
            Control control = args.Control;
            control.Leave -= EditorLeave;
            bool written = false;
            if (commit)
            {
                args.NewValue = EditorValue(control, args);
                args.Cancel = false;
                CellEditFinishing?.Invoke(this, args);
                if (!args.Cancel)
                {
                    PutAspect(args.RowObject, args.Column, args.NewValue);
                    if (args.ListViewItem.ListView == this)
                    {
                        RefreshItem(args.ListViewItem);
                    }
                    written = true;
                }
            }
            Controls.Remove(control);
            if (IsHandleCreated)
            {
                BeginInvoke((Action)control.Dispose);
            }
            else
            {
                control.Dispose();
            }
            if (written)
            {
                CellEditFinished?.Invoke(this, args);
            }
        }

        /// <summary>A custom editor's public Value, else a check box's Checked, else Text; the default editor's text is converted to the aspect's type.</summary>
        private object EditorValue(Control control, CellEditEventArgs args)
        {
            object value;
            PropertyInfo property = _editIsDefault ? null : FindMember(control.GetType(), "Value") as PropertyInfo;
            if (property != null && property.CanRead)
            {
                value = property.GetValue(control, null);
            }
            else if (control is CheckBox check)
            {
                value = check.Checked;
            }
            else
            {
                value = control.Text;
            }
            if (_editIsDefault)
            {
                value = TryConvert(value, _editType, out object converted) ? converted : args.Value;
            }
            return value ?? args.Value ?? string.Empty;
        }
        #endregion
    }
}
