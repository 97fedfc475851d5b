// Stands in for the maker's library BrightJade (not available): BrightJade.Serial.SerialSettingsDialog.
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BrightJade.Serial
{
    /// <summary>
    /// Edits the SerialSettings it was given. The fields are filled when the dialog is shown, so
    /// values set by an object initializer count; OK writes them, port name included, back.
    /// </summary>
    public class SerialSettingsDialog : Form
    {
        private readonly ComboBox _cboPortName = new ComboBox();
        private readonly ComboBox _cboBaudRate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _cboParity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _cboDataBits = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _cboStopBits = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public SerialSettings Settings { get; }

        public string PortName { get; set; }

        /// <summary>When true the port name is fixed and cannot be changed in the dialog.</summary>
        public bool IsPortNameSpecified { get; set; }

        public SerialSettingsDialog(SerialSettings settings)
        {
            Settings = settings;
            PortName = settings.PortName;

            Text = "Serial Port Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8), Dock = DockStyle.Fill };
            AddRow(table, "Port:", _cboPortName);
            AddRow(table, "Baud rate:", _cboBaudRate);
            AddRow(table, "Parity:", _cboParity);
            AddRow(table, "Data bits:", _cboDataBits);
            AddRow(table, "Stop bits:", _cboStopBits);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += OkClick;
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            table.Controls.Add(buttons, 0, table.RowCount);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private static void AddRow(TableLayoutPanel table, string caption, ComboBox box)
        {
            box.Width = 160;
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(box, 1, table.RowCount);
            table.RowCount++;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsPortNameSpecified)
            {
                _cboPortName.Items.AddRange(SerialPort.GetPortNames());
            }
            _cboPortName.Text = PortName;
            _cboPortName.Enabled = !IsPortNameSpecified;

            foreach (int baud in Settings.BaudRateCollection)
            {
                _cboBaudRate.Items.Add(baud);
            }
            if (!_cboBaudRate.Items.Contains(Settings.BaudRate))
            {
                _cboBaudRate.Items.Add(Settings.BaudRate);
            }
            _cboBaudRate.SelectedItem = Settings.BaudRate;

            foreach (Parity parity in Enum.GetValues(typeof(Parity)))
            {
                _cboParity.Items.Add(parity);
            }
            _cboParity.SelectedItem = Settings.Parity;

            _cboDataBits.Items.AddRange(new object[] { 5, 6, 7, 8 });
            _cboDataBits.SelectedItem = Settings.DataBits;

            // StopBits.None is refused by SerialPort, so it is not offered.
            _cboStopBits.Items.AddRange(new object[] { StopBits.One, StopBits.OnePointFive, StopBits.Two });
            _cboStopBits.SelectedItem = Settings.StopBits;
        }

        private void OkClick(object sender, EventArgs e)
        {
            PortName = _cboPortName.Text;
            Settings.PortName = PortName;
            Settings.BaudRate = (int)_cboBaudRate.SelectedItem;
            if (_cboParity.SelectedItem != null)
            {
                Settings.Parity = (Parity)_cboParity.SelectedItem;
            }
            if (_cboDataBits.SelectedItem != null)
            {
                Settings.DataBits = (int)_cboDataBits.SelectedItem;
            }
            if (_cboStopBits.SelectedItem != null)
            {
                Settings.StopBits = (StopBits)_cboStopBits.SelectedItem;
            }
        }
    }
}
