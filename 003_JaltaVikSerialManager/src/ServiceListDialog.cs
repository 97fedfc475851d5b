using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JaltaVik.SerialManager.Resources;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 服务列表
    /// <para>Lists the registered clients; the ones selected when OK is pressed are started on the port.</para>
    /// </summary>
    internal class ServiceListDialog : Form
    {
        ObjectListView _clientListView = new ObjectListView();

        public ServiceListDialog(string portName)
        {
            Text = LocaleHelper.GetString("UI.ServiceList") + " - " + portName;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 240);

            OLVColumn colCaption = new OLVColumn { Text = LocaleHelper.GetString("Column.Client"), AspectName = "Caption", IsEditable = false, Width = 320 };
            _clientListView.AllColumns.Add(colCaption);
            _clientListView.Columns.Add(colCaption);
            _clientListView.Dock = DockStyle.Fill;
            _clientListView.FullRowSelect = true;
            _clientListView.HideSelection = false;
            _clientListView.DoubleClick += (s, e) => { if (_clientListView.SelectedObject != null) DialogResult = DialogResult.OK; };

            Button ok = new Button { Text = LocaleHelper.GetString("UI.OK"), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LocaleHelper.GetString("UI.Cancel"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_clientListView);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void SetItems(IEnumerable<RegisterClientItem> items)
        {
            _clientListView.SetObjects(items);
            if (_clientListView.GetItemCount() > 0)
                _clientListView.SelectedObject = _clientListView.Objects.Cast<object>().First();
        }

        public IEnumerable<RegisterClientItem> GetSelectedItems()
        {
            return _clientListView.SelectedObjects.Cast<RegisterClientItem>().ToArray();
        }
    }
}
