/*
 * Shows the registered clients for one port in a single-column list and reports which were picked.
 * The caller fills it with SetItems, shows it modally, and reads GetSelectedItems once it returns
 * OK; the OK button, Enter or a double-click on a row accept.
 */
using System;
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
    internal partial class ServiceListDialog : Form
    {
        public ServiceListDialog(string portName)
        {
            InitializeComponent();
            Text = LocaleHelper.GetString("UI.ServiceList") + " - " + portName;
            _colCaption.Text = LocaleHelper.GetString("Column.Client");
            _okButton.Text = LocaleHelper.GetString("UI.OK");
            _cancelButton.Text = LocaleHelper.GetString("UI.Cancel");
        }

        private void _clientListView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on empty space leaves the dialog open; setting DialogResult on a
            // modal form closes it.
            if (_clientListView.SelectedObject != null)
                DialogResult = DialogResult.OK;
        }

        public void SetItems(IEnumerable<RegisterClientItem> items)
        {
            _clientListView.SetObjects(items);
            // Preselecting the first row lets Enter accept at once; an empty list selects nothing.
            if (_clientListView.GetItemCount() > 0)
                _clientListView.SelectedObject = _clientListView.Objects.Cast<object>().First();
        }

        public IEnumerable<RegisterClientItem> GetSelectedItems()
        {
            return _clientListView.SelectedObjects.Cast<RegisterClientItem>().ToArray();
        }
    }
}
