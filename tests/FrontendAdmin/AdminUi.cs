using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using EvmeVan.Db.Frontend;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// Drives the frontend as a user does: the main window with the program's own services, its menu entries and
    /// task-bar items, the dialogs they open and the message boxes those show, which are recorded and answered.
    /// Runs on an STA thread (under Xvfb). The global configuration points at the tests' database server, and the
    /// settings folder is put back as it was afterwards.
    /// </summary>
    internal sealed class AdminUi
    {
        private static readonly ResourceManager Strings = new ResourceManager("EvmeVan.Db.Frontend.Resources", typeof(MainWindow).Assembly);
        private static readonly ResourceManager PropertyStrings = new ResourceManager("EvmeVan.Db.Frontend.Properties.Resources", typeof(MainWindow).Assembly);

        private readonly Queue<string> _answers = new Queue<string>();
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private string _fileToOpen;

        private AdminUi()
        {
        }

        /// <summary>Gets the texts of the message boxes shown so far, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        public MainWindow MainWindow { get; private set; }

        public GlobalConfigurationService GlobalConfigurationService { get; private set; }

        /// <summary>A string of the frontend's resources (<c>EvmeVan.Db.Frontend.Resources</c>).</summary>
        public static string Text(string name) => Strings.GetString(name);

        /// <summary>A string of the frontend's <c>Properties.Resources</c>.</summary>
        public static string PropertyText(string name) => PropertyStrings.GetString(name);

        /// <summary>
        /// Runs the test on an STA thread with the main window open on the tests' productive database, in the given
        /// application mode (Client as the app setting of a client-only installation sets it).
        /// </summary>
        public static void Run(Action<AdminUi> test, ApplicationMode applicationMode = ApplicationMode.Normal)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                string settingsFolder = new GlobalConfigurationService().SettingsFolderPath1;
                string backup = BackUp(settingsFolder);
                var ui = new AdminUi();
                var answerer = new System.Windows.Forms.Timer { Interval = 100 };
                answerer.Tick += (sender, e) => ui.AnswerOpenDialogs();
                try
                {
                    ui.GlobalConfigurationService = new GlobalConfigurationService();
                    TestDatabase.PointGlobalConfigurationAtServer(ui.GlobalConfigurationService);
                    SetApplicationMode(applicationMode);
                    answerer.Start();
                    ui.MainWindow = new MainWindow(ui.GlobalConfigurationService, new DatabaseConfigurationService(),
                                                   new DataExportService(), new PressControlConfigurationService());
                    ui.MainWindow.Show();
                    Application.DoEvents();
                    test(ui);
                }
                catch (Exception exception)
                {
                    failure = exception;
                    Console.WriteLine("Message boxes shown: " + string.Join(" | ", ui.Messages));
                }
                finally
                {
                    if (ui.MainWindow != null)
                    {
                        ui.MainWindow.Close();
                        ui.MainWindow.Dispose();
                    }
                    answerer.Dispose();
                    SetApplicationMode(ApplicationMode.Normal);
                    Restore(settingsFolder, backup);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(5)), "the UI test hangs");
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>Answers the next question box (Yes/No/Cancel) with the given button text instead of the default one.</summary>
        public void Answer(params string[] buttonTexts)
        {
            foreach (string text in buttonTexts)
            {
                _answers.Enqueue(text);
            }
        }

        /// <summary>The next file dialog chooses this file.</summary>
        public void ChooseFile(string path)
        {
            _fileToOpen = path;
        }

        /// <summary>Clicks the main menu entry with the given text.</summary>
        public void ClickMenu(string text)
        {
            ToolStripMenuItem entry = MenuItems(MainWindow.MainMenuStrip.Items).FirstOrDefault(item => item.Text == text);
            Assert.True(entry != null, "no menu entry " + text);
            entry.PerformClick();
        }

        /// <summary>Clicks the task-bar item with the given text in the given group.</summary>
        public void ClickTaskBarItem(string groupText, string itemText)
        {
            UltraExplorerBar explorerBar = MainWindow.Controls.OfType<UltraExplorerBar>().Single();
            UltraExplorerBarItem item = explorerBar.Groups.Cast<UltraExplorerBarGroup>().Single(group => group.Text == groupText)
                                                   .Items.Cast<UltraExplorerBarItem>().Single(i => i.Text == itemText);
            item.Active = true;
            explorerBar.PerformAction(UltraExplorerBarAction.ActiveItemClick);
        }

        /// <summary>
        /// Runs the trigger (e.g. a menu click), which opens the dialog <typeparamref name="T"/> modally, and runs the script
        /// on it once it is shown; returns when the dialog is closed. A dialog the script leaves open is closed.
        /// </summary>
        public void InDialog<T>(Action trigger, Action<T> script) where T : Form
        {
            Exception failure = null;
            bool shown = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    T dialog = OpenForms().OfType<T>().FirstOrDefault(form => form.Visible);
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    shown = true;
                    try
                    {
                        script(dialog);
                    }
                    catch (Exception exception)
                    {
                        failure = exception;
                    }
                    if (!dialog.IsDisposed && dialog.Visible)
                    {
                        dialog.Close();
                    }
                };
                timer.Start();
                trigger();
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
            Assert.True(shown, typeof(T).Name + " was not shown; messages: " + string.Join(" | ", Messages));
        }

        /// <summary>Opens the dialog with the menu entry of the given text and runs the script on it.</summary>
        public void InMenuDialog<T>(string menuText, Action<T> script) where T : Form
        {
            InDialog(() => ClickMenu(menuText), script);
        }

        /// <summary>Clicks the button, keeping the events (and the message boxes they show) flowing.</summary>
        public void Click(Button button)
        {
            Assert.True(button.Enabled && button.Visible, "button " + button.Text + " can't be clicked");
            button.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Pumps events until the condition holds (fails after the timeout).</summary>
        public void WaitUntil(Func<bool> condition, string what, int seconds = 60)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(seconds), "timed out waiting for " + what + "; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The last message box text shown since the given count of messages.</summary>
        public string LastMessageSince(int count)
        {
            Assert.True(Messages.Count > count, "no message box was shown");
            return Messages.Last();
        }

        /// <summary>A private field of a dialog or control (its designer controls).</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>All controls of the given type under the root.</summary>
        public static IEnumerable<T> Find<T>(Control root) where T : Control
        {
            foreach (Control control in root.Controls)
            {
                if (control is T found)
                {
                    yield return found;
                }
                foreach (T inner in Find<T>(control))
                {
                    yield return inner;
                }
            }
        }

        private static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem inner in MenuItems(item.DropDownItems))
                {
                    yield return inner;
                }
            }
        }

        private static List<Form> OpenForms()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToList();
            }
            catch (InvalidOperationException)
            {
                return new List<Form>();
            }
        }

        /// <summary>Records and answers the message boxes; picks the chosen file in a file dialog.</summary>
        private void AnswerOpenDialogs()
        {
            foreach (Form form in OpenForms().Where(form => form.Visible && !_answered.Contains(form)))
            {
                string typeName = form.GetType().FullName;
                List<Button> buttons = form.Controls.OfType<Button>().ToList();
                if (typeName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    _answered.Add(form);
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    string answer = buttons.Count > 1 && _answers.Count > 0 ? _answers.Dequeue() : buttons[0].Text;
                    buttons.First(button => button.Text == answer).PerformClick();
                }
                else if (typeName == "System.Windows.Forms.CommonDialog+DialogForm" && _fileToOpen != null)
                {
                    _answered.Add(form);
                    List<ComboBox> combos = Find<ComboBox>(form).Where(combo => combo.GetType() == typeof(ComboBox)).ToList();
                    combos[1].Text = _fileToOpen;
                    _fileToOpen = null;
                    Find<Button>(form).First(button => button.Text == "Open").PerformClick();
                }
            }
        }

        /// <summary>
        /// Sets the application mode's app setting (Normal removes it) in the configuration that Mono has read from the
        /// tests' .config file; the AppSettingsReader reads it from there.
        /// </summary>
        private static void SetApplicationMode(ApplicationMode mode)
        {
            const string key = "EvmeVan.Db.Services.Configuration.GlobalConfigurationService.ApplicationMode";
            ConfigurationManager.GetSection("appSettings");
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var configuration = (System.Configuration.Configuration)system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            configuration.AppSettings.Settings.Remove(key);
            if (mode != ApplicationMode.Normal)
            {
                configuration.AppSettings.Settings.Add(key, mode.ToString());
            }
        }

        private static string BackUp(string folder)
        {
            string backup = Path.Combine(Path.GetTempPath(), "evmevan-settings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(backup);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    File.Copy(file, Path.Combine(backup, Path.GetFileName(file)));
                }
            }
            return backup;
        }

        private static void Restore(string folder, string backup)
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(folder))
            {
                File.Delete(file);
            }
            foreach (string file in Directory.GetFiles(backup))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            Directory.Delete(backup, true);
        }
    }
}
