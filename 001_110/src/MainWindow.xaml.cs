/*
 * Runs a colouring page. Picking a palette button sets the paint brush and swaps the pointer for a
 * floating marker. Clicking a shape in Layer_1 fills it. Once CheckPaint finds every shape
 * coloured, the page shows praise, plays a sound and clears the picture, and after a delay it
 * switches the visible panels. The fields MainBrush and brOn carry the chosen colour and the
 * marker state between the handlers.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Shapes;

namespace И1_10
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Page
    {
        /// <summary>
        /// White doubles as the no-colour value: Path_MouseDown will not paint with it, and both
        /// Refresh and the completion branch reset the brush to it.
        /// </summary>
        System.Windows.Media.Brush MainBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
        /// <summary>
        /// A single player is reused; its Stream is set to the resource just before each Play.
        /// </summary>
        System.Media.SoundPlayer sp = new System.Media.SoundPlayer();
        public MainWindow()
        {
            InitializeComponent();
            // Handlers are attached only to the Path children that Layer_1 holds at construction,
            // so shapes added later get no click handling.
            BindEvent();
        }

        void BindEvent()
        {
            foreach (UIElement item in Layer_1.Children)
            {
                if (item is System.Windows.Shapes.Path)
                {
                    (item as System.Windows.Shapes.Path).MouseDown += new MouseButtonEventHandler(Path_MouseDown);
                }
            }
        }

        private void Path_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A thread is created on every click but started only when the picture is complete. It
            // waits 3.5 seconds off the UI thread, then goes through Dispatcher.Invoke because the
            // named elements can only be changed on the thread that owns them.
            Thread th = new Thread(() =>
                {
                    Thread.Sleep(3500);
                    Dispatcher.Invoke(new ThreadStart(() =>
                        {
                            Молодец.Visibility = System.Windows.Visibility.Collapsed;
                            mon1.Visibility = System.Windows.Visibility.Collapsed;
                            Смайлы.Visibility = System.Windows.Visibility.Visible;
                        }));

                });
            // With no colour chosen, a click leaves the shape unchanged, so a filled shape can be
            // recoloured but never cleared by clicking.
            if ((MainBrush as System.Windows.Media.SolidColorBrush).Color != Colors.White)
                (sender as System.Windows.Shapes.Path).Fill = MainBrush;

            // Completion is checked after every click, so the click that fills the last shape
            // triggers the praise, sound and reset at once.
            if (CheckPaint())
            {
                Молодец.Visibility = System.Windows.Visibility.Visible;
                th.Start();
                // Refresh returns the coloured shapes to white right away, while the praise stays
                // visible until the delayed thread hides it.
                Refresh();
                sp.Stream = Properties.Resources.BonusStar;
                sp.Play();
                this.Cursor = System.Windows.Input.Cursors.Arrow;
                MainBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                bbr1.Visibility = Visibility.Hidden;
                brOn = false;
            }


        }

        /// <summary>
        /// Returns true only when the number of non-white Path fills equals the number of all
        /// Layer_1 children. With 20 children that are all paths, 19 filled gives false and 20
        /// gives true. A child that is not a Path counts toward the total but never toward cnt, and
        /// each Fill is read as a SolidColorBrush.
        /// </summary>
        bool CheckPaint()
        {
            int cnt = 0;
            foreach (UIElement item in Layer_1.Children)
            {
                if (item is System.Windows.Shapes.Path)
                {
                    if ((((item as System.Windows.Shapes.Path).Fill) as System.Windows.Media.SolidColorBrush).Color != Colors.White)
                        cnt++;
                }
            }
            if (cnt == Layer_1.Children.Count)
                return true;
            else return false;
        }

        private void Refresh()
        {
            foreach (UIElement item in Layer_1.Children)
            {
                if (item is System.Windows.Shapes.Path)
                {
                    // Shapes filled black are left alone, so they survive every reset. Every other
                    // shape gets a new white brush, which makes CheckPaint treat it as unpainted
                    // again.
                    if ((((item as System.Windows.Shapes.Path).Fill) as System.Windows.Media.SolidColorBrush).Color != Colors.Black)
                        (item as System.Windows.Shapes.Path).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                }
            }
            // Also drops the chosen colour and brings back the normal pointer, so a new colour has
            // to be picked after a reset.
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            MainBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            bbr1.Visibility = Visibility.Hidden;
            brOn = false;
        }

        /// <summary>
        /// True while a colour is picked; vb2_MouseLeave reads it to decide whether to hide the
        /// pointer and show bbr1 again.
        /// </summary>
        bool brOn = false;

        /// <summary>
        /// Shared by the palette buttons: the button's Foreground becomes both the paint brush and
        /// the fill of br1, and the system pointer is hidden in favour of bbr1.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MainBrush = (sender as System.Windows.Controls.Button).Foreground;
            br1.Fill = (sender as System.Windows.Controls.Button).Foreground;
            Group_4.Cursor = Cursors.None;
            this.Cursor = Cursors.None;
            brOn = true;
            bbr1.Visibility = System.Windows.Visibility.Visible;
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
            // Besides clearing the picture, brings back mon1, hides Смайлы, and unchecks and
            // re-enables s1, s2 and s3 for a new round.
            mon1.Visibility = System.Windows.Visibility.Visible;
            Смайлы.Visibility = System.Windows.Visibility.Collapsed;
            s1.IsChecked = false;
            s2.IsChecked = false;
            s3.IsChecked = false;
            s1.IsEnabled = true; s2.IsEnabled = true; s3.IsEnabled = true;
        }

        private void Ext_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps bbr1 beside the pointer through its margin: at position (100, 200) relative to
            // the root element, the margin becomes left 102, top 165.
            bbr1.Margin = new Thickness(e.GetPosition(null).X + 2, e.GetPosition(null).Y - 35, 0, 0);
        }

        private void vb2_MouseEnter(object sender, MouseEventArgs e)
        {
            // Inside vb2 the marker is hidden and normal arrows return, so the controls there are
            // used with the usual pointer.
            bbr1.Visibility = System.Windows.Visibility.Hidden;
            Group_4.Cursor = Cursors.Arrow;
            Закрыть.Cursor = Cursors.Arrow;
            Сброс.Cursor = Cursors.Arrow;
        }

        private void vb2_MouseLeave(object sender, MouseEventArgs e)
        {
            // On leaving, the pointer is hidden again only if a colour is still picked.
            if (brOn)
            {
                bbr1.Visibility = System.Windows.Visibility.Visible;
                Group_4.Cursor = Cursors.None;
                Закрыть.Cursor = Cursors.None;
                Сброс.Cursor = Cursors.None;
            }
        }

        private void s3_Checked(object sender, RoutedEventArgs e)
        {
            // Checking any one of s1, s2 or s3 disables all three, so the first choice stays until
            // Refresh_Click re-enables them.
            s1.IsEnabled = false; s2.IsEnabled = false; s3.IsEnabled = false;
        }

        private void s2_Checked(object sender, RoutedEventArgs e)
        {
            s1.IsEnabled = false; s3.IsEnabled = false; s2.IsEnabled = false;
        }

        private void s1_Checked(object sender, RoutedEventArgs e)
        {
            s2.IsEnabled = false; s3.IsEnabled = false; s1.IsEnabled = false;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            layout2.Visibility = Visibility.Visible;
        }


    }
}
