/*
 * A WPF colouring page: clicking a swatch image sets the shared MainBrush, and clicking a Path
 * that is a direct child of Layer_1 fills it with that brush. After each fill, ch1 scans Layer_1.
 * Once no such path still has the near-white "unpainted" colour (255,255,255,254), it shows
 * Молодец and plays a sound. A worker thread then waits 3.5 seconds and hands the reset back to
 * the UI thread through the Dispatcher. The drop handler resets the paths and brush at once, and
 * the exit canvas closes the main window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Shapes;
using System.Threading;

namespace Шаблон
{
    public partial class ProgPage : Page
    {
        /// <summary>
        /// Starts as the unpainted colour, so clicking a path before picking any swatch leaves that
        /// path unpainted.
        /// </summary>
        public SolidColorBrush MainBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 254));
        /// <summary>
        /// A single player is reused for every completion, and each assignment of Stream before
        /// Play replaces the previous sound.
        /// </summary>
        System.Media.SoundPlayer sp = new System.Media.SoundPlayer();
        public ProgPage()
        {
            // Must run before BindEvent and bind1, because both enumerate named elements created
            // by the markup.
            InitializeComponent();
            // Both messages start hidden, and ch1 relies on Молодец being not visible to detect a
            // fresh completion.
            Подумай.Visibility = Visibility.Hidden;
            Молодец.Visibility = Visibility.Hidden;
            BindEvent();
            bind1();
        }
        private void Vector_Smart_Object5_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = (Resources["KinectCursor"] as FrameworkElement).Cursor;
        }

        private void Vector_Smart_Object5_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Shows the praise, plays the sound and schedules the reset only once no path in Layer_1
        /// still has the unpainted colour, and only if the praise is not already showing.
        /// </summary>
        void ch1()
        {
            
            // Only a SolidColorBrush fill exactly equal to the unpainted colour clears the flag,
            // so a path with a null fill or another brush type counts as painted.
            bool b = true;
            foreach (UIElement elem in Layer_1.Children)
            {
                if (elem as Path != null)
                {
                    if ((elem as Path).Fill as SolidColorBrush != null)
                    {
                        // The comparison is exact on all four channels, so pure white
                        // (255,255,255) counts as painted while (255,255,254) does not.
                        if (((elem as Path).Fill as SolidColorBrush).Color == Color.FromArgb(255, 255, 255, 254))
                        {
                            b = false;
                        }
                    }
                }
            }
            // After completion every path stays painted for 3.5 seconds, so without the visibility
            // check each further click would replay the sound and start another reset thread.
            if (b && Молодец.Visibility != Visibility.Visible)
            {
                Молодец.Visibility = Visibility.Visible;
                sp.Stream = Properties.Resources.BonusStar;
                sp.Play();
                // The sleep runs on a separate thread so the UI stays responsive while the praise
                // is shown.
                Thread t = new Thread(new ThreadStart(() =>
                {
                    Thread.Sleep(3500);
                    // Elements and MainBrush belong to the UI thread, so the reset is marshalled
                    // back through Dispatcher.Invoke.
                    Dispatcher.Invoke(new ThreadStart(()=>
                    {
                        Молодец.Visibility = Visibility.Collapsed;
                        Подумай.Visibility = Visibility.Collapsed;
                        // Every Path directly in Layer_1 is repainted, including any that were
                        // clicked during the wait.
                        foreach (UIElement elem in Layer_1.Children)
                        {
                            if (elem as Path != null)
                            {
                                (elem as Path).Fill = new SolidColorBrush(Color.FromRgb(255, 255, 254));

                            }
                        }
                        // Resetting the brush keeps the last chosen colour from carrying into the
                        // next round.
                        MainBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 254));
                    }));
                }));
                t.Start();
            }
        }
        /// <summary>
        /// The clicked path receives the current MainBrush instance itself; later swatch clicks
        /// create new brushes, so earlier paths keep their colour.
        /// </summary>
        private void Path_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Path).Fill = MainBrush;
            ch1();
        }
        /// <summary>
        /// Only direct Path children of Layer_1 get the handler, which is the same set ch1 checks.
        /// </summary>
        private void BindEvent()
        {
            foreach (UIElement elem in Layer_1.Children)
            {
                if (elem as Path != null)
                {
                    (elem as Path).MouseDown += new MouseButtonEventHandler(Path_MouseDown);
                }
            }
        }

        private void Х_Фиолетовый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each swatch handler replaces MainBrush with a new brush of its own colour; painting
            // happens only on the next path click.
            MainBrush = new SolidColorBrush(Color.FromRgb(253, 151, 235));
        }

        private void т_Алый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(195, 54, 180));
        }

        private void Х_Сиреневый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(111, 71, 186));
        }

        private void Х_Фиолетовый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(67, 120, 253));
        }

        private void т_Алый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(17, 209, 237));
        }

        private void Х_Сиреневый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(4, 149, 85));
        }

        private void Х_Фиолетовый2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(65, 224, 69));
        }

        private void т_Алый2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(253, 251, 79));
        }

        private void Х_Сиреневый2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(255, 216, 0));
        }

        private void Т_Оливковый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(254, 139, 16));
        }

        private void Х_Темносиний_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(253, 18, 18));
        }

        private void Т_Травяной_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(252, 122, 122));
        }

        private void bind1()
        {
            // Walks two levels, from Canvas children of Colors to the Image children inside each
            // Canvas, and attaches hover handlers to each image.
            foreach (UIElement elem in Colors.Children)
            {
                if (elem as Canvas != null)
                {
                    foreach (UIElement elem1 in (elem as Canvas).Children)
                    {
                        if (elem1 as Image != null)
                        {
                            (elem1 as Image).MouseEnter += new MouseEventHandler(Т_Травяной_MouseEnter);
                            (elem1 as Image).MouseLeave += new MouseEventHandler(Т_Травяной_MouseLeave);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shared by every swatch image despite its name; it halves the opacity while hovered, and
        /// the leave handler restores it to 1.
        /// </summary>
        private void Т_Травяной_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Image).Opacity = 0.5;
        }

        private void Т_Травяной_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Image).Opacity = 1;
        }



        private void exit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        private void exit_MouseEnter(object sender, MouseEventArgs e)
        {
            // Recolours each TextBlock directly inside the exit canvas while hovered, and the
            // leave handler sets them back to white.
            foreach(UIElement elem in (sender as Canvas).Children)
            {
                if (elem as TextBlock != null)
                {
                    (elem as TextBlock).Foreground =new SolidColorBrush(Color.FromRgb(0, 192, 243));
                }
            }
        }

        private void exit_MouseLeave(object sender, MouseEventArgs e)
        {
            foreach (UIElement elem in (sender as Canvas).Children)
            {
                if (elem as TextBlock != null)
                {
                    (elem as TextBlock).Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
            }
        }

        private void drop_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Performs the same repaint and brush reset as the delayed reset, immediately and
            // without changing the visibility of either message.
            foreach (UIElement elem in Layer_1.Children)
            {
                if (elem as Path != null)
                {
                    (elem as Path).Fill = new SolidColorBrush(Color.FromRgb(255, 255, 254));
                }
            }
            MainBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 254));
        }

        private void Т_Оливковый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pure white differs from the unpainted colour in its last channel, so paths filled
            // with it count as painted in ch1.
            MainBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255,255));
        }

        private void Х_Темносиний1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Black, and the grey in the next handler, differ from the unpainted colour, so both
            // count as painted in ch1.
            MainBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
        }

        private void Т_Травяной1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromArgb(255, 127, 127, 127));
        }
    }
}
