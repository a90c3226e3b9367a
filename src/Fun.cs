using System.Windows;
using System.Windows.Controls;

namespace MsWPF
{
    public static class Fun
    {
        /// <summary>
        /// A small modal alert: ShowDialog() is true when the button with the given caption is
        /// pressed and false for "No", which is offered unless the caption is "OK".
        /// </summary>
        public static Window Alert(string title, string message, string button)
        {
            Window alert = new Window
            {
                Title = title,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                MinWidth = 320
            };
            Button btnYes = new Button { Content = button, IsDefault = true, Width = 80, Margin = new Thickness(5) };
            btnYes.Click += (s, e) => alert.DialogResult = true;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnYes);
            if (button != "OK")
            {
                buttons.Children.Add(new Button { Content = "No", IsCancel = true, Width = 80, Margin = new Thickness(5) });
            }
            StackPanel content = new StackPanel { Margin = new Thickness(15) };
            content.Children.Add(new TextBlock { Text = message, Margin = new Thickness(5, 5, 5, 15), MaxWidth = 420, TextWrapping = TextWrapping.Wrap });
            content.Children.Add(buttons);
            alert.Content = content;
            return alert;
        }

        /// <summary>
        /// The index that the filter dialogs' helpers use for the condition picked in the first
        /// combo box, which lists the conditions in another order.
        /// </summary>
        public static int HelperOperator(int comboIndex)
        {
            int[] helperOrder = { 0, 5, 1, 2, 3, 6, 4, 7, 8 };
            return comboIndex >= 0 && comboIndex < helperOrder.Length ? helperOrder[comboIndex] : comboIndex;
        }
    }
}
