using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JaltaVik.SerialManager.Resources;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 编辑服务列表
    /// <para>Edits copies of the client parameters: which clients start when a port opens.</para>
    /// </summary>
    internal class ClientParametersEditor : Form
    {
        ObjectListView _parametersListView = new ObjectListView();

        public ClientParametersEditor()
        {
            Text = LocaleHelper.GetString("Disp.AutoStart");
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(420, 260);

            OLVColumn[] columns =
            {
                new OLVColumn { Text = LocaleHelper.GetString("Column.Client"), AspectName = "Caption", IsEditable = false, Width = 240 },
                new OLVColumn { Text = LocaleHelper.GetString("Column.IsAutoOpen"), AspectName = "IsAutoOpen", CheckBoxes = true, Width = 150 }
            };
            _parametersListView.AllColumns.AddRange(columns);
            _parametersListView.Columns.AddRange(columns);
            _parametersListView.Dock = DockStyle.Fill;
            _parametersListView.FullRowSelect = true;

            Button ok = new Button { Text = LocaleHelper.GetString("UI.OK"), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LocaleHelper.GetString("UI.Cancel"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_parametersListView);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Shows copies, so the given objects change only through GetItems after OK; null shows none
        /// </summary>
        public void SetItems(IEnumerable<ClientParameters> items)
        {
            _parametersListView.SetObjects((items ?? new ClientParameters[0])
                .Select(p => new ClientParameters { ID = p.ID, Caption = p.Caption, IsAutoOpen = p.IsAutoOpen }).ToList());
        }

        public ClientParameters[] GetItems()
        {
            return _parametersListView.Objects.Cast<ClientParameters>().ToArray();
        }
    }
}
