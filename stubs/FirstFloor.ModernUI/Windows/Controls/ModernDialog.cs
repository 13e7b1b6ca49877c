// Stand-in for the outside library FirstFloor.ModernUI, written from the callers in this program.
// A modal message window: Content (a string, TextBlock or UserControl) above a row of Buttons
// (layout in Themes/Generic.xaml). The callers choose the row from the ready-made buttons or
// their own: OK and Yes set DialogResult true, Cancel and No set it false (which closes the
// dialog), Close and CloseCommand close it with DialogResult null. Each ready-made button acts
// through its Command, so a Click handler a caller adds runs first. Buttons set to null shows no
// button row (the hosted view closes the dialog itself); unset, the dialog shows OK.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FirstFloor.ModernUI.Windows.Controls
{
    public class ModernDialog : Window
    {
        public static readonly DependencyProperty ButtonsProperty = DependencyProperty.Register(
            "Buttons", typeof(IEnumerable<Button>), typeof(ModernDialog));

        private MessageBoxResult messageBoxResult = MessageBoxResult.None;

        static ModernDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ModernDialog), new FrameworkPropertyMetadata(typeof(ModernDialog)));
        }

        public ModernDialog()
        {
            OkButton = CreateButton("OK", true, false, MessageBoxResult.OK, true);
            CancelButton = CreateButton("Cancel", false, true, MessageBoxResult.Cancel, false);
            YesButton = CreateButton("Yes", true, false, MessageBoxResult.Yes, true);
            NoButton = CreateButton("No", false, false, MessageBoxResult.No, false);
            CloseButton = CreateButton("Close", false, false, MessageBoxResult.None, null);
            CloseCommand = new DialogCommand(() => Close());
            Buttons = new Button[] { OkButton };
        }

        public IEnumerable<Button> Buttons
        {
            get { return (IEnumerable<Button>)GetValue(ButtonsProperty); }
            set { SetValue(ButtonsProperty, value); }
        }

        public Button OkButton { get; private set; }

        public Button CancelButton { get; private set; }

        public Button YesButton { get; private set; }

        public Button NoButton { get; private set; }

        public Button CloseButton { get; private set; }

        public ICommand CloseCommand { get; private set; }

        public static MessageBoxResult ShowMessage(string text, string title, MessageBoxButton button)
        {
            ModernDialog dialog = new ModernDialog
            {
                Title = title,
                Content = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap }
            };
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    dialog.Buttons = new Button[] { dialog.OkButton, dialog.CancelButton };
                    break;
                case MessageBoxButton.YesNo:
                    dialog.Buttons = new Button[] { dialog.YesButton, dialog.NoButton };
                    break;
                case MessageBoxButton.YesNoCancel:
                    dialog.Buttons = new Button[] { dialog.YesButton, dialog.NoButton, dialog.CancelButton };
                    break;
                default:
                    dialog.Buttons = new Button[] { dialog.OkButton };
                    break;
            }
            dialog.ShowDialog();
            return dialog.messageBoxResult;
        }

        // dialogResult null: the button only closes the dialog.
        private Button CreateButton(string content, bool isDefault, bool isCancel, MessageBoxResult result, bool? dialogResult)
        {
            return new Button
            {
                Content = content,
                IsDefault = isDefault,
                IsCancel = isCancel,
                MinHeight = 21,
                MinWidth = 65,
                Margin = new Thickness(4, 0, 0, 0),
                Command = new DialogCommand(() =>
                {
                    messageBoxResult = result;
                    if (dialogResult.HasValue)
                    {
                        DialogResult = dialogResult;
                    }
                    else
                    {
                        Close();
                    }
                })
            };
        }

        private class DialogCommand : ICommand
        {
            private readonly Action execute;

            public DialogCommand(Action execute)
            {
                this.execute = execute;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                execute();
            }
        }
    }
}
