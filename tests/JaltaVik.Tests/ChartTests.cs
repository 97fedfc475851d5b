/*
 * Tests the chart viewer plug-in with xUnit. Each test either starts the plug-in inside
 * Host.MainForm and drives it with DataEvent commands through EventManager, or builds a ChartView
 * directly and calls its methods. The constructor registers the test as a Command event handler,
 * so every dispatched DataEvent lands in _events: those the test sends and the Start and Stop the
 * view raises. xUnit makes a new instance for each test. Dispose unhooks the handlers, disposes
 * forms, views and host, restores the settings file read at construction, and deletes temp files.
 * Dialog steps are queued with OnNextDialog before the click that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BrightIdeasSoftware;
using Jaltavik.Chart;
using JaltaVik.SerialManager;
using PluginCore;
using PluginCore.Helpers;
using PluginCore.Managers;
using PluginCore.Utilities;
using Xunit;
using static JaltaVik.Tests.Ui;
using ChartPlugin = JaltaVik.Chart.PluginMain;

namespace JaltaVik.Tests
{
    // Inside the namespace, so it wins over the namespace JaltaVik.Chart.
    using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

    /// <summary>A ChartView whose file name can be set, so saving needs no file dialog.</summary>
    public class FileChartView : ChartView
    {
        /// <summary>
        /// After this call, SaveChartFile writes to the given path, which is how the save test
        /// targets its temp file.
        /// </summary>
        public void UseFile(string file) { ProjectFileName = file; }
    }

    /// <summary>
    /// The chart viewer (JaltaVik.Chart): the plug-in in the host stand-in, fed with the events the servo panel
    /// and the serial manager send, and its ChartView. Its settings file is put back after each test.
    /// </summary>
    public class ChartTests : IEventHandler, IDisposable
    {
        /// <summary>
        /// The plug-in's settings file; one test overwrites it, so its earlier bytes are kept in
        /// _savedSettings.
        /// </summary>
        static readonly string SettingsFile = Path.Combine(PathHelper.DataDir, "ChartViewer", "Settings.fsdb");
        /// <summary>
        /// The series every Group builds, in this order; the save test compares the reopened
        /// chart's series order with this array.
        /// </summary>
        static readonly string[] SeriesNames = { "Voltage", "Current", "Temperature" };
        /// <summary>
        /// Read when the instance is built, before the test body runs; null means no file existed,
        /// and Dispose then deletes whatever the test left there.
        /// </summary>
        readonly byte[] _savedSettings = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;
        /// <summary>
        /// Holds every Command DataEvent seen during the test, including the test's own Register
        /// and point messages, so assertions filter by Action.
        /// </summary>
        readonly List<DataEvent> _events = new List<DataEvent>();
        readonly List<string> _files = new List<string>();
        /// <summary>
        /// Controls handed out by View, disposed along with their forms in Dispose.
        /// </summary>
        readonly List<Control> _views = new List<Control>();
        /// <summary>
        /// Set only by OpenPanel; tests that build a ChartView directly leave this and _plugin
        /// null, which Dispose checks.
        /// </summary>
        Host.MainForm _host;
        ChartPlugin _plugin;

        public ChartTests()
        {
            // Subscribing to Command events lets the test see the Start and Stop events ChartView
            // dispatches when its toolbar buttons are clicked.
            EventManager.AddEventHandler(this, EventType.Command);
        }

        public void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority)
        {
            // The cast expects every Command event in the run to be a DataEvent; any other
            // NotifyEvent would throw here.
            _events.Add((DataEvent)e);
        }

        public void Dispose()
        {
            // Handlers are removed before anything is disposed, so nothing dispatched during
            // teardown reaches _events or the plug-in.
            EventManager.RemoveEventHandler(this);
            if (_plugin != null)
            {
                EventManager.RemoveEventHandler(_plugin);
                _plugin.Dispose();
            }
            // FindForm is null for a view never placed on a form; ?. skips those, and forms go
            // before the views themselves.
            _views.ForEach(v => v.FindForm()?.Dispose());
            _views.ForEach(v => v.Dispose());
            _host?.Dispose();
            // Puts the earlier settings back, or removes a file that did not exist before the
            // test.
            if (_savedSettings != null)
                File.WriteAllBytes(SettingsFile, _savedSettings);
            else
                File.Delete(SettingsFile);
            _files.ForEach(File.Delete);
        }

        /// <summary>Starts the plug-in in the host and opens its panel from the View menu.</summary>
        ChartView OpenPanel()
        {
            // The host goes into PluginBase.MainForm before the plug-in is created and
            // initialized; the View menu searched below belongs to that host.
            PluginBase.MainForm = _host = new Host.MainForm();
            _plugin = new ChartPlugin();
            _plugin.Initialize();
            ToolStripMenuItem viewMenu = (ToolStripMenuItem)_host.FindMenuItem("ViewMenu");
            // Single throws unless exactly one "Chart Viewer" item exists, so a missing or doubled
            // menu entry fails the test here.
            viewMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Chart Viewer").PerformClick();
            // The panel is the one owned form holding a ChartView; Single fails if there are none
            // or several.
            Form panel = _host.OwnedForms.Single(f => f.Controls.OfType<ChartView>().Any());
            Assert.True(panel.Visible);
            return View(panel.Controls.OfType<ChartView>().Single());
        }

        /// <summary>
        /// Records the control for disposal and returns it, so it can wrap a constructor call
        /// inline.
        /// </summary>
        T View<T>(T view) where T : Control
        {
            _views.Add(view);
            return view;
        }

        /// <summary>
        /// A registration payload with the three SeriesNames, each captioned by its own name with
        /// unit "u"; Interval 40 is the value the Start test expects back in ChartStartUpData.
        /// </summary>
        static ChartGroupData Group(string name)
        {
            return new ChartGroupData
            {
                Name = name,
                Caption = name + " caption",
                Interval = 40,
                Series = SeriesNames.Select(n => new ChartSeries { Name = n, Caption = n, Unit = "u" }).ToList()
            };
        }

        void Send(string action, object data)
        {
            // Dispatched with this test as sender, so the event also reaches HandleEvent and is
            // recorded next to the plug-in's own events.
            EventManager.DispatchEvent(this, new DataEvent(EventType.Command, action, data));
        }

        void SendPoint(string group, string series, double x, double y)
        {
            Send(ChartEvent.SinglePoint, new SinglePointData { ChartName = group, Point = new SeriesPoint(series, x, y) });
        }

        static ToolStripItem Tool(ChartView view, string name)
        {
            // Finds a toolbar item by control name; the view must hold exactly one ToolStrip
            // directly.
            return view.Controls.OfType<ToolStrip>().Single().Items[name];
        }

        static Chart ChartOf(ChartView view)
        {
            return view.Controls.OfType<Chart>().Single();
        }

        static void Wheel(Chart chart, int delta)
        {
            // OnMouseWheel is protected on Control, so it is invoked by reflection with the cursor
            // at the chart centre; 120 is one notch, positive zooms in.
            typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, chart.Width / 2, chart.Height / 2, delta) });
        }

        [Fact]
        public void RegisteredGroupWithReadyDeviceEnablesStartWhichSendsStartAndStop()
        {
            ChartView view = OpenPanel();
            Send(ChartEvent.Register, Group("G"));
            // COM1 comes first in the list and so becomes the selected port.
            Send("SerialEvent.DeviceList", new DeviceListData(null, new[] { "COM1", "NULL0" }));
            ToolStripItem start = Tool(view, "_btnStartRecord");
            Assert.False(start.Enabled);

            // The device that is ready is NULL0, not the selected COM1, so Start stays off until
            // the combo is switched.
            Send(ChartEvent.DeviceReady, new ChartCommandHeader("G", "NULL0"));
            Assert.False(start.Enabled); // COM1, the first port, is selected
            ((ToolStripComboBox)Tool(view, "_cboPort")).SelectedItem = "NULL0";
            Assert.True(start.Enabled);

            start.PerformClick();
            // The Start event carries the group name, the selected port and the group's Interval
            // of 40.
            ChartStartUpData started = (ChartStartUpData)_events.Single(e => e.Action == ChartEvent.Start).Data;
            Assert.Equal(new object[] { "G", "NULL0", 40 }, new object[] { started.Name, started.PortName, started.Interval });
            Tool(view, "_btnStopRecord").PerformClick();
            Assert.Equal("NULL0", ((ChartStartUpData)_events.Single(e => e.Action == ChartEvent.Stop).Data).PortName);
            Assert.True(start.Enabled);

            // Unsaved samples: Start asks to save them first; answered Yes and the file dialog cancelled, nothing starts.
            SendPoint("G", "Voltage", 0.04, 7400);
            // RenderFrame moves the buffered sample onto the chart, leaving the view with unsaved
            // data.
            view.RenderFrame();
            // The first handler answers the save prompt with Yes, which opens a save dialog; the
            // inner handler pumps messages for about a second, then cancels that dialog.
            OnNextDialog(box =>
            {
                box.DialogResult = DialogResult.Yes;
                OnNextDialog(save =>
                {
                    DateTime listed = DateTime.Now.AddSeconds(1);
                    Pump(() => DateTime.Now > listed);
                    save.DialogResult = DialogResult.Cancel;
                });
            });
            start.PerformClick();
            // Still only the first Start, and the sample is still plotted, so the cancelled save
            // neither started recording nor cleared the chart.
            Assert.Single(_events, e => e.Action == ChartEvent.Start);
            Assert.Single(ChartOf(view).Series["Voltage"].Points);
        }

        [Fact]
        public void SamplesOfTheCurrentGroupArePlottedButNotOthersNorInvalidOnes()
        {
            ChartView view = OpenPanel();
            Send(ChartEvent.Register, Group("G"));
            Send(ChartEvent.Register, Group("Other"));
            // Here the device list arrives as a bare string array under another action name.
            Send("SerialEvent.DevicesRefreshed", new[] { "NULL0" });

            SendPoint("G", "Voltage", 0.04, 7400);
            SendPoint("G", "Voltage", 0.08, 65535);      // sentinel
            SendPoint("G", "Temperature", 0.04, 150);    // out of range
            SendPoint("G", "Current", 0.04, double.NaN);
            SendPoint("Other", "Current", 0.04, 120);    // not the group shown
            view.RenderFrame();

            Chart chart = ChartOf(view);
            // Only the first Voltage sample is plotted; Single fails if the 65535 sentinel got
            // through.
            DataPoint p = chart.Series["Voltage"].Points.Single();
            Assert.Equal(new[] { 0.04, 7400 }, new[] { p.XValue, p.YValues[0] });
            Assert.Empty(chart.Series["Temperature"].Points);
            Assert.Empty(chart.Series["Current"].Points);
        }

        [Fact]
        public void MoreThan4800SamplesKeepPlottingTheNewest()
        {
            ChartView view = OpenPanel();
            Send(ChartEvent.Register, Group("G"));
            for (int i = 1; i <= 4800; i++)
                SendPoint("G", "Voltage", i, 5000 + i % 100);
            view.RenderFrame();
            for (int i = 4801; i <= 5000; i++)
                SendPoint("G", "Voltage", i, 7000);
            view.RenderFrame();

            // 4800 samples, then 200 more: the series holds 4800 points by dropping the oldest, so
            // x runs from 5000 − 4800 + 1 = 201 up to 5000.
            DataPointCollection points = ChartOf(view).Series["Voltage"].Points;
            Assert.Equal(4800, points.Count);
            Assert.Equal(201, points[0].XValue);
            Assert.Equal(5000, points[4799].XValue);
        }

        [Fact]
        public void SavedChartOpensAgainWithItsSeries()
        {
            // A GUID in the name keeps runs from colliding; the path goes into _files for
            // deletion.
            string file = Path.Combine(Path.GetTempPath(), "chart-test-" + Guid.NewGuid() + ".xml");
            _files.Add(file);
            FileChartView saved = View(new FileChartView());
            saved.AddChartGroup(Group("G"));
            for (int i = 0; i < 10; i++)
            {
                // Ten samples per series at x = 0, 0.04 … 0.36, with values that differ by series.
                saved.AddPointBuffered("Voltage", i * 0.04, 7400 + i);
                saved.AddPointBuffered("Current", i * 0.04, 100 + i);
            }
            saved.RenderFrame();
            saved.UseFile(file);
            saved.SaveChartFile();
            // A successful save clears the modified flag.
            Assert.False(saved.IsModified);

            ChartView opened = View(new ChartView());
            // A fresh view loads the file; the checks below compare series names, colours and each
            // point's X and first Y value.
            opened.OpenChartFile(file);

            Chart a = ChartOf(saved), b = ChartOf(opened);
            Assert.Equal(SeriesNames, b.Series.Select(s => s.Name));
            foreach (string name in SeriesNames)
            {
                // ToArgb compares only colour values, because Color equality also compares how the
                // colour was named.
                Assert.Equal(a.Series[name].Color.ToArgb(), b.Series[name].Color.ToArgb());
                Assert.Equal(a.Series[name].Points.Select(p => p.XValue), b.Series[name].Points.Select(p => p.XValue));
                Assert.Equal(a.Series[name].Points.Select(p => p.YValues[0]), b.Series[name].Points.Select(p => p.YValues[0]));
            }
            Assert.Equal(file, opened.ProjectFileName);

            // Hovering a point of the opened chart (its series carry no Tag) shows its tooltip.
            Form form = new Form();
            form.Controls.Add(opened);
            form.Show();
            Chart chart = ChartOf(opened);
            Axis x = chart.ChartAreas[0].AxisX, y = chart.ChartAreas[0].AxisY;
            DataPoint p = chart.Series["Voltage"].Points[5];
            // OnMouseMove is protected, so it is invoked by reflection at the pixel position of
            // point 5, taken from the axes.
            typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[]
            {
                new MouseEventArgs(MouseButtons.None, 0, (int)x.ValueToPixelPosition(p.XValue), (int)y.ValueToPixelPosition(p.YValues[0]), 0)
            });
            // Hovering marks that point with a circle marker.
            Assert.Equal(MarkerStyle.Circle, p.MarkerStyle);
        }

        [Fact]
        public void GraphSettingsHideOneSeriesAndRecolourAnother()
        {
            // A standalone view: group and devices are set by direct calls, with no plug-in or
            // host.
            ChartView view = View(new ChartView());
            view.AddChartGroup(Group("G"));
            view.SetDeviceList(new[] { "NULL0" });

            // The settings dialog is modal, so its handling is queued before the Settings click
            // opens it.
            OnNextDialog(dialog =>
            {
                ObjectListView recorded = (ObjectListView)dialog.Controls.Find("_dataListViewR", true).Single();
                ChartSeries voltage = recorded.Objects.Cast<ChartSeries>().Single(s => s.Name == "Voltage");
                // Selecting Voltage in the recorded list and pressing Remove takes it out of the
                // recorded series.
                recorded.SelectObjects(new[] { voltage });
                ((Button)dialog.Controls.Find("_btnRemove", true).Single()).PerformClick();
                // What the colour cell editor does with the colour picked in its dialog.
                recorded.Objects.Cast<ChartSeries>().Single(s => s.Name == "Current").Color = Color.Red;
                ((Button)dialog.Controls.Find("_btnOK", true).Single()).PerformClick();
            });
            Tool(view, "_btnSettings").PerformClick();

            Chart chart = ChartOf(view);
            // The removed series stays in the chart, but disabled and left out of the legend.
            Assert.False(chart.Series["Voltage"].Enabled);
            Assert.False(chart.Series["Voltage"].IsVisibleInLegend);
            Assert.Equal(Color.Red.ToArgb(), chart.Series["Current"].Color.ToArgb());
            Assert.True(chart.Series["Current"].Enabled);
        }

        [Fact]
        public void WheelZoomsInAroundTheCursorAndBackOut()
        {
            ChartView view = View(new ChartView());
            view.AddChartGroup(Group("G"));
            // 101 points at x = 0 … 100, so the full view spans at least that range.
            for (int i = 0; i <= 100; i++)
                view.AddPointBuffered("Voltage", i, 1000 + 10 * i);
            view.RenderFrame();
            Axis x = ChartOf(view).ChartAreas[0].AxisX;
            // The full range is kept to check both the zoom-in and the return to it.
            double fullMin = x.ScaleView.ViewMinimum, fullMax = x.ScaleView.ViewMaximum;

            Wheel(ChartOf(view), 120);
            // One notch in narrows the visible width to under 60% of the full width and keeps it
            // inside the old bounds.
            Assert.True(x.ScaleView.ViewMaximum - x.ScaleView.ViewMinimum < (fullMax - fullMin) * 0.6);
            Assert.True(x.ScaleView.ViewMinimum > fullMin && x.ScaleView.ViewMaximum < fullMax);

            Wheel(ChartOf(view), -120);
            // One notch out restores exactly the range captured before zooming.
            Assert.Equal(new[] { fullMin, fullMax }, new[] { x.ScaleView.ViewMinimum, x.ScaleView.ViewMaximum });
        }

        [Fact]
        public void SettingsFileHoldingSomethingElseGivesDefaultSettings()
        {
            // A serialized string sits where the Settings object is expected; opening the panel
            // still works and yields the default Smoothness of 0.8.
            ObjectSerializer.Serialize(SettingsFile, "not settings");
            OpenPanel();
            Assert.Equal(0.8f, ((JaltaVik.Chart.Settings)_plugin.Settings).Smoothness);
        }
    }
}
