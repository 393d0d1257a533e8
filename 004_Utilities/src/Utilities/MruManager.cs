/*
 * Keeps a most-recently-used file list in an MruInfo and mirrors it as child items of a WPF
 * MenuItem. Add and Delete build a new list, UpdateMruInfo trims it to MaxLength and stores it,
 * and Populate rebuilds the submenu from the stored list. Clicking an item raises FileSelected
 * with that item's full path.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows;
using System.Windows.Controls;

namespace Utilities
{
    public class MruManager
    {
        private MruInfo mruInfo;
        private MenuItem mruMenuItem;
        /// <summary>
        /// The default limit is 10 entries.
        /// </summary>
        private int maxLength = 10;

        public MruManager(MruInfo mruInfo, MenuItem mruMenuItem)
        {
            if (mruInfo == null)
            {
                throw new ArgumentNullException("mruInfo");
            }

            if (mruMenuItem == null)
            {
                throw new ArgumentNullException("mruMenuItem");
            }

            this.mruInfo = mruInfo;
            this.mruMenuItem = mruMenuItem;

            // The menu reflects the current MruInfo as soon as the manager exists.
            Populate();
        }

        public event EventHandler<MruFileOpenEventArgs> FileSelected;

        public int MaxLength
        {
            get { return this.maxLength; }

            // Zero and negative values are ignored. A new limit trims the stored list only on the
            // next Add or Delete.
            set
            {
                if (value > 0)
                {
                    this.maxLength = value;
                }
            }
        }

        public void Add(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // The new name goes first, and any earlier copy is skipped, so it moves to the front:
            // [b, a, c] plus a gives [a, b, c]. The comparison is exact and case-sensitive.
            List<string> fileList = new List<string>();
            fileList.Add(fileName);

            if (this.mruInfo.RecentFiles != null)
            {
                foreach (string s in this.mruInfo.RecentFiles)
                {
                    if (s != fileName)
                    {
                        fileList.Add(s);
                    }
                }
            }

            UpdateMruInfo(fileList);
            Populate();
        }

        public void Delete(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            List<string> fileList = new List<string>();

            if (this.mruInfo.RecentFiles != null)
            {
                foreach (string s in this.mruInfo.RecentFiles)
                {
                    if (s != fileName)
                    {
                        fileList.Add(s);
                    }
                }
            }

            UpdateMruInfo(fileList);
            Populate();
        }

        /// <summary>
        /// Each item shows only the file name, with the full path in its tooltip and Tag. The
        /// parent item is disabled when the list is null or empty.
        /// </summary>
        private void Populate()
        {
            this.mruMenuItem.Items.Clear();

            if (this.mruInfo.RecentFiles != null)
            {
                foreach (string s in this.mruInfo.RecentFiles)
                {
                    MenuItem item = new MenuItem();
                    string name = Path.GetFileName(s);
                    ToolTip toolTip = new ToolTip();

                    toolTip.Content = s;
                    item.Header = name;
                    item.ToolTip = toolTip;
                    item.Tag = s;
                    item.Click += new RoutedEventHandler(HandleMenuItemClick);
                    this.mruMenuItem.Items.Add(item);
                }
            }
            this.mruMenuItem.IsEnabled = this.mruInfo.RecentFiles != null && this.mruInfo.RecentFiles.Length > 0;
        }

        private void HandleMenuItemClick(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            // Tag holds the full path that Populate stored.
            string fileName = (string)item.Tag;
  
            if (this.FileSelected != null)
            {
                this.FileSelected(this, new MruFileOpenEventArgs(fileName));
            }
        }

        /// <summary>
        /// Copies at most maxLength entries in order. For example, 12 entries with a limit of 10
        /// keep the first 10.
        /// </summary>
        private void UpdateMruInfo(List<string> recentFiles)
        {
            string[] recentFilesArray = new string[Math.Min(recentFiles.Count, this.maxLength)];
            int count = 0;
            foreach (string s in recentFiles)
            {
                recentFilesArray[count++] = s;

                if (count >= this.maxLength)
                {
                    break;
                }
            }

            this.mruInfo.RecentFiles = recentFilesArray;
        }
    }
}
