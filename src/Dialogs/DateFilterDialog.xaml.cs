/*
 * Runs a modal WPF dialog that filters MainWindow.EmailList by the text of each record's
 * ReceivedTime and writes the matches into MainWindow.EmailNumberFilter. On load it restores the
 * last operators, values and AND/OR choice from AppsVariables. Apply checks any length value, then
 * calls FilterOne when the second value box is empty, or else FilterNumberBothAnd or
 * FilterNumberBothOr. Those two remap the first operator through Fun.HelperOperator and pass the
 * work to one of five helpers, chosen by the second operator. Each run clears EmailNumberFilter
 * before refilling it. Only after a run does ApplyFilter save the inputs to AppsVariables, set
 * MainWindow.FilterApplied and close the dialog.
 */
using MsWPF.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace MsWPF.Dialogs
{
    /// <summary>
    /// Interaction logic for DateFilterDialog.xaml
    /// </summary>
    public partial class DateFilterDialog : Window
    {
        private List<MessageRecords> EmailList { get; set; }

        public static List<EmailDomainStats> DomainFilter { get; set; }

        /// <summary>
        /// InitializeComponent has to run first, because it builds the named controls (combo boxes,
        /// text boxes, radio buttons, labels) that Window_Loaded and the click handlers read.
        /// </summary>
        public DateFilterDialog()
        {
            InitializeComponent();

            EmailList = MainWindow.EmailList;

            // The handler is attached in code rather than in markup, so a left press that reaches
            // the window itself lets the user move it.
            this.MouseLeftButtonDown += Window_MouseLeftButtonDown;

        }
        /// <summary>
        /// dragout app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down, and that always holds here
            // because the call is made only from the MouseLeftButtonDown event.
            DragMove();
        }

        /// <summary>
        /// load form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Restores the state that ApplyFilter last saved, so reopening the dialog shows the
            // previous operators and values. The two combo indices pick the operator for each
            // condition.
            cmbFilterContent.SelectedIndex = AppsVariables.defFilterNumber1; cmbFilterContent2.SelectedIndex = AppsVariables.defFilterNumber2;

            // Both radio buttons are set explicitly, so exactly one of them is checked whatever
            // the markup default is. When defFilterOperatorAnd is false, OR is selected.
            if (AppsVariables.defFilterOperatorAnd == true)
            {
                OptAND.IsChecked = true; OptOR.IsChecked = false;
            }
            else
            {
                OptAND.IsChecked = false; OptOR.IsChecked = true;
            }

            // The saved value texts come back unchanged. A blank second value means the next Apply
            // runs a single-condition filter.
            txtValueContent1.Text = AppsVariables.strValueNumber1; txtValueContent2.Text = AppsVariables.strValueNumber2;

            // The clear button is only made visible, never hidden, here. When no filter is applied
            // it keeps whatever visibility it already had.
            if (MainWindow.FilterApplied == true)
            {
                btnClearFilterContent.Visibility = Visibility.Visible;
            }


        }

        /// <summary>
        /// Closes without setting DialogResult, so the caller does not get true. EmailNumberFilter,
        /// AppsVariables and MainWindow.FilterApplied are all left as they were.
        /// </summary>
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {

            /// check operator for count eqwals to, notequals, greter than, less than
            if ((cmbFilterContent.SelectedIndex == 7) || (cmbFilterContent.SelectedIndex == 8))
            {
                // Values are checked only when the first combo is at index 7 or 8, the length
                // comparisons in FilterOne's numbering. Every other operator accepts any text,
                // including an empty one. For example, index 7 with "abc" fails IsNumeric and
                // shows the second message.
                if (txtValueContent1.Text == "")
                {
                    lblErrorFilter1.Text = "Please enter number of digit.";
                    lblErrorFilter1.Visibility = Visibility.Visible;
                    // Focus goes back to the box with the bad value. The return keeps the dialog
                    // open and skips ApplyFilter, so nothing is saved and the shared filter list
                    // is not touched.
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
                else if (IsNumeric(txtValueContent1.Text) == false)
                {
                    lblErrorFilter1.Text = "Please enter length in numeric.";
                    lblErrorFilter1.Visibility = Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
            }

            // An empty second value turns off the second condition completely: the second combo
            // and the AND/OR choice are ignored, and only the first operator and value are used.
            if (txtValueContent2.Text == "")
            {
                // FilterOne receives the raw combo index. The two-condition paths remap the first
                // index before using it.
                FilterOne(txtValueContent1.Text, cmbFilterContent.SelectedIndex);
            }
            else
            {
                // check opertor for eqwals to, notequals, greter than, less than
                if ((cmbFilterContent2.SelectedIndex == 7) || (cmbFilterContent2.SelectedIndex == 8))
                {
                    if (txtValueContent2.Text == "")
                    {
                        lblErrorFilter2.Text = "Please enter number of digit.";
                        lblErrorFilter2.Visibility = Visibility.Visible;
                        // Hides the first label so that a message left over from an earlier failed
                        // attempt on the first value does not show next to this one.
                        lblErrorFilter1.Visibility = Visibility.Hidden;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return;
                    }
                    else if (IsNumeric(txtValueContent2.Text) == false)
                    {
                        lblErrorFilter2.Text = "Please enter length in numeric.";
                        lblErrorFilter2.Visibility = Visibility.Visible;
                        lblErrorFilter1.Visibility = Visibility.Hidden;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return;
                    }
                }
                // IsChecked is a nullable bool, so comparing it with true treats null like false.
                // Anything other than a checked OR button, including a checked AND button, takes
                // the AND path.
                if (OptOR.IsChecked == true)
                {
                    FilterNumberBothOr(txtValueContent1.Text, cmbFilterContent.SelectedIndex, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
                else
                {
                    FilterNumberBothAnd(txtValueContent1.Text, cmbFilterContent.SelectedIndex, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
            }

            // Reached only when no validation return fired. By now EmailNumberFilter already holds
            // the new result set.
            ApplyFilter();

        }
        /// <summary>
        /// apply filtet to existing list
        /// </summary>
        private void ApplyFilter()
        {
            // Setting DialogResult to true hands true back to the ShowDialog caller. WPF allows
            // this only when the window was opened with ShowDialog.
            this.DialogResult = true;
            MainWindow.FilterApplied = true;

            // Saves the current inputs so that Window_Loaded can restore them the next time the
            // dialog opens. These are the raw combo indices, not the remapped ones.
            AppsVariables.defFilterNumber1 = cmbFilterContent.SelectedIndex;
            AppsVariables.defFilterNumber2 = cmbFilterContent2.SelectedIndex;
            // The explicit cast from a nullable bool throws InvalidOperationException if IsChecked
            // is null. The code depends on the AND button holding true or false.
            AppsVariables.defFilterOperatorAnd = (bool)OptAND.IsChecked;
            AppsVariables.strValueNumber1 = txtValueContent1.Text;
            AppsVariables.strValueNumber2 = txtValueContent2.Text;
            // Marks the content filter as the active kind and clears the user and domain flags, so
            // that of these three flags only this one is set after an Apply.
            AppsVariables.filterContent = true;
            AppsVariables.filterUser = false;
            AppsVariables.filterDomain = false;

            AppsVariables.filter = "number";

            this.Close();
        }

        private void onlyNumeric(object sender, TextCompositionEventArgs e)
        {
            // A new Regex object is built on every keystroke. The pattern accepts digits,
            // optionally followed by a dot and more digits.
            Regex regex;
            regex = new Regex(@"^([0-9]+(\.[0-9]+)?)$");
            // Setting Handled to true rejects the typed text. e.Text is only the newly typed text,
            // so a single "7" passes and a lone "." or "-" is rejected.
            e.Handled = !regex.IsMatch(e.Text);
        }

        private bool IsNumeric(string value)
        {
            Regex regex;
            // Digits that make an Int32 only, so the length conversions further down succeed.
            // "2.5", "-3" and "" fail.
            regex = new Regex(@"^[0-9]+$");
            // Both checks are needed. int.TryParse alone would accept " 5", "+5" or "-5", which
            // the regex rules out. The regex alone would accept digit strings too long for Int32,
            // which TryParse rejects. "0012" passes both and parses as 12.
            return regex.IsMatch(value) && int.TryParse(value, out int length);
        }

        /// <summary>
        /// filter only one operation applied
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="NameOperator"></param>
        private void FilterOne(string domain, int NameOperator)
        {

            // Clearing first means the list holds only this run's matches. If NameOperator matches
            // no branch, for example -1 when nothing is selected, the list is left empty. Every
            // branch calls a string member on ReceivedTime, so each record must have a non-null
            // ReceivedTime.
            MainWindow.EmailNumberFilter.Clear();

            // FilterOne numbering: 0 contains, 1 does not contain, 2 equals, 3 does not equal, 4
            // starts with, 5 does not start with, 6 ends with, 7 length equals, 8 length does not
            // equal. This differs from the numbering the two-condition helpers use.
            if (NameOperator.Equals(0))
            {
                // An empty value matches every record here, because Contains("") is true. With
                // branch 1, the same empty value matches none.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain)));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain)));

            }
            else if (NameOperator.Equals(2))
            {
                // string.Equals and Contains compare ordinally and are case-sensitive. Only a
                // ReceivedTime with exactly the same characters as the typed value is kept.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain)));

            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain)));

            }
            else if (NameOperator.Equals(4))
            {
                // StartsWith and EndsWith with a plain string argument use the current culture's
                // comparison rules, unlike the ordinal Contains and Equals above. Results can
                // therefore differ between machines for text that is not ASCII.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain)));

            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain)));

            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain)));

            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    // Convert.ToInt32 throws on "" or on a decimal text such as "2.5"
                    // (FormatException), and on a value beyond Int32 (OverflowException), for
                    // example "99999999999". The empty catch then keeps len at 10. IsNumeric lets
                    // none of these reach here.
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                // The value sets a character count, not a substring. With "10", a ReceivedTime of
                // "abcdefghij" (10 characters) is kept and "abcdefgh" (8 characters) is dropped.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len)));

            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                // Same parsing and fallback to 10 as branch 7, but this branch keeps the records
                // whose ReceivedTime length differs from the count.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len)));
            }
        }

        /// <summary>
        /// check all filter and operation for filter number user based on and function
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="NameOperator"></param>
        /// <param name="NameOperator2"></param>
        /// <param name="domain2"></param>
        private void FilterNumberBothAnd(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            // The first operator is remapped through Fun.HelperOperator before dispatch. The
            // helpers below branch on the remapped value, not on the combo index, so changing the
            // combo items also means keeping HelperOperator's mapping in step.
            NameOperator = Fun.HelperOperator(NameOperator);
            // Clearing happens once, here, and the chosen helper then adds to the list. If
            // NameOperator2 matches no branch, the list stays empty.
            MainWindow.EmailNumberFilter.Clear();

            // The second combo index chooses the helper and the expected outcome of the second
            // test. Index 0 is contains (true) and 1 is contains (false). Indices 2 and 3 are
            // equals, 4 and 5 starts with, and 6 is ends with (true). Indices 7 and 8 are length
            // (true, then false).
            if (NameOperator2.Equals(0))
            {
                FilterBothAndContains(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(1))
            {
                FilterBothAndContains(domain, NameOperator, domain2, false);

            }
            else if (NameOperator2.Equals(2))
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(3))
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, false);

            }
            else if (NameOperator2.Equals(4))
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(5))
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, false);

            }
            else if (NameOperator2.Equals(6))
            {
                FilterBothAndEndWith(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(7))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(8))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, false);
            }
        }

        /// <summary>
        /// The parameter "not" is the result that the second test must produce. not.Equals(test) is
        /// true when the two agree. With not false, domain2 "b" and ReceivedTime "abc", Contains
        /// gives true, false.Equals(true) is false, and the record is dropped.
        /// </summary>
        private void FilterBothAndContains(string domain, int NameOperator, string domain2, bool not)
        {
            // Helper numbering after the remap: 0 contains, 1 equals, 2 does not equal, 3 starts
            // with, 4 ends with, 5 does not contain, 6 does not start with, 7 length equals, 8
            // length does not equal.
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                // The first value is parsed the same way as in FilterOne's branch 7, with a
                // fallback to 10 when it does not parse.
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                // With the AND join, both tests must pass. With "10" and "x" and not true,
                // "abcdefghix" is kept, while "abcdefghij" is dropped because it has no "x".
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.Contains(domain2))));
            }
        }

        /// <summary>
        /// Same as the Contains helper, except that the second test is an exact ordinal match
        /// against domain2. With not false, every record whose ReceivedTime is not exactly domain2
        /// passes the second test.
        /// </summary>
        private void FilterBothAndEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.Equals(domain2))));
            }
        }

        /// <summary>
        /// Same pattern, but the second test is StartsWith(domain2), which uses culture-sensitive
        /// comparison. With not false, records whose ReceivedTime begins with domain2 are dropped.
        /// </summary>
        private void FilterBothAndBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
        }

        /// <summary>
        /// Same pattern, but the second test is EndsWith(domain2). The second combo only routes
        /// here with not true, so the second test always keeps endings that match.
        /// </summary>
        private void FilterBothAndEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
        }


        /// <summary>
        /// Here domain3 is the second value text, and domain2 is its parsed count. It is parsed
        /// once, before the branches, because every branch compares ReceivedTime length with it.
        /// </summary>
        private void FilterBothAndNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            // The count falls back to 10 if the text does not parse. The click handler checks this
            // text only when the second combo is at index 7 or 8, which are the only indices that
            // route here.
            int domain2 = 10;
            try
            {
                domain2 = System.Convert.ToInt32(domain3);
            }
            catch
            {

            }

            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                // Two length tests together. With first "10", second "8" and not false, a
                // 10-character ReceivedTime passes both tests (its length is not 8) and is kept.
                // An 8-character one fails the first test and is dropped.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) && not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
        }




        /// <summary>
        /// apply filter opearttion based on or function
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="NameOperator"></param>
        /// <param name="NameOperator2"></param>
        /// <param name="domain2"></param>
        private void FilterNumberBothOr(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            // Same dispatch as the AND version, including the HelperOperator remap of the first
            // operator and a single clear. The helpers it calls join the two tests with || instead
            // of &&.
            NameOperator = Fun.HelperOperator(NameOperator);
            MainWindow.EmailNumberFilter.Clear();

            // The second-combo mapping is the same as in FilterNumberBothAnd: even indices up to
            // 6, and index 7, expect the test to be true. Indices 1, 3, 5 and 8 expect it to be
            // false.
            if (NameOperator2.Equals(0))
            {
                FilterBothOrContains(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(1))
            {
                FilterBothOrContains(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(2))
            {
                FilterBothOrEqualsTo(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(3))
            {
                FilterBothOrEqualsTo(domain, NameOperator, domain2, false);

            }
            else if (NameOperator2.Equals(4))
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(5))
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, false);

            }
            else if (NameOperator2.Equals(6))
            {
                FilterBothOrEndWith(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(7))
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, true);

            }
            else if (NameOperator2.Equals(8))
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, false);
            }
        }

        /// <summary>
        /// With the OR join, a record is kept if either test passes. With not false and an empty
        /// domain2, Contains("") is true, so the second test fails for every record, and only the
        /// first test decides.
        /// </summary>
        private void FilterBothOrContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                // The || operator short-circuits, so the second test runs only for records that
                // fail the first test. The result is the same either way, because both tests are
                // free of side effects.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                // An example of the OR join with a length: with "10" and "x" and not true,
                // "abcdefghij" is kept on length alone, and a 3-character "axe" is kept because it
                // contains "x".
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.Contains(domain2))));
            }
        }

        /// <summary>
        /// OR counterpart of FilterBothAndEqualsTo. With not true, records whose ReceivedTime
        /// exactly equals domain2 are added even when the first test fails.
        /// </summary>
        private void FilterBothOrEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.Equals(domain2))));
            }
        }

        /// <summary>
        /// OR counterpart of FilterBothAndBeginWith. The second test uses culture-sensitive
        /// StartsWith, and its expected result comes from "not".
        /// </summary>
        private void FilterBothOrBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.StartsWith(domain2))));
            }
        }

        /// <summary>
        /// OR counterpart of FilterBothAndEndWith. Only index 6 of the second combo routes here,
        /// always with not true.
        /// </summary>
        private void FilterBothOrEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }

                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.EndsWith(domain2))));
            }
        }



        /// <summary>
        /// As in the AND version, the second value is parsed into a count once before the branches,
        /// with a fallback of 10 if it does not parse.
        /// </summary>
        private void FilterBothOrNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            int domain2 = 10;
            try
            {
                domain2 = System.Convert.ToInt32(domain3);
            }
            catch
            {

            }

            if (NameOperator.Equals(0))
            {
                // With first "ab", second "3" and not false, a record is kept if it contains "ab"
                // or its length is not 3. So "xyz" is dropped, "xyzw" is kept, and "abc" is kept
                // through the first test.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Equals(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.EndsWith(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Contains(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.StartsWith(domain) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                // With both values set to lengths and not true, a record is kept if its length
                // equals either count. First "8" and second "10" keep both 8-character and
                // 10-character entries.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = System.Convert.ToInt32(domain);
                }
                catch
                {
                }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.ReceivedTime.Length.Equals(len) || not.Equals(E.ReceivedTime.Length.Equals(domain2))));
            }
        }

        /// <summary>
        /// Does nothing. Combo selections take effect only when Apply reads SelectedIndex.
        /// </summary>
        private void cmbCount_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing, like the handler above. The first combo's index is read only when Apply is
        /// pressed.
        /// </summary>
        private void cmbFilter_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes the dialog and reports success to the caller,
            // just as Apply does. Apply and Clear both return true, so the caller tells them apart
            // through MainWindow.FilterApplied.
            this.DialogResult = true;
            MainWindow.FilterApplied = false;

            // Resets the saved content-filter settings in AppsVariables. The list in
            // MainWindow.EmailNumberFilter is not touched here.
            AppsVariables.ClearContentFilter();
        }

        private void NumberFilterForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing fires on every exit from the dialog: the exit button, Apply, Clear and the
            // system close. The application's main window is therefore re-enabled whichever way
            // the dialog ends.
            Application.Current.MainWindow.IsEnabled = true;
        }

    }
}
