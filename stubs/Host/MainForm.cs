// Stand-in for the host program (not in the repo): a plain main window that offers the PluginCore API
// to the plug-ins. Dockable panels and documents are DockContent windows shown without a DockPanel
// (DockPanelSuite 3.1.1 serves no usable theme), so they float beside the main window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PluginCore;
using PluginCore.Controls;
using PluginCore.Localization;
using PluginCore.Managers;
using WeifenLuo.WinFormsUI.Docking;

namespace Host
{
    public class HostSettings : IMainSettings
    {
        public LocaleVersion LocaleVersion { get; set; } = LocaleVersion.en_US;
    }

    public class MainForm : Form, IMainForm
    {
        readonly MenuStrip _menu = new MenuStrip();
        readonly ToolStrip _toolbar = new ToolStrip();
        readonly List<IPlugin> _plugins = new List<IPlugin>();
        readonly List<DockContent> _startPanels = new List<DockContent>();
        int _windowCount;

        public MainForm()
        {
            Text = "JaltaVik";
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Size = new Size(1000, 700);

            ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File") { Name = "FileMenu" };
            fileMenu.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, (s, e) => Close()) { Name = "ExitMenuItem" });
            ToolStripMenuItem viewMenu = new ToolStripMenuItem("&View") { Name = "ViewMenu" };
            ToolStripMenuItem toolsMenu = new ToolStripMenuItem("&Tools") { Name = "ToolsMenu" };
            toolsMenu.DropDownItems.Add(new ToolStripMenuItem("&Settings...", null, OnSettings) { Name = "SettingsMenuItem" });
            _menu.Items.AddRange(new ToolStripItem[] { fileMenu, viewMenu, toolsMenu });
            _toolbar.Items.Add(new ToolStripButton("Settings", null, OnSettings) { Name = "SettingsButton" });

            Controls.Add(_toolbar);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
        }

        public IMainSettings Settings { get; } = new HostSettings();
        public List<Keys> IgnoredKeys { get; } = new List<Keys>();
        public IList<IPlugin> Plugins => _plugins.AsReadOnly();

        /// <summary>Loads every plug-in of the *.dll files in folder, initializes them and sends the start-up events.</summary>
        public void LoadPlugins(string folder)
        {
            PluginBase.MainForm = this;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
                string file = Path.Combine(folder, name + ".dll");
                return loaded ?? (File.Exists(file) ? Assembly.LoadFrom(file) : null);
            };
            foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                foreach (Type type in PluginTypes(file))
                {
                    IPlugin plugin = null;
                    try
                    {
                        plugin = (IPlugin)Activator.CreateInstance(type);
                        plugin.Initialize();
                        _plugins.Add(plugin);
                    }
                    catch (Exception ex)
                    {
                        // A plug-in that failed to start gets no more events.
                        if (plugin is IEventHandler handler)
                            EventManager.RemoveEventHandler(handler);
                        Console.Error.WriteLine("Plug-in {0} failed to start: {1}", type.FullName, ex);
                    }
                }
            }
            EventManager.DispatchEvent(this, new NotifyEvent(EventType.Startup));
            EventManager.DispatchEvent(this, new NotifyEvent(EventType.Initializing));
            EventManager.DispatchEvent(this, new NotifyEvent(EventType.UIRefresh));
            EventManager.DispatchEvent(this, new DataEvent(EventType.Command, "AuthEvent.RegisterPermission", null));
        }

        static IEnumerable<Type> PluginTypes(string file)
        {
            try
            {
                return Assembly.LoadFrom(file).GetTypes()
                    .Where(t => t.IsClass && !t.IsAbstract && typeof(IPlugin).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    .ToList();
            }
            catch (Exception)
            {
                return Enumerable.Empty<Type>(); // not a plug-in assembly
            }
        }

        /// <summary>Disposes the plug-ins and stops sending them events.</summary>
        public void DisposePlugins()
        {
            foreach (IPlugin plugin in _plugins)
            {
                if (plugin is IEventHandler handler)
                    EventManager.RemoveEventHandler(handler);
                try
                {
                    plugin.Dispose();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Plug-in {0} failed to close: {1}", plugin.Name, ex);
                }
            }
            _plugins.Clear();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            foreach (DockContent panel in _startPanels)
                panel.Show();
            _startPanels.Clear();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DisposePlugins();
            base.OnFormClosed(e);
        }

        void OnSettings(object sender, EventArgs e)
        {
            IPlugin[] plugins = _plugins.Where(p => p.Settings != null).ToArray();
            if (plugins.Length == 0)
            {
                MessageBox.Show(this, "No plug-in has settings.", Text);
                return;
            }
            using (Form dialog = new Form { Text = "Plug-in Settings", Size = new Size(480, 560), StartPosition = FormStartPosition.CenterParent })
            {
                ComboBox choice = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
                PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                choice.Items.AddRange(plugins.Select(p => p.Name).ToArray());
                choice.SelectedIndexChanged += (s, a) => grid.SelectedObject = plugins[choice.SelectedIndex].Settings;
                choice.SelectedIndex = 0;
                dialog.Controls.Add(grid);
                dialog.Controls.Add(choice);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.CancelButton = ok;
                dialog.ShowDialog(this);
            }
            // The grid edits the settings objects in place; tell the plug-ins to apply them.
            EventManager.DispatchEvent(this, new NotifyEvent(EventType.ApplySettings));
            EventManager.DispatchEvent(this, new NotifyEvent(EventType.Settings));
            EventManager.DispatchEvent(this, new NotifyEvent(EventType.UIRefresh));
        }

        public Image FindImage(string key)
        {
            // Every key gives the same placeholder image in this stub, whereas the real host
            // returns the icon that the key names.
            return PlaceholderImage.Create();
        }

        public Image FindImageEx(string key, string name)
        {
            // The key and name are both ignored here, so every call gives the same placeholder
            // image.
            return PlaceholderImage.Create();
        }

        public ToolStripItem FindMenuItem(string name)
        {
            return FindItem(_menu.Items, name);
        }

        static ToolStripItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripItem found = item.Name == name ? item
                    : item is ToolStripDropDownItem dropDown ? FindItem(dropDown.DropDownItems, name) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Gives the tool strips inside control the main toolbar's look.</summary>
        public void AssignToolbarStyle(Control control)
        {
            if (control is ToolStrip strip)
            {
                strip.Renderer = _toolbar.Renderer;
                strip.ImageScalingSize = _toolbar.ImageScalingSize;
            }
            foreach (Control child in control.Controls)
                AssignToolbarStyle(child);
        }

        public void SetToolbar(Control control)
        {
            AssignToolbarStyle(control);
        }

        /// <summary>A tool window holding control; shown at start unless defaultState is Hidden. Closing it hides it.</summary>
        public DockContent CreateDockablePanel(Control control, string guid, Image image, DockState defaultState)
        {
            // In this stub, guid and image are ignored and defaultState only decides whether the
            // panel is shown at start. The panel never docks, unlike in a docking host, where the
            // panel docks as defaultState says.
            DockContent panel = CreateWindow(control, new Size(600, 300));
            panel.Text = control.Text;
            panel.FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    ((Form)panel).Hide(); // DockContent.Hide() needs a DockPanel
                }
            };
            if (defaultState != DockState.Hidden)
            {
                if (Visible)
                    panel.Show();
                else
                    _startPanels.Add(panel);
            }
            return panel;
        }

        /// <summary>A document window holding control; the caller shows it. Closing it disposes it.</summary>
        public DockContent CreateCustomDocument(Control control)
        {
            // A document is shown as soon as it is made, as in a docking host.
            DockContent document = CreateWindow(control, new Size(800, 600));
            document.Show();
            return document;
        }

        DockContent CreateWindow(Control control, Size size)
        {
            DockContent content = new DockContent
            {
                Owner = this,
                StartPosition = FormStartPosition.Manual,
                Location = new Point(Left + 40 + 30 * (_windowCount % 8), Top + 80 + 30 * (_windowCount % 8)),
                Size = size
            };
            _windowCount++;
            control.Dock = DockStyle.Fill;
            content.Controls.Add(control);
            return content;
        }
    }
}
