/*
 * Acts as a start screen: any key press or mouse press on it makes the host window navigate its
 * MainFrame to a newly built MainWindow page. The host is reached through
 * Application.Current.MainWindow cast to Window1.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace И1_10
{
    /// <summary>
    /// Логика взаимодействия для Popup.xaml
    /// </summary>
    public partial class Popup : Page
    {
        public Popup()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            (Application.Current.MainWindow as Window1).MainFrame.Navigate(new MainWindow());

        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (Application.Current.MainWindow as Window1).MainFrame.Navigate(new MainWindow());

        }
    }
}
