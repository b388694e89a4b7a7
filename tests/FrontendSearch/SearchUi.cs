using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using EvmeVan.Tests.FrontendAdmin;
using Npgsql;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// The process-result search as a user drives it from the main window (see <see cref="AdminUi"/>), on a productive
    /// database that holds the results of SearchResults.sql.
    /// </summary>
    internal static class SearchUi
    {
        /// <summary>Installs a new productive database and puts the process results of SearchResults.sql into it.</summary>
        public static void FillDatabase()
        {
            TestDatabase.CreateEmptyProductiveDatabase();
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = TestDatabase.Host, Port = TestDatabase.Port, Username = "postgres", Password = TestDatabase.Password,
                Database = TestDatabase.ProductiveDatabaseName, Pooling = false
            };
            using (var connection = new NpgsqlConnection(builder.ConnectionString))
            using (var command = new NpgsqlCommand(File.ReadAllText(Path.Combine("FrontendSearch", "SearchResults.sql")), connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the test with the main window open (see <see cref="AdminUi.Run"/>); closing it at the end doesn't save the
        /// changed search.
        /// </summary>
        public static void Run(Action<AdminUi> test)
        {
            AdminUi.Run(ui =>
            {
                try
                {
                    FillDatabase();
                    test(ui);
                }
                finally
                {
                    ui.Answer("No", "No", "No");
                }
            });
        }

        /// <summary>Clicks the task-bar item "New search" of the process results; returns the wizard's MDI window.</summary>
        public static Form OpenNewSearch(AdminUi ui)
        {
            ui.ClickTaskBarItem(AdminUi.Text("TaskBarGroupProcessResult"), AdminUi.Text("StrNewSearch"));
            Application.DoEvents();
            Assert.True(ui.MainWindow.ActiveMdiChild != null, "no search opened; messages: " + string.Join(" | ", ui.Messages));
            return ui.MainWindow.ActiveMdiChild;
        }

        public static T Find<T>(Control root) where T : Control
        {
            return AdminUi.Find<T>(root).First();
        }

        /// <summary>Chooses the time range from..to on the first criteria page, leaving each date field as a user does.</summary>
        public static void SetTimeRange(Control container, DateTime from, DateTime to)
        {
            var criteria = Find<TabPageSearchCriteriaControllerTimeQuality>(container);
            AdminUi.Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(criteria, "_radioTimeRange").CheckedIndex = 0;
            var timeRange = AdminUi.Field<TimeRangeControl>(criteria, "_timeRangeControl");
            var dateFrom = AdminUi.Field<UltraDateTimeEditor>(timeRange, "_dateTimeEditorDateFrom");
            var dateTo = AdminUi.Field<UltraDateTimeEditor>(timeRange, "_dateTimeEditorDateTo");
            dateFrom.Value = from;
            Leave(dateFrom);
            dateTo.Value = to;
            Leave(dateTo);
        }

        /// <summary>Raises the control's Leave event, as moving the focus away does.</summary>
        public static void Leave(Control control)
        {
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Runs the trigger, which opens a file dialog, and chooses the file in it with the button of the given text.</summary>
        public static void InFileDialog(string path, string buttonText, Action trigger)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    AdminUi.Find<ComboBox>(dialog).Where(combo => combo.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
                    AdminUi.Find<Button>(dialog).First(button => button.Text == buttonText).PerformClick();
                };
                timer.Start();
                trigger();
            }
        }

        /// <summary>A string of the wizard pages' resources.</summary>
        public static string PagesText(string name)
        {
            return new System.Resources.ResourceManager("EvmeVan.Db.Frontend.UI.Wizard.Pages.Resources", typeof(EvmeVan.Db.Frontend.MainWindow).Assembly).GetString(name);
        }

        /// <summary>The nodes and all their descendants.</summary>
        public static System.Collections.Generic.IEnumerable<Infragistics.Win.UltraWinTree.UltraTreeNode> Nodes(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
            {
                yield return node;
                foreach (var inner in Nodes(node.Nodes))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>Shows the tab of the given index on the criteria page, as a click on it does.</summary>
        public static void ShowCriteriaTab(Control container, int index)
        {
            Control definitionPage = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "ProcessResultQueryDefinitionPage");
            var tabs = AdminUi.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(definitionPage, "_tabControl");
            tabs.SelectedTab = tabs.Tabs[index];
            Application.DoEvents();
        }

        /// <summary>The grid of the given type name under the container.</summary>
        public static UltraGrid Grid(Control container, string typeName)
        {
            return AdminUi.Find<UltraGrid>(container).First(grid => grid.GetType().Name == typeName);
        }

        public static Button Button(Control container, string name)
        {
            return AdminUi.Find<Button>(container).Single(button => button.Name == name);
        }

        /// <summary>Clicks Search and waits for the result page's grid.</summary>
        public static GridProcessResult Search(AdminUi ui, Control container)
        {
            GridProcessResult grid = Find<GridProcessResult>(container);
            ui.Click(Button(container, "_buttonSearch"));
            ui.WaitUntil(() => grid.Visible && grid.Rows.Count > 0, "the search result");
            return grid;
        }

        /// <summary>
        /// Clicks "Create report" on the result page, chooses the lists (the parameters or not) and closes the report
        /// window; returns the report's HTML.
        /// </summary>
        public static string Report(AdminUi ui, Control container, bool parameters)
        {
            string html = Path.Combine(new EvmeVan.Db.Services.Configuration.GlobalConfigurationService().DefaultQueryTemplateFolderPath, "ProcessResultQuery_Result.xml.html");
            File.Delete(html);
            var shown = new System.Collections.Generic.List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible && (form.GetType().Name == "ReportSettings" || form.GetType().Name == "Reporter")).ToList())
                    {
                        shown.Add(form.GetType().Name);
                        if (form.GetType().Name == "ReportSettings")
                        {
                            AdminUi.Field<UltraCheckEditor>(form, "ultraChk_ParametersList").Checked = parameters;
                            AdminUi.Field<Button>(form, "_buttonOK").PerformClick();
                        }
                        else
                        {
                            Assert.EndsWith(html, form.Text);
                            form.Close();
                        }
                    }
                };
                timer.Start();
                ui.Click(Button(container, "_buttonReport"));
            }
            Assert.Equal(new[] { "ReportSettings", "Reporter" }, shown);
            return File.ReadAllText(html);
        }

        /// <summary>Clicks the middle of the row's cell in the column (its row selector without one), as the mouse does.</summary>
        public static void ClickCell(UltraGrid grid, UltraGridRow row, string columnKey = null)
        {
            var view = (DataGridView)grid;
            Rectangle cell = view.GetCellDisplayRectangle(columnKey == null ? -1 : view.Columns[columnKey].Index, grid.Rows.GetFilteredInNonGroupByRows().ToList().IndexOf(row), false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { click });
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Drags the grid's horizontal scroll bar to its end, as the mouse does; returns the captions of the columns then
        /// shown whole.
        /// </summary>
        public static string[] ScrollToEnd(UltraGrid grid)
        {
            var view = (DataGridView)grid;
            view.Refresh();
            Func<string, ScrollBar> bar = name => (ScrollBar)typeof(DataGridView).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            ScrollBar horizontal = bar("HorizontalScrollBar");
            Assert.True(horizontal.Visible, grid.Name + " has no horizontal scroll bar");
            horizontal.Value = horizontal.Maximum - horizontal.LargeChange + 1;
            typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                             .Invoke(horizontal, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, horizontal.Value) });
            view.Refresh();
            int right = view.ClientSize.Width - (bar("VerticalScrollBar").Visible ? bar("VerticalScrollBar").Width : 0);
            return view.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible)
                       .Select(column => new { column.HeaderText, Bounds = view.GetColumnDisplayRectangle(column.Index, false) })
                       .Where(column => column.Bounds.Width > 0 && column.Bounds.Right <= right).Select(column => column.HeaderText).ToArray();
        }

        /// <summary>The values of the column in the rows the grid shows.</summary>
        public static string[] Column(UltraGrid grid, string key)
        {
            return grid.Rows.GetFilteredInNonGroupByRows().Select(row => Convert.ToString(row.Cells[key].Value)).ToArray();
        }
    }
}
