/*
 * Start page that shows the recently used files as hyperlinks and passes open and create clicks to
 * the MainForm two levels up the parent chain. The constructor subscribes to
 * RecentlyUsedFiles.CollectionChanged, and any change rebuilds the whole link list. Each link
 * shows the file name and keeps the full path in Tag for opening and the tooltip. The shared field
 * topControlPosition stacks the links downward and is reset on every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Manager.AppUtility;
using System.Collections.Specialized;

namespace Manager.Controls
{
    public partial class WelcomePage : XtraForm
    {
        public WelcomePage()
        {
            InitializeComponent();

            ApplicationSettings.RecentlyUsedFiles.CollectionChanged += RecentlyUsedFiles_CollectionChanged;
        }

        private void RecentlyUsedFiles_CollectionChanged(object sender,
                                                         NotifyCollectionChangedEventArgs e)
        {
            RecreateRecentlyUsedNames();
        }

        /// <summary>
        /// Needs the page to be placed in a container whose parent is MainForm.
        /// </summary>
        private void PicOpenFile_Click(object sender, EventArgs e)
        {
            (this.Parent.Parent as MainForm).OpenDatabase();
        }


        public void addRecentFileLinkToPanel(string filename)
        {
            // FileInfo splits the path into the file name shown and the full path stored.
            finfo = new FileInfo(filename);

            label = new HyperLinkEdit();

            // Width is 10 px less than the panel, so a link fits inside it.
            label.Width = panelRecentFiles.Width - 10;
            label.Font = regularFont;
            label.ForeColor = Color.DarkBlue;
            label.BackColor = Color.Transparent;

            label.BorderStyle = BorderStyles.NoBorder;
            label.Tag = finfo.FullName;
            label.Text = finfo.Name;
            label.Location = new Point(2, topControlPosition);

            label.Click += new EventHandler(label_Click);
            label.MouseEnter += new EventHandler(label_MouseHover);
            label.MouseLeave += new EventHandler(label_MouseLeave);
            

            panelRecentFiles.Controls.Add(label);

            // The next link starts 2 px above this one's bottom edge. With a height of 20, the
            // links sit at 0, 18 and 36.
            topControlPosition += label.Height - 2;
        }

        void label_MouseLeave(object sender, EventArgs e)
        {
            (sender as HyperLinkEdit).Font = regularFont;
        }

        /// <summary>
        /// boldFont is Helvetica 9 underlined. The tooltip shows the full path 100 px right of the
        /// link's left edge, converted to screen coordinates through the panel.
        /// </summary>
        void label_MouseHover(object sender, EventArgs e)
        {
            HyperLinkEdit label = sender as HyperLinkEdit;

            label.Font = boldFont;

            toolTipController1.ShowHint(label.Tag as string, panelRecentFiles.PointToScreen(new Point(label.Left + 100, label.Top)));
        }

        void label_Click(object sender, EventArgs e)
        {
            // Tag holds the full path set in addRecentFileLinkToPanel.
            HyperLinkEdit label = sender as HyperLinkEdit;
            (this.Parent.Parent as MainForm).OpenDatabase(label.Tag as string);
        }

        public void RecreateRecentlyUsedNames()
        {
            panelRecentFiles.SuspendLayout();
            for (int i = panelRecentFiles.Controls.Count - 1; i >= 0; i--)
                panelRecentFiles.Controls[i].Dispose();
            panelRecentFiles.Controls.Clear();
            // Resetting the position makes the rebuilt list start at the top of the emptied panel.
            topControlPosition = 0;

            List<string> names = new List<string>();

          foreach (string item in ApplicationSettings.RecentlyUsedFiles)
            {
                // Null or empty entries are skipped, because FileInfo can't be built from them.
                if (!string.IsNullOrEmpty(item))
                    names.Add(item);
            }

            foreach (string s in names)
            {
                addRecentFileLinkToPanel(s);
            }

            panelRecentFiles.ResumeLayout();
        }

    

        /// <summary>
        /// pictureEdit2 is the create-new-database button.
        /// </summary>
        private void picOpen_Click(object sender, EventArgs e)
        {
            (this.Parent.Parent as MainForm).CreateNewDatabase();
        }
    }
}
