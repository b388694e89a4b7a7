/*
 * Starts the frontend and drives its main window on STA threads. One test runs the assembly's
 * entry point and polls Application.OpenForms for the splash screen and then the main window. The
 * other tests build a MainWindow directly, on the installed test database or on a server that
 * can't be reached, and click its task-bar items and menu entries. OpenAndCloseNewForms records
 * and closes every new non-MDI form an action opens, so modal dialogs don't block the thread.
 * RunSta carries a failure from the UI thread back to the test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using EvmeVan.Db.Frontend;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;
using Xunit;

namespace EvmeVan.Tests.Frontend
{
    /// <summary>
    /// The frontend's start and its main window (run under Xvfb).
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Program.Main shows the splash screen, which closes itself, then the main window with its task bar and menu.
        /// </summary>
        [Fact]
        public void StartShowsSplashScreenThenMainWindow()
        {
            // An exception on the program thread wouldn't fail the test, so it is kept here and
            // checked after Join.
            Exception failure = null;
            var program = new Thread(() =>
            {
                try
                {
                    typeof(MainWindow).Assembly.EntryPoint.Invoke(null, null);
                }
                catch (Exception exception)
                {
                    failure = exception;
                }
            });
            // WinForms needs a single-threaded apartment.
            program.SetApartmentState(ApartmentState.STA);
            program.Start();

            // The splash screen is looked for first. WaitForForm returns null when the program
            // thread ends or 60 s pass, and Assert.NotNull then reports that.
            Form splash = WaitForForm<SplashScreen>(program);
            MainWindow mainWindow = WaitForForm<MainWindow>(program);
            Assert.NotNull(splash);
            Assert.NotNull(mainWindow);
            Assert.True(splash.IsDisposed, "the splash screen is closed before the main window opens");

            // The controls belong to the program thread, so they are read there. Closing the main
            // window ends that thread's message loop so that Main can return.
            mainWindow.Invoke(new Action(() =>
            {
                Assert.NotEmpty(mainWindow.Controls.OfType<UltraExplorerBar>().Single().Groups.Cast<UltraExplorerBarGroup>());
                Assert.NotEmpty(mainWindow.MainMenuStrip.Items.Cast<ToolStripItem>());
                mainWindow.Close();
            }));
            Assert.True(program.Join(TimeSpan.FromSeconds(30)), "Main returns when the main window closes");
            Assert.Null(failure);
        }

        /// <summary>
        /// With the test database, each task-bar item and each menu entry opens its screen (the wizards as MDI tabs),
        /// and the close button of a wizard's tab closes the wizard.
        /// </summary>
        [Fact]
        public void MainWindowOpensEachScreenAndClosesAnMdiTab()
        {
            RunSta(() =>
            {
                // Port and password come from the environment, with 54329 and "postgres" when
                // unset.
                var serverInfo = new DatabaseServerInfo("127.0.0.1", int.Parse(Environment.GetEnvironmentVariable("EVMEVAN_TEST_PGPORT") ?? "54329"),
                                                        Environment.GetEnvironmentVariable("EVMEVAN_TEST_PGPASSWORD") ?? "postgres");
                var databaseConfigurationService = new DatabaseConfigurationService();
                databaseConfigurationService.RequestDatabaseInstallationAccess(new ProductiveDatabaseInfo(serverInfo)).InstallProductiveDatabase();
                MainWindow mainWindow = CreateMainWindow(databaseConfigurationService, serverInfo);

                var opened = new List<string>();
                foreach (UltraExplorerBarItem item in TaskBarItems(mainWindow))
                {
                    // A wizard opens as an MDI tab, which OpenAndCloseNewForms skips. A higher MDI
                    // child count is therefore recorded as "MDI " plus the active child's title,
                    // and each item must open exactly one form or tab.
                    int mdiChildren = mainWindow.MdiChildren.Length;
                    List<string> forms = OpenAndCloseNewForms(() => Click(mainWindow, item));
                    if (mainWindow.MdiChildren.Length > mdiChildren)
                    {
                        forms.Add("MDI " + mainWindow.ActiveMdiChild.Text);
                    }
                    Assert.True(forms.Count == 1, "task-bar item " + item.Text + " opens: " + string.Join(", ", forms));
                    opened.Add(forms[0]);
                }
                // Exactly two task-bar items open wizards. Both tabs stay open, which the
                // close-button check below relies on.
                Assert.Equal(2, opened.Count(form => form.StartsWith("MDI ")));

                // Every entry but the last of the first menu, which closes the main window.
                var fileMenu = (ToolStripMenuItem)mainWindow.MainMenuStrip.Items[0];
                // The first menu's last entry closes the main window, so it is skipped by
                // reference.
                ToolStripItem exit = fileMenu.DropDownItems[fileMenu.DropDownItems.Count - 1];
                foreach (ToolStripMenuItem menu in mainWindow.MainMenuStrip.Items)
                {
                    foreach (ToolStripItem entry in menu.DropDownItems.Cast<ToolStripItem>().Where(entry => entry != exit))
                    {
                        List<string> forms = OpenAndCloseNewForms(entry.PerformClick);
                        Assert.True(forms.Count > 0, "menu entry " + entry.Text + " opens nothing");
                        opened.AddRange(forms);
                    }
                }
                Console.WriteLine(string.Join(Environment.NewLine, opened));
                // Each record reads "Type: message", so Split(':')[0] keeps the type name. The
                // listed names must all be among those opened.
                Assert.Superset(new HashSet<string> { "DatabaseSettings", "DatabaseArchiving", "ControllerAdministration", "ExportSettings", "ImportConfiguration_1",
                                                      "ProcessPresetDataDownload", "ServiceControl", "LanguageChoice", "AboutDialog", "ExportProcessResultChoice" },
                                new HashSet<string>(opened.Select(form => form.Split(':')[0])));

                // A click on the close button of the active wizard's tab closes the wizard.
                Form wizard = mainWindow.ActiveMdiChild;
                // The tab strip is the window's only TabControl. The click lands 11 pixels left of
                // the selected tab's right edge, halfway down.
                var tabStrip = mainWindow.Controls.OfType<TabControl>().Single();
                Rectangle tab = tabStrip.GetTabRect(tabStrip.SelectedIndex);
                var click = new MouseEventArgs(MouseButtons.Left, 1, tab.Right - 11, tab.Top + tab.Height / 2, 0);
                // OnMouseDown is protected, so it is called by reflection. Running it through
                // OpenAndCloseNewForms closes any box it opens and pumps the events.
                OpenAndCloseNewForms(() => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabStrip, new object[] { click }));
                Assert.DoesNotContain(wizard, mainWindow.MdiChildren);
                // Of the two wizard tabs, only the one not clicked remains.
                Assert.Single(mainWindow.MdiChildren);
                mainWindow.Close();
            });
        }

        /// <summary>
        /// With no database server reachable the main window opens, and the searches say that the database is not reachable.
        /// </summary>
        [Fact]
        public void WithoutDatabaseTheSearchesSayTheDatabaseIsNotReachable()
        {
            RunSta(() =>
            {
                // Nothing listens on port 1 of this machine.
                MainWindow mainWindow = CreateMainWindow(new DatabaseConfigurationService(), new DatabaseServerInfo("127.0.0.1", 1, "none"));
                foreach (UltraExplorerBarItem item in TaskBarItems(mainWindow).Where(item => item.Key.EndsWith("QueryWizard")))
                {
                    List<string> forms = OpenAndCloseNewForms(() => Click(mainWindow, item));
                    // No wizard tab opens; a message box says the database can't be reached
                    // instead.
                    Assert.Empty(mainWindow.MdiChildren);
                    Assert.Contains(forms, form => form.Contains("database is not reachable"));
                }
                mainWindow.Close();
            });
        }

        /// <summary>
        /// Points the global configuration at the given server in productive mode. DoEvents after
        /// Show lets the window's pending start-up messages run before the test clicks anything.
        /// </summary>
        private static MainWindow CreateMainWindow(DatabaseConfigurationService databaseConfigurationService, DatabaseServerInfo serverInfo)
        {
            var globalConfigurationService = new GlobalConfigurationService();
            globalConfigurationService.GlobalConfiguration.ChangeDatabaseInfoForProductiveDatabase(new ProductiveDatabaseInfo(serverInfo));
            globalConfigurationService.GlobalConfiguration.ChangeFrontendDatabaseMode(FrontendDatabaseMode.FrontEndUsesProductiveDatabase);
            var mainWindow = new MainWindow(globalConfigurationService, databaseConfigurationService,
                                            new DataExportService(), new PressControlConfigurationService());
            mainWindow.Show();
            Application.DoEvents();
            return mainWindow;
        }

        private static IEnumerable<UltraExplorerBarItem> TaskBarItems(MainWindow mainWindow)
        {
            return mainWindow.Controls.OfType<UltraExplorerBar>().Single().Groups.Cast<UltraExplorerBarGroup>()
                             .SelectMany(group => group.Items.Cast<UltraExplorerBarItem>()).ToList();
        }

        private static void Click(MainWindow mainWindow, UltraExplorerBarItem item)
        {
            // Making the item active and then performing ActiveItemClick raises the item's click
            // as a user's click would.
            item.Active = true;
            mainWindow.Controls.OfType<UltraExplorerBar>().Single().PerformAction(UltraExplorerBarAction.ActiveItemClick);
        }

        private static T WaitForForm<T>(Thread program) where T : Form
        {
            var stopwatch = Stopwatch.StartNew();
            // Polls every 20 ms and stops early once the program thread has ended.
            while (stopwatch.Elapsed < TimeSpan.FromSeconds(60) && program.IsAlive)
            {
                T form = OpenFormsOf<T>();
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(20);
            }
            return null;
        }

        private static T OpenFormsOf<T>() where T : Form
        {
            // OpenForms is changed by the program thread while this thread enumerates it, which
            // throws InvalidOperationException. That poll counts as finding nothing, and the next
            // poll tries again.
            try
            {
                return Application.OpenForms.OfType<T>().FirstOrDefault();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the action, closing each form it opens (modal ones included); returns their type names.
        /// </summary>
        private static List<string> OpenAndCloseNewForms(Action action)
        {
            // Forms open beforehand are never recorded or closed.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var opened = new List<string>();
            // This timer ticks on this thread's message loop, including the nested loop of a modal
            // dialog that action shows. Closing the dialog there lets action return.
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => !before.Contains(form) && !form.IsMdiChild).ToList())
                    {
                        opened.Add(form.GetType().Name + ": " + MessageText(form));
                        // Adding the form to before keeps a later tick from recording it twice if
                        // it is still listed as open.
                        before.Add(form);
                        form.Close();
                    }
                };
                timer.Start();
                action();
                // Pumping for one second gives the 300 ms timer at least three ticks, which
                // catches forms shown after action returns.
                var stopwatch = Stopwatch.StartNew();
                while (stopwatch.ElapsedMilliseconds < 1000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            return opened;
        }

        /// <summary>
        /// The text of a message box (Mono keeps it in a field of its message box form), else the form's title.
        /// </summary>
        private static string MessageText(Form form)
        {
            // Forms without this field fall back to their title.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        private static void RunSta(Action test)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    test();
                }
                catch (Exception exception)
                {
                    failure = exception;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join has no timeout, so a UI action that hangs also hangs the test.
            thread.Join();
            if (failure != null)
            {
                // The inner exception keeps the original failure and its stack trace.
                throw new Exception("UI test failed", failure);
            }
        }
    }
}
