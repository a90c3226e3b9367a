/*
 * Builds a one- or two-condition filter over record subjects and writes the matching records into
 * MainWindow.EmailNumberFilter. On load the dialog restores the last choices from AppsVariables.
 * On apply it checks the boxes, then runs FilterOne for one condition, or FilterNumberBothAnd or
 * FilterNumberBothOr for two, and ApplyFilter saves the choices back and closes with DialogResult
 * true. The two-condition dispatchers clear the result list and pick a helper by the second
 * operator. Each helper branches on the first operator and only appends, so the clear must come
 * before the helper runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using MsWPF.Models;

namespace MsWPF.Dialogs
{
    /// <summary>
    /// Interaction logic for SubjectFilterDialog.xaml
    /// </summary>
    public partial class SubjectFilterDialog : Window
    {
        /// <summary>
        /// Source records for every filter in this dialog. It is read from MainWindow.EmailList
        /// once, in the constructor, so all filters in one session run over the list that property
        /// returned at that moment.
        /// </summary>
        private List<MessageRecords> EmailList { get; set; }

        public static List<EmailDomainStats> DomainFilter { get; set; }

        /// <summary>
        /// Takes the records before any filter can run, and hooks the drag handler for the whole
        /// window.
        /// </summary>
        public SubjectFilterDialog()
        {
            InitializeComponent();
            this.EmailList = MainWindow.EmailList; 
            this.MouseLeftButtonDown += Window_MouseLeftButtonDown;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove runs a move loop while the left button stays down, so the window follows
            // the pointer until the button is released.
            DragMove();
        }

        /// <summary>
        /// Restores the values that ApplyFilter last saved, so reopening the dialog shows the
        /// previous filter. The clear button is only ever made visible here, when
        /// MainWindow.FilterApplied is set; this method never hides it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cmbFilterContent.SelectedIndex = AppsVariables.defFilterNumber1;
            cmbFilterContent2.SelectedIndex = AppsVariables.defFilterNumber2;

            // One saved flag sets both radio buttons as a pair: true checks AND and false checks
            // OR, the same meaning ApplyFilter uses when it writes the flag.
            if (AppsVariables.defFilterOperatorAnd)
            {
                OptAND.IsChecked = true;
                OptOR.IsChecked = false;
            }
            else
            {
                OptAND.IsChecked = false;
                OptOR.IsChecked = true;
            }

            txtValueContent1.Text = AppsVariables.strValueNumber1;
            txtValueContent2.Text = AppsVariables.strValueNumber2;

            if (MainWindow.FilterApplied)
                btnClearFilterContent.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Closes without setting DialogResult, so the opener does not get true, and neither
        /// AppsVariables nor MainWindow.EmailNumberFilter is changed on this path.
        /// </summary>
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the input, runs one filter path to refill MainWindow.EmailNumberFilter, then
        /// saves and closes through ApplyFilter. Any failed check returns early: the dialog stays
        /// open with an error label and focus on the bad box, and nothing is saved.
        /// </summary>
        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            // Indexes 7 and 8 are the length operators, the only ones whose value must be a whole
            // number. For any other index the first box may hold any text, empty included.
            if (cmbFilterContent.SelectedIndex.Equals(7) || cmbFilterContent.SelectedIndex.Equals(8))
            {
                // Empty is tested apart from IsNumeric so that a missing value gets its own
                // message rather than the format message.
                if (txtValueContent1.Text.Equals(""))
                {
                    lblErrorFilter1.Text = "Please enter number of digit.";
                    lblErrorFilter1.Visibility = Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
                else
                if (!IsNumeric(txtValueContent1.Text))
                {
                    lblErrorFilter1.Text = "Please enter length in numeric.";
                    lblErrorFilter1.Visibility = Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
            }

            // An empty second box selects the one-condition path, and the second combo and the
            // AND/OR choice are then ignored.
            if (txtValueContent2.Text.Equals(""))
            {
                FilterOne(txtValueContent1.Text, cmbFilterContent.SelectedIndex);
            }
            else
            {
                // The second box is known to be non-empty here, so only the numeric test is
                // needed, and only for length operators 7 and 8.
                if (cmbFilterContent2.SelectedIndex.Equals(7) || cmbFilterContent2.SelectedIndex.Equals(8))
                {
                    if (!IsNumeric(txtValueContent2.Text))
                    {
                        lblErrorFilter2.Text = "Please enter length in numeric.";
                        lblErrorFilter2.Visibility = Visibility.Visible;
                        // Collapsing the first label stops an earlier error from the first box
                        // showing beside this new one.
                        lblErrorFilter1.Visibility = Visibility.Collapsed;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return;
                    }
                }

                // Only a checked OR selects the OR path; if neither radio button is checked, the
                // AND path runs.
                if (OptOR.IsChecked == true)
                {
                    FilterNumberBothOr(txtValueContent1.Text, cmbFilterContent.SelectedIndex, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
                else
                {
                    FilterNumberBothAnd(txtValueContent1.Text, cmbFilterContent.SelectedIndex, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
            }
            // Reached only when every check passed and a filter method has already refilled
            // MainWindow.EmailNumberFilter.
            ApplyFilter();
        }

        /// <summary>
        /// Saves the current choices into AppsVariables, where Window_Loaded reads them on the next
        /// opening, and marks a filter as applied. Setting DialogResult is allowed only on a window
        /// opened with ShowDialog, and it ends that call with true.
        /// </summary>
        private void ApplyFilter()
        {
            this.DialogResult = true;
            MainWindow.FilterApplied = true;
            AppsVariables.defFilterNumber1 = cmbFilterContent.SelectedIndex;
            AppsVariables.defFilterNumber2 = cmbFilterContent2.SelectedIndex;
            // Saves true for AND and false for OR, matching how Window_Loaded restores the pair.
            AppsVariables.defFilterOperatorAnd = OptAND.IsChecked.Value;
            AppsVariables.strValueNumber1 = txtValueContent1.Text;
            AppsVariables.strValueNumber2 = txtValueContent2.Text;
            // Of the three kind flags, only the content flag is left set, and the mode string is
            // set to "number".
            AppsVariables.filterContent = true;
            AppsVariables.filterUser = false;
            AppsVariables.filterDomain = false;
            AppsVariables.filter = "number";
            this.Close();
          }

        /// <summary>
        /// The regex tests only the text of this one input event, not the whole contents of the
        /// box. A digit typed alone passes, while a '.' typed as its own key fails the pattern and
        /// is dropped.
        /// </summary>
        private void onlyNumeric(object sender, TextCompositionEventArgs e)
        {
            // Digits with an optional decimal part, so "3.5" is accepted and "3x5" is not. Setting
            // Handled to true drops the typed text before it reaches the box.
            Regex regex = new Regex(@"^([0-9]+(\.[0-9]+)?)$");
            e.Handled = !regex.IsMatch(e.Text);
        }
        private bool IsNumeric(string value)
        {
            // Digits that make an Int32 only, so a length converts. An empty string fails it, but
            // the first box checks for empty before calling this.
            Regex regex = new Regex(@"^[0-9]+$");
            // Example: "12" passes both tests. "99999999999" matches the pattern but fails
            // int.TryParse, so the result is false. "-3" and " 3" fail the pattern.
            return regex.IsMatch(value) && int.TryParse(value, out int length);
        }

        /// <summary>
        /// Refills the result list with the records whose subject passes one test, picked by the
        /// first combo index in the order the branch comments give, with 0 as contains. The text
        /// parameter is the value from the first box. An index outside 0 to 8, such as -1 when
        /// nothing is selected, leaves the list empty after the clear.
        /// </summary>
        private void FilterOne(string domain, int NameOperator)
        {
            // Clearing first makes each run replace the earlier result instead of adding to it.
            MainWindow.EmailNumberFilter.Clear();
            if (NameOperator.Equals(0))
            {
                // Contains is ordinal and case-sensitive, so "Invoice" does not match "invoice".
                // An empty value is contained in every subject, so index 0 with an empty first box
                // keeps every record.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain)));
            }
            else if (NameOperator.Equals(1)) // not contains
            {           
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain)));
            }
            else if (NameOperator.Equals(2)) // equals to
            {            
                // Equals compares ordinally and with case, so the whole subject must match the
                // typed value character for character.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain)));
            }
            else if (NameOperator.Equals(3)) // not equals to
            {            
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain)));
            }
            else if (NameOperator.Equals(4)) // begin with
            {
                // StartsWith and EndsWith with one string argument compare using the current
                // culture, unlike Contains and Equals. An empty value matches every subject.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain)));
            }
            else if (NameOperator.Equals(5)) // not begin with
            {            
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain)));
            }
            else if (NameOperator.Equals(6))  // end with
            {           
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain)));
            }
            else if (NameOperator.Equals(7)) // number length
            {
                // If the text does not convert to an int, the length stays 10. IsNumeric lets only
                // whole numbers within an int reach here.
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                // Length counts UTF-16 code units. With "12" this keeps subjects of exactly 12
                // characters, such as "Meeting at 3".
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len)));
            }
            else if (NameOperator.Equals(8)) // not number length
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }  
                // The complement of branch 7: with "12", a 5-character subject "Hello" is kept.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len)));
            }
        }

        /// <summary>
        /// Combines two conditions with AND. The second combo index picks the helper by its kind of
        /// test, and picks whether that second test must pass (true) or fail (false). The first
        /// index, after Fun.HelperOperator, picks the branch inside that helper.
        /// </summary>
        private void FilterNumberBothAnd(string domain, int NameOperator, int NameOperator2, string domain2)
        {        
            // The helpers read this value in their own branch order, where 1 tests Equals and 5
            // tests not Contains. That order differs from the combo order FilterOne uses.
            NameOperator = Fun.HelperOperator(NameOperator);
            // The helpers only append, so this clear is what makes each run replace the previous
            // result.
            MainWindow.EmailNumberFilter.Clear();

            if (NameOperator2.Equals(0)) // contains
            {
                FilterBothAndContains(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(1)) // not contains
            {
                FilterBothAndContains(domain, NameOperator, domain2, false);           
            }
            else if (NameOperator2.Equals(2)) // equals to
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(3)) // not equals to
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(4)) // begin with
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(5)) // not begin with
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(6))  // end with
            {
                FilterBothAndEndWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(7))  // number length
            {
                // Both length cases pass the raw second text; FilterBothAndNumberLength converts
                // it to a number itself.
                FilterBothAndNumberLength(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(8))  // not number length
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, false);
            }
        }

        /// <summary>
        /// Keeps a record when the first test on domain passes and Contains(domain2) returns the
        /// same value as not. Example with branch 3, domain "Re", domain2 "Invoice" and not false:
        /// "Re: lunch" begins with "Re" and lacks "Invoice", so false equals not and the record is
        /// kept. "Re: Invoice 4" is dropped.
        /// </summary>
        private void FilterBothAndContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                // A first value that does not convert, such as "abc", leaves len at 10. The same
                // fallback appears in every helper's length branches.
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) && E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }              
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) && E.Subject.Contains(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// Uses the same first-test branches as FilterBothAndContains, with the second test being
        /// an exact, case-sensitive match of the whole subject to domain2. Example with branch 0,
        /// domain "Re", domain2 "Re:" and not false: "Re: hi" is kept, because it contains "Re" and
        /// is not exactly "Re:".
        /// </summary>
        private void FilterBothAndEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                // With not true, a subject must equal both values, so this branch can match only
                // when domain and domain2 are the same text.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) && E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }                
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) && E.Subject.Equals(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// The second test is StartsWith(domain2), and its result must equal not.
        /// </summary>
        private void FilterBothAndBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                // With not true, both prefixes must match. With domain "Re" and domain2 "Re: Q",
                // "Re: Q3 plan" is kept but "Re: lunch" is not.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) && E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }  
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) && E.Subject.StartsWith(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// The second test is EndsWith(domain2). The dispatcher calls this helper only with not
        /// true, so every kept subject ends with domain2.
        /// </summary>
        private void FilterBothAndEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            // The branches follow the same operator order as the other helpers: 0 contains, 1
            // equals, 2 not equals, 3 begins with, 4 ends with, 5 not contains, 6 not begins with,
            // and 7 and 8 are length tests.
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }        
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) && E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) && E.Subject.EndsWith(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// Converts the second value once, before branching, into the int named domain2, falling
        /// back to 10. A record is kept when the first test passes and its length's equality to
        /// domain2 matches not. Example with branch 0, domain "Re", domain3 "6" and not false: "Re:
        /// hi" has length 6 and is dropped, while "Re: hello" (9) is kept.
        /// </summary>
        private void FilterBothAndNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            int domain2 = 10;
            try { domain2 = Convert.ToInt32(domain3) ; } catch { }   
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                // With not true, both numbers must equal the subject length, so records are kept
                // only when the two values are the same. The pair "5" and "6" keeps nothing.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }                
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) && E.Subject.Length.Equals(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// Works like FilterNumberBothAnd but dispatches to the OR helpers. The first operator
        /// again passes through Fun.HelperOperator, and the list is cleared before any helper
        /// appends.
        /// </summary>
        private void FilterNumberBothOr(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            NameOperator = Fun.HelperOperator(NameOperator);
            MainWindow.EmailNumberFilter.Clear();

            if (NameOperator2.Equals(0)) // contains
            {
                FilterBothOrContains(domain, NameOperator, domain2, true); 
            }
            else if (NameOperator2.Equals(1)) // not contains
            {
                FilterBothOrContains(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(2)) // equals to
            {
                FilterBothOrEqualsTo(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(3)) // not equals to
            {
                FilterBothOrEqualsTo(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(4)) // begin with
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(5)) // not begin with
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(6))  // end with
            {
                 FilterBothOrEndWith(domain, NameOperator,domain2, true);
            }
            else if (NameOperator2.Equals(7))  // number length
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(8))  // not number length
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, false);
            }
        }

        /// <summary>
        /// Keeps a record when the first test passes or Contains(domain2) equals not. The method
        /// call binds before ||, so the comparison with not applies only to the second test.
        /// Example with branch 1, domain "Hi", domain2 "spam" and not false: "Hello" fails
        /// Equals("Hi") but lacks "spam", so it is kept. Only subjects that contain "spam" and are
        /// not exactly "Hi" are dropped.
        /// </summary>
        private void FilterBothOrContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                // A record whose length is len is kept whatever its text, since the first test
                // alone satisfies the OR.
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) || E.Subject.Contains(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }                
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) || E.Subject.Contains(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// The second test is whether the whole subject equals domain2. With not false, nearly
        /// every record passes it, so the first test decides only for subjects exactly equal to
        /// domain2. With domain2 "Hi", a subject "Hi" stays only if it passes the first test.
        /// </summary>
        private void FilterBothOrEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) || E.Subject.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }                
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) || E.Subject.Equals(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// The second test is StartsWith(domain2). Example with branch 4, domain "?", domain2 "Re"
        /// and not true: "Re: lunch" is kept by its prefix, "Any news?" by its suffix, and "Hello"
        /// by neither.
        /// </summary>
        private void FilterBothOrBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) || E.Subject.StartsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }   
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) || E.Subject.StartsWith(domain2).Equals(not)));
            }
        }
        /// <summary>
        /// The second test is EndsWith(domain2). The dispatcher calls this helper only with not
        /// true, so any subject ending in domain2 is kept whatever the first test says.
        /// </summary>
        private void FilterBothOrEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) || E.Subject.EndsWith(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) || E.Subject.EndsWith(domain2).Equals(not)));
            }
        }

        /// <summary>
        /// The second value becomes the int domain2 before branching, falling back to 10 when it
        /// does not convert. With not true and branch 7, the values "5" and "7" keep subjects of
        /// length 5 or 7. With not false, every length except domain2 passes the second test, so
        /// only subjects of exactly that length depend on the first test.
        /// </summary>
        private void FilterBothOrNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            int domain2 = 10;
            try { domain2 = Convert.ToInt32(domain3); } catch { }
            if (NameOperator.Equals(0)) // CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Contains(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(1)) // EQUALS  TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Equals(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(2)) // NOT EQUALS TO
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Equals(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(3)) // BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.StartsWith(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(4)) // END WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.EndsWith(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(5)) // NOT CONTAINS
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Contains(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(6)) // NOT BEGIN WITH
            {
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.StartsWith(domain) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(7)) // length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => E.Subject.Length.Equals(len) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
            else if (NameOperator.Equals(8)) // not length of
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(EmailList.Where(E => !E.Subject.Length.Equals(len) || E.Subject.Length.Equals(domain2).Equals(not)));
            }
        }

        private void cmbCount_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }
   
        private void cmbFilter_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Setting DialogResult to true closes a window opened with ShowDialog, so no Close call
        /// follows. The result is true here as in ApplyFilter, so MainWindow.FilterApplied, now
        /// false, is what tells clearing apart from applying. This method does not touch
        /// MainWindow.EmailNumberFilter.
        /// </summary>
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.ClearContentFilter();
        }

        /// <summary>
        /// As this window closes, sets Application.Current.MainWindow enabled again.
        /// </summary>
        private void NumberFilterForm_Closing(object sender, CancelEventArgs e)
        {
            Application.Current.MainWindow.IsEnabled = true;
        }
    }
}
