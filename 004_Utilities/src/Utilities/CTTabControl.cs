/*
 * A tab control that numbers new tab headers after a prefix. Init must run first to set the prefix
 * and reset the count; calls to MakeNextHeaderStr then return e.g. "Plot 1", "Plot 2".
 */
using System;
using System.Windows.Controls;

namespace Utilities {
    public class CTTabControl : TabControl {
        private int tabCounter;
        private string HeaderPrefix;

        public CTTabControl() {
        }
        public void Init(string _headerPrefixStr) {
            tabCounter = 0;
            HeaderPrefix = String.Copy(_headerPrefixStr);
        }
        public object SelectedContent {
            get {
                // Null when nothing is selected or the selection is not a CTTabItem.
                CTTabItem item = this.SelectedItem as CTTabItem;
                if (item == null) return null;
                return item.Content;
            }
        }
        public string MakeNextHeaderStr() {
            tabCounter++;
            string nameStr = HeaderPrefix + tabCounter.ToString();
            return nameStr;
        }
    }
}
