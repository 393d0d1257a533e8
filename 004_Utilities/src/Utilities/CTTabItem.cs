/*
 * A tab item whose header is a TextBlock it creates itself, exposing that block's text, tooltip
 * and mouse-down event as properties. A header event handler can map its sender back to the tab
 * with TabItemForTextBlockObj and then close it with CloseTab, which removes the tab from its
 * owning CTTabControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.Generic;

namespace Utilities {
    public class CTTabItem : TabItem {/* a wrapper class to be able to double-click to close a given tab */
        public CTTabItem() {
            TextBlock tbl = new TextBlock();
            tbl.Background = Brushes.Transparent;
            tbl.Margin = new Thickness(0);

            this.Header = tbl;
        }

        public string HeaderText {
            get {
                // These casts throw InvalidCastException if Header is later replaced by something
                // other than a TextBlock.
                TextBlock tbl = (TextBlock)this.Header;
                return tbl.Text;
            }
            set {
                TextBlock tbl = (TextBlock)this.Header;
                tbl.Text = value;
            }
        }

        public string HeaderToolTip {
            get {
                TextBlock tbl = (TextBlock)this.Header;
                return (string)tbl.ToolTip;
            }
            set {
                TextBlock tbl = (TextBlock)this.Header;
                tbl.ToolTip = value;
            }
        }
        public MouseButtonEventHandler PreviewMouseLeftButtonDownHandler {
            set {
                TextBlock tbl = (TextBlock)this.Header;
                // Each assignment adds another handler; earlier ones stay attached.
                tbl.PreviewMouseLeftButtonDown += value;
            }
        }

        public static CTTabItem TabItemForTextBlockObj(object _textBlockObj) {
            TextBlock tabHeader = _textBlockObj as TextBlock;
            if (tabHeader == null) return null;

            CTTabItem subTab = (tabHeader.Parent as CTTabItem);
            if (subTab == null) return null;

            return subTab;
        }

        public void CloseTab() {
            CTTabControl ctCont = (this.Parent as CTTabControl);
            // Nothing happens if the tab's parent is not a CTTabControl.
            if (ctCont != null)
                ctCont.Items.Remove(this);
        }
    }
}
