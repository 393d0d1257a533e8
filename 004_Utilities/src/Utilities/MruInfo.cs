/*
 * Holds the recent-file paths that MruManager reads and replaces. The list starts as an empty
 * array, but the setter also accepts null.
 */
using System.Windows;
using System.Windows.Controls;

using System.Runtime;
using System.Windows.Controls.Primitives;

namespace Utilities
{
    public class MruInfo
    {
        private string[] recentFiles;

        public MruInfo()
        {
            this.recentFiles = new string[0];
        }

        public string[] RecentFiles
        {
            get { return this.recentFiles; }
            set { this.recentFiles = value; }
        }
    }
}
