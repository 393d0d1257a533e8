using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;

namespace CircuitShop
{
    /// <summary>
    /// Interaction logic for DialogEditLine2.xaml
    /// </summary>

    public partial class DialogEditLine2 : Window
    {
        public DialogEditLine2()
        {
            // Named controls from the markup stay null until this call runs.
            InitializeComponent();
        }
    }
}
