/*
 * Runs a drag-and-drop sorting exercise in which each of thirteen draggable elements, b1 to b13,
 * belongs to one target panel among tt1 to tt4. Each drag-finished handler snaps its element back
 * and then counts either a hit or a miss. A hit hides the dragged element, shows its matching t
 * element and plays a sound; test then checks whether all thirteen t elements are visible and, if
 * so, Mol shows the molodec panel and, 3.5 seconds later, clear_f resets the board. A miss goes to
 * try_m, which shows try1 for 3.5 seconds. Timers run on separate threads that sleep and then
 * return to the UI thread through the Dispatcher, and one SoundPlayer is shared by all sounds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Media;
using System.Windows.Media.Animation;
using System.Threading;

namespace Шаблон
{
    /// <summary>
    /// Логика взаимодействия для ProgPage.xaml
    /// </summary>
    public partial class ProgPage : Page
    {
        
        public ProgPage()
        {
            // Builds the named elements from markup; every handler below reads them, so this must
            // run first.
            InitializeComponent();
      
        }
        private void exit_Click(object sender, RoutedEventArgs e)
        {
            // Shuts down the whole application rather than only leaving this page.
            Application.Current.Shutdown();
        }
        /// <summary>
        /// One player serves every sound; each method sets Stream right before Play, so each new
        /// sound replaces the stream set by the previous call.
        /// </summary>
        SoundPlayer sp = new SoundPlayer();
        /// <summary>
        /// Counts the misses, so that only the timer of the latest miss hides the panel.
        /// </summary>
        int try_n = 0;
        /// <summary>
        /// Shown for a miss: reveals the "think again" panel and plays its sound. Each miss starts
        /// its own timer, and an earlier timer leaves the panel of a later miss shown.
        /// </summary>
        public void try_m()
        {
            // try1 is shown at once on every miss, even when an earlier miss already showed it.
            try1.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.Slide_fl_Texavery_8987_hifi;
            sp.Play();
            // Worked case: misses at 0 s and 2 s give n values 1 and 2; at 3.5 s the first timer
            // sees try_n is 2 and leaves try1 shown, and at 5.5 s the second timer hides it.
            int n = ++try_n;
            // The wait runs on its own thread so the UI keeps responding; the visibility change
            // has to go back through Dispatcher.Invoke because try1 belongs to the UI thread.
            Thread T = new Thread (() => {Thread.Sleep (3500);
                        this.Dispatcher.Invoke (new ThreadStart (() => {if (n == try_n) try1.Visibility = Visibility.Hidden;}
                            ));});  
            T.Start ();
        }
        /// <summary>
        /// Plays the hit sound only, without any panel, and is called after every correct drop.
        /// </summary>
        public void mol_S() 
        {
            sp.Stream = Шаблон.Properties.Resources.BonusStar;
            sp.Play();
        }
        /// <summary>
        /// Unlike try_m, its timer checks no counter, so after 3.5 seconds it always hides molodec
        /// and then resets the board.
        /// </summary>
        public void Mol()
        {
            molodec.Visibility = Visibility.Visible;
            sp.Stream = Шаблон.Properties.Resources.BonusStar;
            sp.Play();
            Thread T = new Thread(() =>
            {
                Thread.Sleep(3500);
                this.Dispatcher.Invoke(new ThreadStart(() =>
                {
                    molodec.Visibility = Visibility.Hidden;
                    // clear_f runs only after the pause, so the finished board stays on screen
                    // while molodec is shown.
                    clear_f();
                }
                    ));
            });
            T.Start();
            
        }
        public void test()
        {
            // IsVisible, unlike Visibility, is true only when the element and all its ancestors
            // are shown and it is in the visual tree, so a t element inside a hidden container
            // counts as not placed; since every hit calls test, the thirteenth hit triggers Mol.
            if (t1.IsVisible && t2.IsVisible && t3.IsVisible && t4.IsVisible && t5.IsVisible && t6.IsVisible && t7.IsVisible && t8.IsVisible && t9.IsVisible && t10.IsVisible && t11.IsVisible && t12.IsVisible && t13.IsVisible)
            {
                Mol();
            }
        }

        /// <summary>
        /// Hovering a Grid reveals its Canvas children; children of other types are left as they
        /// are.
        /// </summary>
        private void btn1_MouseEnter(object sender, MouseEventArgs e)
        {
            foreach (var a in  (sender as Grid).Children)
            {
                if (a is Canvas){
                    (a as UIElement).Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps each Canvas's layout space, so the Grid does not
        /// resize when the pointer leaves.
        /// </summary>
        private void btn1_MouseLeave(object sender, MouseEventArgs e)
        {
            foreach (var a in (sender as Grid).Children)
            {
                if (a is Canvas)
                {
                    (a as UIElement).Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Resets the board: every Grid inside Изображение is shown and every Grid inside the four
        /// target panels is hidden, while children of other types are untouched.
        /// </summary>
        public void clear_f() 
        {
            foreach (var a in Изображение.Children)
            {
                if (a is Grid)
                {
                    (a as UIElement).Visibility = Visibility.Visible;
                }
            }
            foreach (var a in tt1.Children)
            {
                if (a is Grid)
                {
                    (a as UIElement).Visibility = Visibility.Hidden;
                }
            }
            foreach (var a in tt2.Children)
            {
                if (a is Grid)
                {
                    (a as UIElement).Visibility = Visibility.Hidden;
                }
            }
            foreach (var a in tt3.Children)
            {
                if (a is Grid)
                {
                    (a as UIElement).Visibility = Visibility.Hidden;
                }
            }
            foreach (var a in tt4.Children)
            {
                if (a is Grid)
                {
                    (a as UIElement).Visibility = Visibility.Hidden;
                }
            }
        }

        private void MouseDragElementBehavior_DragFinished(object sender, MouseEventArgs e)
        {
            // An identity MatrixTransform discards the offset applied during the drag, so the
            // element springs back to its layout spot on both a hit and a miss; on a hit it is
            // then hidden.
            b1.RenderTransform = new MatrixTransform();
            // The drop counts only when the release point lies strictly inside tt3's bounds
            // measured from its top-left.
            if (e.GetPosition(tt3).X < 200 && e.GetPosition(tt3).Y < 200 && e.GetPosition(tt3).X > 0 && e.GetPosition(tt3).Y > 0)
            {
                t1.Visibility = Visibility.Visible;
                b1.Visibility = Visibility.Hidden;

                mol_S();
                // mol_S runs before test, so on the final hit the same sound is set again and
                // restarted by Mol.
                test();
            }
            else
            {
                // A drop outside the zone is a miss; the element stays visible where it started,
                // ready for another try.
                try_m();
            }
           

        }

        private void MouseDragElementBehavior_DragFinished_1(object sender, MouseEventArgs e)
        {
            b2.RenderTransform = new MatrixTransform();
            // By the checks in these handlers, b2, b9 and b11 go to tt2; b1, b5, b10 and b13 go to
            // tt3; b4, b6, b7 and b12 go to tt1.
            if (e.GetPosition(tt2).X < 200 && e.GetPosition(tt2).Y < 200 && e.GetPosition(tt2).X > 0 && e.GetPosition(tt2).Y > 0)
            {
                t2.Visibility = Visibility.Visible;
                b2.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_2(object sender, MouseEventArgs e)
        {
            b3.RenderTransform = new MatrixTransform();
            // tt4 uses a height limit of 100 instead of 200: a release at (150, 120) relative to
            // tt4's top-left is a miss here, though the same point would be a hit for tt3. b3 and
            // b8 are the elements checked against tt4.
            if (e.GetPosition(tt4).X < 200 && e.GetPosition(tt4).Y < 100 && e.GetPosition(tt4).X > 0 && e.GetPosition(tt4).Y > 0)
            {
                t3.Visibility = Visibility.Visible;
                b3.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_3(object sender, MouseEventArgs e)
        {
            b4.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt1).X < 200 && e.GetPosition(tt1).Y < 200 && e.GetPosition(tt1).X > 0 && e.GetPosition(tt1).Y > 0)
            {
                t4.Visibility = Visibility.Visible;
                b4.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_4(object sender, MouseEventArgs e)
        {
            b5.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt3).X < 200 && e.GetPosition(tt3).Y < 200 && e.GetPosition(tt3).X > 0 && e.GetPosition(tt3).Y > 0)
            {
                t5.Visibility = Visibility.Visible;
                b5.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_5(object sender, MouseEventArgs e)
        {
            b6.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt1).X < 200 && e.GetPosition(tt1).Y < 200 && e.GetPosition(tt1).X > 0 && e.GetPosition(tt1).Y > 0)
            {
                t6.Visibility = Visibility.Visible;
                b6.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_6(object sender, MouseEventArgs e)
        {
            b7.RenderTransform = new MatrixTransform();

            if (e.GetPosition(tt1).X < 200 && e.GetPosition(tt1).Y < 200 && e.GetPosition(tt1).X > 0 && e.GetPosition(tt1).Y > 0)
            {
                t7.Visibility = Visibility.Visible;
                b7.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_7(object sender, MouseEventArgs e)
        {
            b8.RenderTransform = new MatrixTransform();

            // Same 200 by 100 zone as b3's handler, so b8 must land in the upper strip of tt4.
            if (e.GetPosition(tt4).X < 200 && e.GetPosition(tt4).Y < 100 && e.GetPosition(tt4).X > 0 && e.GetPosition(tt4).Y > 0)
            {
                t8.Visibility = Visibility.Visible;
                b8.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
               try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_8(object sender, MouseEventArgs e)
        {
            b9.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt2).X < 200 && e.GetPosition(tt2).Y < 200 && e.GetPosition(tt2).X > 0 && e.GetPosition(tt2).Y > 0)
            {
                t9.Visibility = Visibility.Visible;
                b9.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_9(object sender, MouseEventArgs e)
        {
            b10.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt3).X < 200 && e.GetPosition(tt3).Y < 200 && e.GetPosition(tt3).X > 0 && e.GetPosition(tt3).Y > 0)
            {
                t10.Visibility = Visibility.Visible;
                b10.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_10(object sender, MouseEventArgs e)
        {
            b11.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt2).X < 200 && e.GetPosition(tt2).Y < 200 && e.GetPosition(tt2).X > 0 && e.GetPosition(tt2).Y > 0)
            {
                t11.Visibility = Visibility.Visible;
                b11.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_11(object sender, MouseEventArgs e)
        {
            b12.RenderTransform = new MatrixTransform();
            if (e.GetPosition(tt1).X < 200 && e.GetPosition(tt1).Y < 200 && e.GetPosition(tt1).X > 0 && e.GetPosition(tt1).Y > 0)
            {
                t12.Visibility = Visibility.Visible;
                b12.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void MouseDragElementBehavior_DragFinished_12(object sender, MouseEventArgs e)
        {
            b13.RenderTransform = new MatrixTransform();
            // b13's hit finishes the exercise only if the other twelve t elements are already
            // shown; otherwise test does nothing.
            if (e.GetPosition(tt3).X < 200 && e.GetPosition(tt3).Y < 200 && e.GetPosition(tt3).X > 0 && e.GetPosition(tt3).Y > 0)
            {
                t13.Visibility = Visibility.Visible;
                b13.Visibility = Visibility.Hidden;

                mol_S();
                test();
            }
            else
            {
                try_m();
            }
        }

        private void clear_Click(object sender, RoutedEventArgs e)
        {
            // Lets the user reset the board at any time through the same routine Mol uses after
            // all thirteen elements are placed.
            clear_f();
        }



        
    }
}
