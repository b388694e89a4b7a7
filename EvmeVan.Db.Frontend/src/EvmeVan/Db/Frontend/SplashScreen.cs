using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend
{
    /// <summary>
    /// The splash screen shown while the frontend starts; it closes itself after a short time.
    /// </summary>
    [ToolboxItem(false)]
    public class SplashScreen : Form
    {
        private readonly IContainer components = new Container();

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashScreen"/> class.
        /// </summary>
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(420, 200);
            BackColor = SystemColors.Window;
            Icon = Properties.Resources.Logo161;
            Text = Resources.AppName;

            var labelName = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(Font.FontFamily, 18F, FontStyle.Bold),
                Text = Resources.AppName
            };
            var labelVersion = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 40,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = string.Format(CultureInfo.InvariantCulture, Resources.StrVersionInformation, GetType().Assembly.GetName().Version)
            };
            Controls.Add(labelName);
            Controls.Add(labelVersion);

            var timer = new Timer(components) { Interval = 2000 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Close();
            };
            Load += (sender, e) => timer.Start();
        }

        /// <summary>
        /// Disposes the form and its timer.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
