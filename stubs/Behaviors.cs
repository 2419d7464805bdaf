// Stand-in for the Blend SDK behaviours (Interaction.Behaviors and MouseDragElementBehavior), which cannot be had
// here: no registry serves their assemblies. It maps the two 2010 XML namespaces that 004_part and 005_part declare
// and holds only what their markup and handlers use.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Behaviors")]

namespace Behaviors
{
    /// <summary>
    /// The behaviours of one element: adding a behaviour attaches it to that element.
    /// </summary>
    public class BehaviorCollection : Collection<MouseDragElementBehavior>
    {
        readonly UIElement owner;

        internal BehaviorCollection(UIElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, MouseDragElementBehavior item)
        {
            base.InsertItem(index, item);
            item.Attach(owner);
        }
    }

    public static class Interaction
    {
        // Registered under another name than Behaviors, so that markup reaches the collection through
        // GetBehaviors, which makes it on first use.
        static readonly DependencyProperty BehaviorListProperty =
            DependencyProperty.RegisterAttached("BehaviorList", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorListProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection((UIElement)obj);
                obj.SetValue(BehaviorListProperty, behaviors);
            }
            return behaviors;
        }
    }

    /// <summary>
    /// Drags its element with the left mouse button by adding the pointer's moves to the element's RenderTransform,
    /// from whatever transform it has. The release raises DragFinished with the release's MouseEventArgs, whose
    /// Source is the dragged element.
    /// </summary>
    public class MouseDragElementBehavior
    {
        UIElement element;
        Point last;

        public event MouseEventHandler DragFinished;

        internal void Attach(UIElement element)
        {
            this.element = element;
            element.MouseLeftButtonDown += OnPress;
            element.MouseMove += OnMove;
            element.MouseLeftButtonUp += OnRelease;
        }

        // Moves are measured in the parent's coordinates, which the element's own transform does not shift.
        UIElement Parent
        {
            get { return VisualTreeHelper.GetParent(element) as UIElement; }
        }

        void OnPress(object sender, MouseButtonEventArgs e)
        {
            last = e.GetPosition(Parent);
            element.CaptureMouse();
        }

        void OnMove(object sender, MouseEventArgs e)
        {
            if (!element.IsMouseCaptured)
                return;
            Point now = e.GetPosition(Parent);
            Matrix matrix = element.RenderTransform.Value;
            matrix.Translate(now.X - last.X, now.Y - last.Y);
            element.RenderTransform = new MatrixTransform(matrix);
            last = now;
        }

        void OnRelease(object sender, MouseButtonEventArgs e)
        {
            if (!element.IsMouseCaptured)
                return;
            element.ReleaseMouseCapture();
            if (DragFinished != null)
                DragFinished(this, e);
        }
    }
}
