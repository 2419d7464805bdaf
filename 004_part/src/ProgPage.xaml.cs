/*
 * Runs a drag-and-drop exercise page across two screens, экран_1 and экран_2, whose only shared
 * state is the Visibility of named XAML elements plus one SoundPlayer. Drop handlers test whether
 * the pointer landed inside a target element (ans24, ans36, ans60 or ans600). A hit hides the
 * dragged canvas and reveals a prepared _Copy element. A miss snaps the canvas back, shows Подумай
 * with a sound, and hides it again 3.5 seconds later from a background thread. ch and ch2 then
 * check whether a screen is complete, and the second screen's completion calls autodrop to restore
 * the starting state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Media;
using System.Threading;

namespace Шаблон
{
    public partial class ProgPage : Page
    {
        /// <summary>
        /// Everything touched here is created by InitializeComponent, so it must run first. The
        /// feedback elements and экран_2 start Collapsed, which leaves only экран_1 on display.
        /// </summary>
        public ProgPage()
        {
            InitializeComponent();
            Молодец.Visibility = Visibility.Collapsed;
            Подумай.Visibility = Visibility.Collapsed;
            экран_2.Visibility = Visibility.Collapsed;
            Далее_готово.Visibility = Visibility.Collapsed;
            // bind1 has to run after InitializeComponent because it walks the children of the
            // цифры and цифры1 panels.
            bind1();

        }
        /// <summary>
        /// A single player is shared by every handler; each one assigns Stream right before Play,
        /// so the most recently assigned resource is what plays.
        /// </summary>
        SoundPlayer sp = new SoundPlayer();
        /// <summary>
        /// This drop handler has no target test, so every drop lands here as a miss. Replacing
        /// RenderTransform with a new identity MatrixTransform clears the offset the drag left,
        /// returning the canvas to its layout position.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished(object sender, MouseEventArgs e)
        {
            (e.Source as Canvas).RenderTransform = new MatrixTransform();
            Подумай.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
            sp.Play();
            // The 3500 ms wait runs on a separate thread so the UI stays responsive;
            // Dispatcher.Invoke is required because WPF elements may only be changed on the thread
            // that owns them.
            Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {                      
                        Подумай.Visibility = Visibility.Hidden;
                    }));
                });
            th.Start();
        }
        /// <summary>
        /// Every child of цифры1 and цифры must be a Canvas: for any other element the as-cast
        /// yields null and subscribing the handler throws NullReferenceException.
        /// </summary>
        private void bind1()
        {
            foreach (UIElement элемент in цифры1.Children)
            {
                (элемент as Canvas).MouseEnter += new MouseEventHandler(s14_MouseEnter);
                (элемент as Canvas).MouseLeave += new MouseEventHandler(s14_MouseLeave);
            }
            foreach (UIElement элемент in цифры.Children)
            {
                (элемент as Canvas).MouseEnter += new MouseEventHandler(s14_MouseEnter);
                (элемент as Canvas).MouseLeave += new MouseEventHandler(s14_MouseLeave);
            }
        }
        /// <summary>
        /// Raising the hovered canvas to ZIndex 99 makes it draw above siblings with a lower ZIndex
        /// while it is dragged across them.
        /// </summary>
        private void s14_MouseEnter(object sender, MouseEventArgs e)
        {
            Canvas.SetZIndex(sender as Canvas, 99);
        }

        /// <summary>
        /// Leaving resets ZIndex to 1, not to the canvas's previous value, so any ZIndex set in
        /// XAML is lost after the first hover.
        /// </summary>
        private void s14_MouseLeave(object sender, MouseEventArgs e)
        {
            Canvas.SetZIndex(sender as Canvas, 1);
        }
        /// <summary>
        /// GetPosition(ans24) measures the pointer from ans24's top-left corner, and a hit needs
        /// strictly 0 &lt; X &lt; 133 and 0 &lt; Y &lt; 69. For example, (10, 20) is accepted,
        /// while (140, 20) or exactly (0, 20) is rejected and the canvas snaps back.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_1(object sender, MouseEventArgs e)
        {
            if (e.GetPosition(ans24).X > 0 && e.GetPosition(ans24).Y > 0 && e.GetPosition(ans24).X < 133 && e.GetPosition(ans24).Y < 69)
            {
                // On a hit the original is set Hidden rather than Collapsed, so it keeps its
                // layout slot; s24_Copy is what now appears in the target.
                s24_Copy.Visibility = Visibility.Visible;
                (e.Source as Canvas).Visibility = Visibility.Hidden;
            }
            else
            {
                (e.Source as Canvas).RenderTransform = new MatrixTransform();
                Подумай.Visibility = Visibility.Visible;
                sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
                sp.Play();
                Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {
                        Подумай.Visibility = Visibility.Hidden;
                    }));
                });
                th.Start();
            }
            // ch runs after both hits and misses, and it acts only once all three copies are
            // visible.
            ch();
        }

        /// <summary>
        /// Same bounds test as the ans24 handler, measured against ans36; a hit reveals s36_Copy.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_2(object sender, MouseEventArgs e)
        {
            if (e.GetPosition(ans36).X > 0 && e.GetPosition(ans36).Y > 0 && e.GetPosition(ans36).X < 133 && e.GetPosition(ans36).Y < 69)
            {
                s36_Copy.Visibility = Visibility.Visible;
                (e.Source as Canvas).Visibility = Visibility.Hidden;
            }
            else
            {
                (e.Source as Canvas).RenderTransform = new MatrixTransform();
                Подумай.Visibility = Visibility.Visible;
                sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
                sp.Play();
                Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {
                        Подумай.Visibility = Visibility.Hidden;
                    }));
                });
                th.Start();
            }
            ch();
        }

        /// <summary>
        /// Same bounds test measured against ans60; a hit reveals s60_Copy.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_3(object sender, MouseEventArgs e)
        {
            if (e.GetPosition(ans60).X > 0 && e.GetPosition(ans60).Y > 0 && e.GetPosition(ans60).X < 133 && e.GetPosition(ans60).Y < 69)
            {
                s60_Copy.Visibility = Visibility.Visible;
                (e.Source as Canvas).Visibility = Visibility.Hidden;
            }
            else
            {
                (e.Source as Canvas).RenderTransform = new MatrixTransform();
                Подумай.Visibility = Visibility.Visible;
                sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
                sp.Play();
                Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {
                        Подумай.Visibility = Visibility.Hidden;
                    }));
                });
                th.Start();
            }
            ch();
        }

        /// <summary>
        /// Checks completion of the first screen. Once s24_Copy, s36_Copy and s60_Copy are all
        /// visible, it plays BonusStar, shows Молодец, and after 3.5 seconds swaps экран_1 for
        /// экран_2.
        /// </summary>
        void ch()
        {
            if ((s24_Copy.Visibility == Visibility.Visible && s36_Copy.Visibility == Visibility.Visible)
                && (s60_Copy.Visibility == Visibility.Visible))
            {
                sp.Stream = Шаблон.Properties.Resources.BonusStar;
                sp.Play();
                Молодец.Visibility = Visibility.Visible;
                Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {
                        // Hiding Rectangle_1_copy_4 and s600_Copy here makes экран_2 start with
                        // ch2's condition false.
                        Rectangle_1_copy_4.Visibility = Visibility.Hidden;
                        экран_1.Visibility = Visibility.Hidden;
                        экран_2.Visibility = Visibility.Visible;
                        s600_Copy.Visibility = Visibility.Hidden;
                        Молодец.Visibility = Visibility.Hidden;
                    }));
                });
                th.Start();

            }
        }
        /// <summary>
        /// Checks completion of the second screen. Rectangle_1_copy_4 is revealed by the
        /// Ellipse_3_copy_3 click and s600_Copy by a hit on ans600; because each path calls ch2,
        /// they can happen in either order.
        /// </summary>
        void ch2()
        {
            if (Rectangle_1_copy_4.Visibility == Visibility.Visible
                && s600_Copy.Visibility == Visibility.Visible)
            {
                sp.Stream = Шаблон.Properties.Resources.BonusStar;
                sp.Play();
                Молодец.Visibility = Visibility.Visible;
                Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {
                        Rectangle_1_copy_4.Visibility = Visibility.Hidden;
                        экран_2.Visibility = Visibility.Hidden;
                        экран_1.Visibility = Visibility.Visible;
                        s600_Copy.Visibility = Visibility.Hidden;
                        Молодец.Visibility = Visibility.Hidden;
                        // autodrop runs inside the dispatcher callback, so it executes on the UI
                        // thread after the screen swap. It repeats some of these assignments and
                        // also restores the first screen's copies and canvases.
                        autodrop();
                    }));
                });
                th.Start();
            }
        }
        /// <summary>
        /// Restores the starting state: hides every _Copy element and Rectangle_1_copy_4, shows
        /// экран_1, and returns every canvas in both panels to its layout position and to visible.
        /// It carries the same Canvas-only rule for panel children as bind1.
        /// </summary>
        void autodrop()
        {
            s24_Copy.Visibility = Visibility.Hidden;
            s36_Copy.Visibility = Visibility.Hidden;
            s60_Copy.Visibility = Visibility.Hidden;
            экран_2.Visibility = Visibility.Hidden;
            экран_1.Visibility = Visibility.Visible;
            s600_Copy.Visibility = Visibility.Hidden;
            Rectangle_1_copy_4.Visibility = Visibility.Hidden;
            foreach (UIElement fd in цифры1.Children)
            {
                (fd as Canvas).RenderTransform = new MatrixTransform();
                (fd as Canvas).Visibility = Visibility.Visible;
            }
            foreach (UIElement fd in цифры.Children)
            {
                (fd as Canvas).RenderTransform = new MatrixTransform();
                (fd as Canvas).Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// The hit test matches the other targets but is measured against ans600. It calls ch2
        /// instead of ch, since this target belongs to экран_2.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_4(object sender, MouseEventArgs e)
        {
            if (e.GetPosition(ans600).X > 0 && e.GetPosition(ans600).Y > 0 && e.GetPosition(ans600).X < 133 && e.GetPosition(ans600).Y < 69)
            {
                s600_Copy.Visibility = Visibility.Visible;
                (e.Source as Canvas).Visibility = Visibility.Hidden;           
            }
            else
            {
                (e.Source as Canvas).RenderTransform = new MatrixTransform();
                Подумай.Visibility = Visibility.Visible;
                sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
                sp.Play();
                Thread th = new Thread(delegate()
                {
                    Thread.Sleep(3500);
                    this.Dispatcher.Invoke(new ThreadStart(delegate()
                    {
                        Подумай.Visibility = Visibility.Hidden;
                    }));
                });
                th.Start();
            }
            ch2();
        }

        /// <summary>
        /// Clicking Ellipse_3_copy_2 only triggers the Подумай feedback and sound; it changes no
        /// completion state.
        /// </summary>
        private void Ellipse_3_copy_2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Подумай.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
            sp.Play();
            Thread th=new Thread(delegate()
            {
                Thread.Sleep(3500);
                this.Dispatcher.Invoke(new ThreadStart(delegate()
                {
                    Подумай.Visibility = Visibility.Hidden;
                }));
            });
            th.Start();
        }

        /// <summary>
        /// This click supplies one of the two conditions ch2 needs, so ch2 succeeds here only if
        /// s600_Copy is already visible.
        /// </summary>
        private void Ellipse_3_copy_3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Rectangle_1_copy_4.Visibility = Visibility.Visible;
            ch2();
          
        }

        private void exit1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Closes the application's MainWindow rather than navigating away from the page.
            App.Current.MainWindow.Close();
        }

        private void drop1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Manual reset through the same autodrop used after the second screen completes.
            autodrop();
        }

        /// <summary>
        /// Only direct TextBlock children of the hovered canvas turn RGB (0, 192, 243); TextBlocks
        /// nested deeper inside other elements are not visited.
        /// </summary>
        private void drop1_MouseEnter(object sender, MouseEventArgs e)
        {
            foreach (UIElement fd in (sender as Canvas).Children)
            {
                if (fd is TextBlock)
                {
                    (fd as TextBlock).Foreground = new SolidColorBrush(Color.FromRgb(0, 192, 243));
                }
            }
        }

        /// <summary>
        /// Leaving sets those same direct TextBlock children to white (255, 255, 255), whatever
        /// colour they had before the hover.
        /// </summary>
        private void drop1_MouseLeave(object sender, MouseEventArgs e)
        {
            foreach (UIElement fd in (sender as Canvas).Children)
            {
                if (fd is TextBlock)
                {
                    (fd as TextBlock).Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
            }
        }

        /// <summary>
        /// Like DragFinished, this handler has no target test: it always snaps back, shows Подумай
        /// and plays the sound. It never calls ch or ch2.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_5(object sender, MouseEventArgs e)
        {
            (e.Source as Canvas).RenderTransform = new MatrixTransform();
            Подумай.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
            sp.Play();
            Thread th = new Thread(delegate()
            {
                Thread.Sleep(3500);
                this.Dispatcher.Invoke(new ThreadStart(delegate()
                {
                    Подумай.Visibility = Visibility.Hidden;
                }));
            });
            th.Start();
        }

        /// <summary>
        /// Identical miss-only behaviour; a canvas bound to this handler can never count toward
        /// completion.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_6(object sender, MouseEventArgs e)
        {
            (e.Source as Canvas).RenderTransform = new MatrixTransform();
            Подумай.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
            sp.Play();
            Thread th = new Thread(delegate()
            {
                Thread.Sleep(3500);
                this.Dispatcher.Invoke(new ThreadStart(delegate()
                {
                    Подумай.Visibility = Visibility.Hidden;
                }));
            });
            th.Start();
        }

        /// <summary>
        /// Identical miss-only behaviour. The 3500 ms hide timer is started independently on each
        /// drop, so a later drop's timer can hide Подумай that an earlier one showed.
        /// </summary>
        private void MouseDragElementBehavior_DragFinished_7(object sender, MouseEventArgs e)
        {
            (e.Source as Canvas).RenderTransform = new MatrixTransform();
            Подумай.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
            sp.Play();
            Thread th = new Thread(delegate()
            {
                Thread.Sleep(3500);
                this.Dispatcher.Invoke(new ThreadStart(delegate()
                {
                    Подумай.Visibility = Visibility.Hidden;
                }));
            });
            th.Start();
        }
    }
}
