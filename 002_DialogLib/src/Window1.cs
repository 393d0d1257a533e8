using System.Windows;
using System.Windows.Controls;

namespace DialogLib
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// An empty window with no content or handlers.
        /// </summary>
        public Window1()
        {
            this.InitializeComponent();
        }
    }
}
