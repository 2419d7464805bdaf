/*
 * Runs a page where the user picks a color, then clicks Path shapes to paint them with it, and
 * finally asks for a check of the coloring. The field MainBrush is the shared state: the picker
 * handlers replace it, and Path_MouseDown copies it onto whichever Path was clicked. BindEvent and
 * bind1 wire handlers onto elements in code, so they only work after InitializeComponent has built
 * the named elements. ch compares the current fills with fixed RGB values and then drives timed
 * feedback. That feedback uses background threads that sleep and then marshal back through the
 * Dispatcher.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using System.Windows.Interop;
using System.Media;
using System.Windows.Shapes;



namespace Шаблон
{
    public partial class ProgPage : System.Windows.Controls.Page
    {
        /// <summary>
        /// One player is shared by the success and failure branches of ch, so setting Stream for
        /// one sound replaces whatever was loaded before.
        /// </summary>
        SoundPlayer sp = new SoundPlayer();
        /// <summary>
        /// Brush that the next clicked Path receives; it starts as white (255,255,255), so clicks
        /// before any color is picked paint white.
        /// </summary>
        SolidColorBrush MainBrush = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        
        public ProgPage()
        {
            
            InitializeComponent();
            // Both feedback elements start hidden; ch shows one of them and later collapses both
            // again.
            Молодец.Visibility = Visibility.Hidden;
            Подумай.Visibility = Visibility.Hidden;
            // Must follow InitializeComponent, because Layer_2, tcan and Colors are only populated
            // once the markup has loaded.
            BindEvent();
            bind1();
            Изображение_ответ.Visibility = Visibility.Hidden;
            // Pre-fills a fixed set of shapes with the same RGB values that ch and the color
            // handlers use, so these start out already colored.
            b2.Fill = new SolidColorBrush(Color.FromRgb(115,216,254));
            b4.Fill = new SolidColorBrush(Color.FromRgb(115, 216, 254));
            b5.Fill = new SolidColorBrush(Color.FromRgb(115, 216, 254));
            b6.Fill = new SolidColorBrush(Color.FromRgb(115, 216, 254));
            y3.Fill = new SolidColorBrush(Color.FromRgb(251, 203, 67));
            y4.Fill = new SolidColorBrush(Color.FromRgb(251, 203, 67));
            r3.Fill = new SolidColorBrush(Color.FromRgb(250, 10, 10));
            r4.Fill = new SolidColorBrush(Color.FromRgb(250, 10, 10));
            g4.Fill = new SolidColorBrush(Color.FromRgb(3, 178, 86));
            g5.Fill = new SolidColorBrush(Color.FromRgb(3, 178, 86));
            g6.Fill = new SolidColorBrush(Color.FromRgb(3, 178, 86));




        }

        /// <summary>
        /// Attaches Path_MouseDown to every Path directly under Layer_2 and tcan; other child types
        /// and nested Paths are skipped.
        /// </summary>
        private void BindEvent()
        {
            foreach(var item in Layer_2.Children)
            {
                if(item is Path)
                {
                    (item as Path).MouseDown += new MouseButtonEventHandler(Path_MouseDown);
                }
            }
            foreach (var item in tcan.Children)
            {
                if (item is Path)
                {
                    (item as Path).MouseDown += new MouseButtonEventHandler(Path_MouseDown);
                }
            }
            
        }




        private void Layer_2_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application, not just Layer_2, which is why
            // MouseLeave must set it back to null.
            Mouse.OverrideCursor = ((FrameworkElement)Resources["KinectCursor"]).Cursor;
        }

        private void Layer_2_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Assigns the current MainBrush instance itself, so several Paths can share one brush
        /// object until a picker creates a new one.
        /// </summary>
        private void Path_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Path).Fill = MainBrush;
            
        }

        /// <summary>
        /// Decides the outcome in two parts: every Path in Layer_2 must still be white, and each of
        /// the named shapes listed below must have its expected RGB color.
        /// </summary>
        private void ch()
        {
            var a = true;
            foreach (var item in Layer_2.Children)
            {
                if (item is Path)
                {
                    // FromArgb(255,255,255,255) equals FromRgb(255,255,255), because FromRgb sets
                    // alpha to 255, so a Path painted with the default white brush counts as
                    // untouched.
                    if ((((item as Path).Fill as SolidColorBrush).Color != Color.FromArgb(255, 255, 255, 255)))
                    {
                        a = false;
                    }
                }
            }
            // The check is all-or-nothing: a single non-white Path in Layer_2 sends control to the
            // else branch, even when every named shape matches.
            if (a && ((y1.Fill as SolidColorBrush).Color == Color.FromRgb(251, 203, 67) &&
                (y2.Fill as SolidColorBrush).Color == Color.FromRgb(251, 203, 67) &&
                (b1.Fill as SolidColorBrush).Color == Color.FromRgb(115, 216, 254) &&
                (b2.Fill as SolidColorBrush).Color == Color.FromRgb(115, 216, 254) &&
                (b3.Fill as SolidColorBrush).Color == Color.FromRgb(115, 216, 254) &&
                (r1.Fill as SolidColorBrush).Color == Color.FromRgb(250, 10, 10) &&
                (r2.Fill as SolidColorBrush).Color == Color.FromRgb(250, 10, 10) &&
                (g1.Fill as SolidColorBrush).Color == Color.FromRgb(3, 178, 86) &&
                (g2.Fill as SolidColorBrush).Color == Color.FromRgb(3, 178, 86)
                )
               && (g3.Fill as SolidColorBrush).Color == Color.FromRgb(3, 178, 86)
               )
            {
                Молодец.Visibility = Visibility.Visible;
                sp.Stream = Properties.Resources.BonusStar;
                sp.Play();
                // Sleeping on a separate thread keeps the UI responsive for the 3.5-second display
                // of the success feedback.
                Thread _startThread = new Thread(delegate ()
                {
                    System.Threading.Thread.Sleep(3500);
                    // UI elements may only be changed on their owning thread, so the reset after
                    // the delay is marshalled back through the Dispatcher.
                    Dispatcher.Invoke((ThreadStart)delegate ()
                    {
                        Молодец.Visibility = Visibility.Collapsed;
                        Подумай.Visibility = Visibility.Collapsed;
                        foreach (var item in Layer_2.Children)
                        {
                            if (item is Path)
                            {
                                (item as Path).Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                            }
                        }
                        foreach (var item in tcan.Children)
                        {
                            if (item is Path)
                            {
                                (item as Path).Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));   
                            }
                        }
                        // Resets to white and repaints b2, leaving the page in the same state that
                        // drop1 produces.
                        MainBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        b2.Fill = new SolidColorBrush(Color.FromRgb(115, 216, 254));
                        Изображение.Visibility = Visibility.Visible;
                        Изображение_ответ.Visibility = Visibility.Hidden;
                    });
                });
                _startThread.Start();

            }
            else {
                // On a mismatch the images swap at once, Подумай and the sound follow 3500 ms
                // later, and everything is restored 3500 ms after that, about 7 seconds in total.
                Изображение.Visibility = Visibility.Hidden;
                Изображение_ответ.Visibility = Visibility.Visible;
                Thread _startThread = new Thread(delegate ()
                {
                    System.Threading.Thread.Sleep(3500);
                    Dispatcher.Invoke((ThreadStart)delegate ()
                    {
                        Подумай.Visibility = Visibility.Visible;
                        sp.Stream = Properties.Resources.Slide_fl_Texavery_8987_hifi;
                        sp.Play();



                        // The second delay starts only after the first Dispatcher callback runs,
                        // which is what chains the two 3.5-second waits one after the other.
                        Thread t = new Thread(delegate ()
                        {
                            System.Threading.Thread.Sleep(3500);
                            Dispatcher.Invoke((ThreadStart)delegate ()
                            {
                                Молодец.Visibility = Visibility.Collapsed;
                                Подумай.Visibility = Visibility.Collapsed;
                                Изображение.Visibility = Visibility.Visible;
                                Изображение_ответ.Visibility = Visibility.Hidden;
                            });
                        });
                        t.Start();
                    });
                });
                _startThread.Start();
            }

        }



        /// <summary>
        /// Each picker handler below replaces MainBrush with a new brush of one fixed RGB color;
        /// Paths that were painted earlier keep their old brush.
        /// </summary>
        private void Х_Темносиний_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        private void Т_Оливковый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(1, 145, 245));
        }

        private void Х_Сиреневый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(250, 10, 10));
        }

        private void т_Алый_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(3, 178, 86));
        }

        private void Х_Темносиний1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(251, 203, 67));
        }

        private void Т_Оливковый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(156, 7, 212));
        }

        private void Х_Сиреневый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(251, 136, 255));
        }

        private void т_Алый1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainBrush = new SolidColorBrush(Color.FromRgb(115, 216, 254));
        }

        private void exit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        /// <summary>
        /// Clears every Path in Layer_2 and tcan to white, then restores only b2, so the other
        /// shapes that the constructor pre-filled end up white after this.
        /// </summary>
        private void drop1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            foreach (var item in Layer_2.Children)
            {
                if (item is Path)
                {
                    (item as Path).Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
            }

            foreach (var item in tcan.Children)
            {
                if (item is Path)
                {
                    (item as Path).Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
            }
            MainBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            // b2 gets its blue back here, while the other pre-filled shapes set in the constructor
            // stay white.
            b2.Fill = new SolidColorBrush(Color.FromRgb(115, 216, 254));
        }

        /// <summary>
        /// Expects the sender to be a Canvas and recolors only its direct TextBlock children;
        /// MouseLeave sets them back to white.
        /// </summary>
        private void exit_MouseEnter(object sender, MouseEventArgs e)
        {
            foreach (var item in (sender as Canvas).Children)
            {
                if (item is TextBlock)
                {
                    (item as TextBlock).Foreground = new SolidColorBrush(Color.FromRgb(0, 192, 243));
                }
            }
        }

        private void exit_MouseLeave(object sender, MouseEventArgs e)
        {
            foreach (var item in (sender as Canvas).Children)
            {
                if (item is TextBlock)
                {
                    (item as TextBlock).Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
            }
        }

        private void Х_Сиреневый1_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Image).Opacity = 0.5;
        }

        private void Х_Сиреневый1_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Image).Opacity = 1;
        }

        /// <summary>
        /// Gives each Image that sits one level inside a Canvas under Colors the hover opacity
        /// effect (0.5 on enter, 1 on leave).
        /// </summary>
        private void bind1()
        {
            foreach (var item in Colors.Children)
            {
                if (item is Canvas)
                {
                    foreach (var item1 in (item as Canvas).Children)
                    {
                        if (item1 is Image)
                        {
                            (item1 as Image).MouseEnter += new MouseEventHandler(Х_Сиреневый1_MouseEnter);
                            (item1 as Image).MouseLeave += new MouseEventHandler(Х_Сиреневый1_MouseLeave);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the check on every click, so repeated clicks during the delays start more timer
        /// threads that overlap.
        /// </summary>
        private void готовво_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ch();
        }

        
    }
}
