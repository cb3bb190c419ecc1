using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace ICU.QAS.Common
{
    /// <summary>
    /// 事件命令参数: the parameter given in the view, for a command that an event of TSender with
    /// TArgs runs
    /// </summary>
    public class EventCommandParameter<TSender, TArgs>
    {
        public EventCommandParameter(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; private set; }
    }

    /// <summary>
    /// 事件路由命令: on its trigger's event, executes the RoutedCommand on the element it is
    /// attached to, with an EventCommandParameter that carries CommandParameter. This is how a
    /// view registers an element through a workspace's GetInstanceCommand.
    /// </summary>
    public class EventRoutedCommandAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(RoutedCommand), typeof(EventRoutedCommandAction));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(EventRoutedCommandAction));

        public RoutedCommand Command
        {
            get { return (RoutedCommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            if (Command != null)
                Command.Execute(new EventCommandParameter<object, RoutedEventArgs>(CommandParameter), AssociatedObject);
        }
    }
}
