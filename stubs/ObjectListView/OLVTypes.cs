// Stand-in for the ObjectListView library (BrightIdeasSoftware), which the package registry does not serve.
// Own code written from the callers in this repo: only the types and members they use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate void AspectPutterDelegate(object rowObject, object newValue);
    public delegate object ImageGetterDelegate(object rowObject);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>Decides which models of a list are shown.</summary>
    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>A column that reads its cells from the row's model.</summary>
    public class OLVColumn : ColumnHeader
    {
        /// <summary>Name of a public property or field of the model; "" means no text.</summary>
        public string AspectName { get; set; }
        /// <summary>string.Format pattern for the aspect; null or "" means ToString().</summary>
        public string AspectToStringFormat { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectPutterDelegate AspectPutter { get; set; }
        /// <summary>Returns a System.Drawing.Image drawn at the left of the cell.</summary>
        public ImageGetterDelegate ImageGetter { get; set; }
        /// <summary>Overrides the list's CellEditUseWholeCell when set.</summary>
        public bool? CellEditUseWholeCell { get; set; }
        /// <summary>Draws the (bool) aspect as a check box that a click toggles.</summary>
        public bool CheckBoxes { get; set; }
        /// <summary>Draws a check box in the header that a click toggles.</summary>
        public bool HeaderCheckBox { get; set; }
        public bool Groupable { get; set; } = true;
        public bool Sortable { get; set; } = true;
        public bool IsEditable { get; set; } = true;
        /// <summary>Hidden columns stay in AllColumns but are left out of Columns.</summary>
        public bool IsVisible { get; set; } = true;
        public int MinimumWidth { get; set; } = -1;
        public int MaximumWidth { get; set; } = -1;
        public string GroupWithItemCountFormat { get; set; }
        public string GroupWithItemCountSingularFormat { get; set; }

        internal CheckState HeaderCheckState { get; set; } = CheckState.Unchecked;
    }

    /// <summary>A row that knows its model.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
            SubItems[0] = new OLVListSubItem();
        }

        public object RowObject { get; private set; }
    }

    public class OLVListSubItem : ListViewItem.ListViewSubItem
    {
    }

    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs(OLVColumn column, Control control, Rectangle cellBounds, OLVListItem item, int subItemIndex)
        {
            Column = column;
            Control = control;
            CellBounds = cellBounds;
            ListViewItem = item;
            RowObject = item.RowObject;
            SubItemIndex = subItemIndex;
        }

        public bool Cancel { get; set; }
        /// <summary>The editor; a handler of CellEditStarting may replace it with its own control.</summary>
        public Control Control { get; set; }
        public Rectangle CellBounds { get; private set; }
        public OLVColumn Column { get; private set; }
        public OLVListItem ListViewItem { get; private set; }
        public object RowObject { get; private set; }
        public int SubItemIndex { get; private set; }
        /// <summary>The aspect's value when editing began.</summary>
        public object Value { get; internal set; }
        /// <summary>The editor's value when editing ends; never null.</summary>
        public object NewValue { get; internal set; }
    }

    public class CellClickEventArgs : EventArgs
    {
        internal CellClickEventArgs(OLVListItem item, OLVColumn column)
        {
            Item = item;
            Column = column;
        }

        /// <summary>The clicked row, or null when the click hit no row.</summary>
        public OLVListItem Item { get; private set; }
        public OLVColumn Column { get; private set; }
    }

    public class FormatCellEventArgs : EventArgs
    {
        internal FormatCellEventArgs(int columnIndex, OLVListItem item, OLVListSubItem subItem)
        {
            ColumnIndex = columnIndex;
            Item = item;
            SubItem = subItem;
        }

        public int ColumnIndex { get; private set; }
        public OLVListItem Item { get; private set; }
        public OLVListSubItem SubItem { get; private set; }
    }

    public class ItemsChangedEventArgs : EventArgs
    {
    }

    public class HeaderCheckBoxChangingEventArgs : CancelEventArgs
    {
        internal HeaderCheckBoxChangingEventArgs(OLVColumn column, CheckState newCheckState)
        {
            Column = column;
            NewCheckState = newCheckState;
        }

        public OLVColumn Column { get; private set; }
        public CheckState NewCheckState { get; private set; }
    }
}
