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
    internal partial class ClientParametersEditor : Form
    {
        public ClientParametersEditor()
        {
            InitializeComponent();
            Text = LocaleHelper.GetString("Disp.AutoStart");
            _colCaption.Text = LocaleHelper.GetString("Column.Client");
            _colIsAutoOpen.Text = LocaleHelper.GetString("Column.IsAutoOpen");
            _okButton.Text = LocaleHelper.GetString("UI.OK");
            _cancelButton.Text = LocaleHelper.GetString("UI.Cancel");
        }

        /// <summary>
        /// Shows copies, so the given objects change only through GetItems after OK; null shows none
        /// </summary>
        public void SetItems(IEnumerable<ClientParameters> items)
        {
            _parametersListView.SetObjects((items ?? new ClientParameters[0])
                .Select(p => new ClientParameters { ID = p.ID, Caption = p.Caption, IsAutoOpen = p.IsAutoOpen })
                .ToList());
        }

        public ClientParameters[] GetItems()
        {
            return _parametersListView.Objects.Cast<ClientParameters>().ToArray();
        }
    }
}
