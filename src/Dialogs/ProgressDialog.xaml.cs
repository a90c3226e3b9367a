using System.Windows;

namespace MsWPF.Dialogs
{
    /// <summary>
    /// The main window's progress dialog, made once and shown or hidden through Visibility.
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }
    }
}
