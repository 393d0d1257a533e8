namespace CircuitShop {
    
    
    /// <summary>
    /// AboutWindow
    /// </summary>
    public partial class AboutWindow : System.Windows.Window {
        
        public AboutWindow() {
            // Loads the About.xaml markup; must run before any XAML-defined content is used.
            InitializeComponent();
        }
    }
}
