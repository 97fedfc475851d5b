// Stand-in for the ObjectListView library (BrightIdeasSoftware), which the package registry does not serve.
// Own code written from the callers in this repo: a ListView in Details view whose rows are model objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A ListView whose rows are model objects, matched by reference. Cells come from the
    /// columns' aspects; it draws images and check boxes itself and edits cells in place.
    /// </summary>
    public partial class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode { None, SingleClick, DoubleClick, F2Only }
        public enum ColumnSelectBehaviour { None, InlineMenu, Submenu, ModelDialog }

        private List<object> _models = new List<object>();
        private IModelFilter _modelFilter;
        private int _rowHeight = -1;
        private int _selectionBatch;
        private bool _selectionPending;
        private List<ListViewItem> _lastSelection = new List<ListViewItem>();
        private readonly Control _header;

        public ObjectListView()
        {
            View = View.Details;
            OwnerDraw = true;
            // Mono keeps the header in a child control: its mouse events give the header clicks
            // for check boxes and the column chooser, whatever the HeaderStyle.
            _header = typeof(ListView).GetField("header_control", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(this) as Control;
            if (_header != null)
            {
                _header.MouseUp += (s, e) => OnHeaderClick(e.Button, e.Location);
            }
        }

        #region Properties
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public CellEditActivateMode CellEditActivation { get; set; } = CellEditActivateMode.None;
        public bool CellEditUseWholeCell { get; set; }
        /// <summary>Kept only; rows get no check boxes from it.</summary>
        public string CheckedAspectName { get; set; }
        public string GroupWithItemCountFormat { get; set; }
        public string GroupWithItemCountSingularFormat { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool SortGroupItemsByPrimaryColumn { get; set; } = true;
        public Color UnfocusedSelectedBackColor { get; set; } = SystemColors.Control;
        public Color UnfocusedSelectedForeColor { get; set; } = SystemColors.ControlText;
        /// <summary>Raise FormatCell for every cell when a row is filled.</summary>
        public bool UseCellFormatEvents { get; set; }
        public bool SelectColumnsOnRightClick { get; set; } = true;
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; } = ColumnSelectBehaviour.InlineMenu;

        /// <summary>Row height in pixels; -1 keeps the font's height.</summary>
        public int RowHeight
        {
            get { return _rowHeight; }
            set
            {
                _rowHeight = value;
                // ListView takes the row height from its small images.
                SmallImageList = value > 0 ? new ImageList { ImageSize = new Size(1, Math.Min(value, 256)) } : null;
            }
        }

        public IModelFilter ModelFilter
        {
            get { return _modelFilter; }
            set
            {
                _modelFilter = value;
                // Setting a filter rebuilds every row through SetObjects, so the selection is
                // cleared. ObjectListView keeps selected the rows that still pass the new filter.
                SetObjects(_models);
            }
        }

        /// <summary>All models given to the list, in their order, filtered out or not.</summary>
        public IEnumerable Objects
        {
            get { return _models.ToArray(); }
        }

        public object SelectedObject
        {
            get { return SelectedRows().FirstOrDefault()?.RowObject; }
            set { SelectObjects(value == null ? new object[0] : new[] { value }); }
        }

        public IList SelectedObjects
        {
            get { return SelectedRows().Select(i => i.RowObject).ToList(); }
        }

        public OLVListItem SelectedItem
        {
            get { return SelectedRows().FirstOrDefault(); }
            set
            {
                BatchSelection(() =>
                {
                    DeselectAll();
                    if (value != null && value.ListView == this)
                    {
                        value.Selected = true;
                    }
                });
            }
        }
        #endregion

        #region Events
        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditFinishing;
        public event CellEditEventHandler CellEditFinished;
        public event EventHandler<CellClickEventArgs> CellClick;
        public event EventHandler<FormatCellEventArgs> FormatCell;
        public event EventHandler<ItemsChangedEventArgs> ItemsChanged;
        public event EventHandler<HeaderCheckBoxChangingEventArgs> HeaderCheckBoxChanging;
        /// <summary>Raised once per change of the selected rows, however many rows changed.</summary>
        public event EventHandler SelectionChanged;
        #endregion

        #region Models
        /// <summary>Shows these models (null: none) in new rows; the selection is cleared.</summary>
        public void SetObjects(IEnumerable objects)
        {
            FinishCellEdit(false);
            BatchSelection(() =>
            {
                _models = objects == null ? new List<object>() : objects.Cast<object>().ToList();
                BeginUpdate();
                Items.Clear();
                Items.AddRange(_models.Where(Passes).Select(MakeItem).ToArray());
                EndUpdate();
                OnItemsChanged();
            });
        }

        public void AddObject(object model)
        {
            AddObjects(new[] { model });
        }

        public void AddObjects(ICollection models)
        {
            BatchSelection(() =>
            {
                foreach (object model in models)
                {
                    _models.Add(model);
                    if (Passes(model))
                    {
                        Items.Add(MakeItem(model));
                    }
                }
                OnItemsChanged();
            });
        }

        public void RemoveObjects(ICollection models)
        {
            FinishCellEdit(false);
            BatchSelection(() =>
            {
                foreach (object model in models)
                {
                    _models.RemoveAll(m => ReferenceEquals(m, model));
                    OLVListItem item = FindItem(model);
                    if (item != null)
                    {
                        Items.Remove(item);
                    }
                }
                OnItemsChanged();
            });
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        /// <summary>Redraws the row of the model, keeping the row; a model without a row is ignored.</summary>
        public void RefreshObject(object model)
        {
            RefreshObjects(new[] { model });
        }

        public void RefreshObjects(IList models)
        {
            foreach (object model in models)
            {
                OLVListItem item = FindItem(model);
                if (item != null)
                {
                    RefreshItem(item);
                }
            }
        }

        public void RefreshSelectedObjects()
        {
            foreach (OLVListItem item in SelectedRows())
            {
                RefreshItem(item);
            }
        }

        public void UpdateObject(object model)
        {
            UpdateObjects(new[] { model });
        }

        /// <summary>Redraws the rows of these models and adds the models that have no row yet.</summary>
        public void UpdateObjects(ICollection models)
        {
            List<object> missing = new List<object>();
            foreach (object model in models)
            {
                OLVListItem item = FindItem(model);
                if (item != null)
                {
                    RefreshItem(item);
                }
                else if (!Contains(_models, model))
                {
                    missing.Add(model);
                }
            }
            if (missing.Count > 0)
            {
                AddObjects(missing);
            }
        }

        public int GetItemCount()
        {
            return Items.Count;
        }

        public void EnsureModelVisible(object model)
        {
            FindItem(model)?.EnsureVisible();
        }

        public void SelectObjects(IList models)
        {
            BatchSelection(() =>
            {
                DeselectAll();
                foreach (object model in models)
                {
                    OLVListItem item = FindItem(model);
                    if (item != null)
                    {
                        item.Selected = true;
                    }
                }
            });
        }

        public void SelectAll()
        {
            BatchSelection(() =>
            {
                foreach (ListViewItem item in Items)
                {
                    item.Selected = true;
                }
            });
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected virtual void OnItemsChanged()
        {
            ItemsChanged?.Invoke(this, new ItemsChangedEventArgs());
        }

        private bool Passes(object model)
        {
            return _modelFilter == null || _modelFilter.Filter(model);
        }

        private static bool Contains(IEnumerable list, object model)
        {
            return list.Cast<object>().Any(m => ReferenceEquals(m, model));
        }

        private OLVListItem FindItem(object model)
        {
            return Items.Cast<ListViewItem>().OfType<OLVListItem>().FirstOrDefault(i => ReferenceEquals(i.RowObject, model));
        }

        private OLVListItem MakeItem(object model)
        {
            OLVListItem item = new OLVListItem(model);
            FillItem(item);
            return item;
        }

        private void RefreshItem(OLVListItem item)
        {
            FillItem(item);
            RedrawItems(item.Index, item.Index, true);
        }

        /// <summary>Gives the row one sub-item per column, in Columns order, with the aspect texts.</summary>
        private void FillItem(OLVListItem item)
        {
            while (item.SubItems.Count < Columns.Count)
            {
                item.SubItems.Add(new OLVListSubItem());
            }
            while (item.SubItems.Count > Math.Max(1, Columns.Count))
            {
                item.SubItems.RemoveAt(item.SubItems.Count - 1);
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                item.SubItems[i].Text = GetText(item.RowObject, Columns[i] as OLVColumn);
            }
            if (UseCellFormatEvents)
            {
                item.UseItemStyleForSubItems = false;
                for (int i = 0; i < Columns.Count; i++)
                {
                    FormatCell?.Invoke(this, new FormatCellEventArgs(i, item, item.SubItems[i] as OLVListSubItem));
                }
            }
        }
        #endregion

        #region Aspects
        private static MemberInfo FindMember(Type type, string name)
        {
            // The most derived public property or field of that name (ambiguous lookups avoided).
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo property = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
                if (property != null)
                {
                    return property;
                }
                FieldInfo field = t.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        internal static object GetAspect(object model, OLVColumn column)
        {
            if (column == null || model == null)
            {
                return null;
            }
            if (column.AspectGetter != null)
            {
                return column.AspectGetter(model);
            }
            if (string.IsNullOrEmpty(column.AspectName))
            {
                return null;
            }
            // Only one member name is looked up, so an aspect name with dots finds no member and
            // gives an empty cell. ObjectListView follows a dotted name through nested properties
            // and can also call parameterless methods.
            MemberInfo member = FindMember(model.GetType(), column.AspectName);
            if (member is PropertyInfo property)
            {
                return property.CanRead ? property.GetValue(model, null) : null;
            }
            return (member as FieldInfo)?.GetValue(model);
        }

        private static Type GetAspectType(object model, OLVColumn column)
        {
            if (column.AspectGetter != null || string.IsNullOrEmpty(column.AspectName))
            {
                return null;
            }
            MemberInfo member = FindMember(model.GetType(), column.AspectName);
            return (member as PropertyInfo)?.PropertyType ?? (member as FieldInfo)?.FieldType;
        }

        /// <summary>Writes through the putter or the named property/field; a read-only aspect is left as it is.</summary>
        internal static void PutAspect(object model, OLVColumn column, object value)
        {
            if (column.AspectPutter != null)
            {
                column.AspectPutter(model, value);
                return;
            }
            if (string.IsNullOrEmpty(column.AspectName))
            {
                return;
            }
            MemberInfo member = FindMember(model.GetType(), column.AspectName);
            PropertyInfo property = member as PropertyInfo;
            FieldInfo field = member as FieldInfo;
            if (property != null && property.GetSetMethod() != null)
            {
                if (TryConvert(value, property.PropertyType, out object converted))
                {
                    property.SetValue(model, converted, null);
                }
            }
            else if (field != null && !field.IsInitOnly && !field.IsLiteral)
            {
                if (TryConvert(value, field.FieldType, out object converted))
                {
                    field.SetValue(model, converted);
                }
            }
        }

        private static bool TryConvert(object value, Type type, out object converted)
        {
            converted = value;
            if (value == null)
            {
                return type == null || !type.IsValueType;
            }
            if (type == null || type.IsInstanceOfType(value))
            {
                return true;
            }
            try
            {
                Type target = Nullable.GetUnderlyingType(type) ?? type;
                converted = target.IsEnum ? Enum.Parse(target, value.ToString(), true) : Convert.ChangeType(value, target);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                return false;
            }
        }

        private static string GetText(object model, OLVColumn column)
        {
            object value = GetAspect(model, column);
            if (value == null)
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(column.AspectToStringFormat) ? value.ToString() : string.Format(column.AspectToStringFormat, value);
        }
        #endregion

        #region Selection
        /// <summary>Runs a programmatic selection change and raises SelectionChanged once afterwards.</summary>
        private void BatchSelection(Action action)
        {
            _selectionBatch++;
            try
            {
                action();
            }
            finally
            {
                _selectionBatch--;
            }
            if (_selectionBatch == 0)
            {
                CheckSelection();
            }
        }

        /// <summary>Read from the rows: Mono's SelectedItems stays empty until the handle exists.</summary>
        private List<OLVListItem> SelectedRows()
        {
            return Items.Cast<ListViewItem>().OfType<OLVListItem>().Where(i => i.Selected).ToList();
        }

        private void DeselectAll()
        {
            foreach (ListViewItem item in SelectedRows())
            {
                item.Selected = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_selectionBatch > 0)
            {
                return;
            }
            // A click changes several items one by one; they are gathered into one event.
            if (IsHandleCreated)
            {
                if (!_selectionPending)
                {
                    _selectionPending = true;
                    BeginInvoke((Action)(() =>
                    {
                        _selectionPending = false;
                        CheckSelection();
                    }));
                }
            }
            else
            {
                CheckSelection();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A selection made before the handle existed shows in SelectedItems only now.
            BeginInvoke((Action)CheckSelection);
        }

        /// <summary>Raises SelectionChanged when SelectedItems, which the handlers read, differs from the last time.</summary>
        private void CheckSelection()
        {
            if (IsDisposed)
            {
                return;
            }
            List<ListViewItem> current = SelectedItems.Cast<ListViewItem>().ToList();
            if (current.Count == _lastSelection.Count && current.Zip(_lastSelection, ReferenceEquals).All(same => same))
            {
                return;
            }
            _lastSelection = current;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Columns, cells and mouse
        /// <summary>The horizontal span of a column in client coordinates, in display order.</summary>
        private Rectangle ColumnSpan(int columnIndex)
        {
            object scroll = typeof(ListView).GetField("h_marker", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(this);
            int x = -(scroll is int s ? s : 0);
            foreach (ColumnHeader column in Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex))
            {
                if (column.Index == columnIndex)
                {
                    return new Rectangle(x, 0, column.Width, 0);
                }
                x += column.Width;
            }
            return Rectangle.Empty;
        }

        private int ColumnAt(int x)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                Rectangle span = ColumnSpan(i);
                if (x >= span.Left && x < span.Right)
                {
                    return i;
                }
            }
            return -1;
        }

        private Rectangle CellBounds(ListViewItem item, int columnIndex)
        {
            Rectangle span = ColumnSpan(columnIndex);
            Rectangle row = item.Bounds;
            return new Rectangle(span.X, row.Y, span.Width, row.Height);
        }

        private static Rectangle CheckBoxBounds(Rectangle cell)
        {
            return new Rectangle(cell.X + 4, cell.Y + (cell.Height - 13) / 2, 13, 13);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            FinishCellEdit(true);
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            OLVListItem item = GetItemAt(e.X, e.Y) as OLVListItem;
            int index = ColumnAt(e.X);
            OLVColumn column = index >= 0 ? Columns[index] as OLVColumn : null;
            CellClick?.Invoke(this, new CellClickEventArgs(item, column));
            if (item != null && column != null && column.CheckBoxes && CheckBoxBounds(CellBounds(item, index)).Contains(e.Location))
            {
                PutAspect(item.RowObject, column, !(GetAspect(item.RowObject, column) is bool b && b));
                RefreshItem(item);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && CellEditActivation == CellEditActivateMode.DoubleClick)
            {
                EditSubItem(GetItemAt(e.X, e.Y) as OLVListItem, ColumnAt(e.X));
            }
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            // When the header control is not found, a left click anywhere on a header with a
            // header check box toggles that check box. ObjectListView toggles it only when the
            // click lands on the check box itself.
            if (_header == null)
            {
                ToggleHeaderCheckBox(Columns[e.Column] as OLVColumn);
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (Columns[e.ColumnIndex] is OLVColumn column)
            {
                if (column.MinimumWidth > 0 && column.Width < column.MinimumWidth)
                {
                    column.Width = column.MinimumWidth;
                }
                else if (column.MaximumWidth > 0 && column.Width > column.MaximumWidth)
                {
                    column.Width = column.MaximumWidth;
                }
            }
        }

        private void OnHeaderClick(MouseButtons button, Point location)
        {
            int index = ColumnAt(location.X);
            // Every behaviour other than None opens the same popup menu of columns. In
            // ObjectListView, Submenu puts the columns under one entry of the header menu, and
            // ModelDialog opens a dialog for choosing columns.
            if (button == MouseButtons.Right && SelectColumnsOnRightClick && SelectColumnsOnRightClickBehaviour != ColumnSelectBehaviour.None)
            {
                ShowColumnChooser(location);
            }
            else if (button == MouseButtons.Left && index >= 0 && Columns[index] is OLVColumn column && column.HeaderCheckBox
                && CheckBoxBounds(new Rectangle(ColumnSpan(index).X, 0, 0, _header.Height)).Contains(location))
            {
                ToggleHeaderCheckBox(column);
            }
        }

        private void ToggleHeaderCheckBox(OLVColumn column)
        {
            if (column == null || !column.HeaderCheckBox)
            {
                return;
            }
            CheckState state = column.HeaderCheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            HeaderCheckBoxChangingEventArgs args = new HeaderCheckBoxChangingEventArgs(column, state);
            HeaderCheckBoxChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            column.HeaderCheckState = state;
            if (column.CheckBoxes)
            {
                foreach (OLVListItem item in Items.Cast<ListViewItem>().OfType<OLVListItem>())
                {
                    PutAspect(item.RowObject, column, state == CheckState.Checked);
                    FillItem(item);
                }
            }
            _header?.Invalidate();
            Invalidate(true);
        }

        /// <summary>A menu of AllColumns; ticking one shows or hides it.</summary>
        private void ShowColumnChooser(Point location)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (OLVColumn column in AllColumns)
            {
                OLVColumn c = column;
                ToolStripMenuItem entry = new ToolStripMenuItem(c.Text) { Checked = c.IsVisible };
                // The last visible column stays, or the header would be gone.
                entry.Enabled = !(c.IsVisible && AllColumns.Count(a => a.IsVisible) == 1);
                entry.Click += (s, e) =>
                {
                    c.IsVisible = !c.IsVisible;
                    RebuildColumns();
                };
                menu.Items.Add(entry);
            }
            menu.Closed += (s, e) => BeginInvoke((Action)menu.Dispose);
            menu.Show(_header, location);
        }

        private void RebuildColumns()
        {
            FinishCellEdit(false);
            BeginUpdate();
            Columns.Clear();
            Columns.AddRange(AllColumns.Where(c => c.IsVisible).ToArray());
            foreach (OLVListItem item in Items.Cast<ListViewItem>().OfType<OLVListItem>())
            {
                FillItem(item);
            }
            EndUpdate();
        }
        #endregion
    }
}
