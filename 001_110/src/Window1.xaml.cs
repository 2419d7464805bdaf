/*
 * Hosts the pages in MainFrame. Any key press on the window navigates the frame to a freshly built
 * MainWindow page, so the current colouring progress is discarded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace И1_10
{
    /// <summary>
    /// Логика взаимодействия для Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            (Application.Current.MainWindow as Window1).MainFrame.Navigate(new MainWindow());

        }
    }
}
