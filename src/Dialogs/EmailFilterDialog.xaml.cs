/*
 * Filters the message list from MainWindow.EmailList in a modal window with three tabs. The Domain
 * and User tabs group messages by domain or user, count each group, and list the groups that pass
 * a count or name rule as tickable rows; the Content tab matches each EmailId against one or two
 * text or length rules joined by AND or OR. Window_Loaded restores each tab's settings from
 * AppsVariables and compiles both lists; applying saves the settings back, hands the result to
 * MainWindow, marks that filter kind active and closes with DialogResult true. The static
 * DomainFilter and UserFilter lists outlive the window, so ticks survive a reopen.
 */
using MsWPF.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace MsWPF.Dialogs
{
    /// <summary>
    /// Interaction logic for EmailFilterDialog.xaml
    /// </summary>
    public partial class EmailFilterDialog : Window
    {
        /// <summary>
        /// Default view over the list currently bound to lstFilter. It is fetched again each time
        /// DomainFilter is replaced, because a default view belongs to one source collection and a
        /// view over the old list would not show the new rows.
        /// </summary>
        ICollectionView lstView;
        /// <summary>
        /// Default view over the list bound to lstFilterUser, fetched again whenever UserFilter is
        /// replaced, for the same reason as lstView.
        /// </summary>
        ICollectionView lstViewUser;
        /// <summary>
        /// Set once in the constructor from MainWindow.EmailList. The Domain and User grouping
        /// queries read this property, while the Content tab rules read MainWindow.EmailList
        /// directly.
        /// </summary>
        private List<MessageRecords> EmailList { get; set; }
        /// <summary>
        /// Static, so the last compiled or applied domain rows, with their Checked flags, stay
        /// alive across dialog instances; Window_Loaded relies on this to bring them back while a
        /// filter is applied. Each compile replaces the list rather than editing it.
        /// </summary>
        public static List<EmailDomainStats> DomainFilter { get; set; }
        /// <summary>
        /// User counterpart of DomainFilter, with the same lifetime and the same restore rule in
        /// Window_Loaded.
        /// </summary>
        public static List<EmailUserStats> UserFilter { get; set; }
        public static List<FileFilterList> FileFilter { get; set; }
        public EmailFilterDialog()
        {
            InitializeComponent();
            // InitializeComponent has already created the named controls; the message list is
            // captured here, before Window_Loaded compiles both tabs from it.
            EmailList = MainWindow.EmailList;
            // Pressing the left button on any part of the window that does not handle the press
            // itself calls DragMove, which moves the window with the mouse.
            MouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // PreviewTextInput runs before typed text reaches the box, so onlyNumeric can drop a
            // keystroke by setting Handled. The Content value boxes get no such handler, which
            // fits their use as text for Contains and similar rules.
            txtValue1.PreviewTextInput += new TextCompositionEventHandler(onlyNumeric);
            txtValue2.PreviewTextInput += new TextCompositionEventHandler(onlyNumeric);
            // Selection indexes are set before the texts on purpose: moving cmbCount to index 6
            // fires cmbCount_SelectionChanged, which writes 2 and 25 into the value boxes, and the
            // stored strings set a few lines below then replace those defaults.
            cmbFilter.SelectedIndex = AppsVariables.defFilter;
            cmbCount.SelectedIndex = AppsVariables.defCount;
            cmbName.SelectedIndex = AppsVariables.defName;
            txtName.Text = AppsVariables.strName;
            txtValue1.Text = AppsVariables.strValue1;
            txtValue2.Text = AppsVariables.strValue2;



            // Same restore order for the User tab: cmbCountUser is set before txtValueUser1 and
            // txtValueUser2, so the stored strings win over the 2 and 25 written by
            // cmbCountUser_SelectionChanged.
            txtValueUser1.PreviewTextInput += new TextCompositionEventHandler(onlyNumeric);
            txtValueUser2.PreviewTextInput += new TextCompositionEventHandler(onlyNumeric);
            cmbFilterUser.SelectedIndex = AppsVariables.defFilterUser;
            cmbCountUser.SelectedIndex = AppsVariables.defCountUser;
            cmbNameUser.SelectedIndex = AppsVariables.defNameUser;
            txtNameUser.Text = AppsVariables.strNameUser;
            txtValueUser1.Text = AppsVariables.strValueUser1;
            txtValueUser2.Text = AppsVariables.strValueUser2;


            // The Content tab has no compile step; its rules run only when its apply button is
            // pressed, so restoring the controls is all that happens here.
            cmbFilterContent.SelectedIndex = AppsVariables.defFilterNumber1;
            cmbFilterContent2.SelectedIndex = AppsVariables.defFilterNumber2;
            // Both radio buttons are set in each branch so exactly one of them shows the stored
            // operator; ApplyFilterContent later saves OptAND's state back.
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

            // The static lists kept from the last run, taken before the compiles below replace
            // them.
            List<EmailDomainStats> keptDomainFilter = DomainFilter;
            List<EmailUserStats> keptUserFilter = UserFilter;
            // RaiseEvent with Button.ClickEvent runs the same handler a mouse click would, so the
            // list is rebuilt from the restored settings and goes through the same whole-number
            // checks; if a check fails, UserFilter keeps whatever it held.
            btnCompileFilterUser.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            // This runs after the user compile, so the Domain tab is built last. A stored count
            // that is not a whole number is reported by the compile, which then leaves the list
            // as it was.
            btnCompileFilter.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            // While a filter is in effect, the freshly compiled lists are swapped for the kept
            // ones, so the ticks applied last time come back. A null kept list, as on the first
            // open, or an empty one leaves the fresh compile in place.
            if (MainWindow.FilterApplied)
            {
                // These clear buttons are made visible only here; nothing in this class hides them
                // again.
                btnClearFilter.Visibility = System.Windows.Visibility.Visible;
                btnClearFilterUser.Visibility = System.Windows.Visibility.Visible;
                if (keptDomainFilter != null)
                {
                    if (keptDomainFilter.Count > 0)
                    {
                        DomainFilter = keptDomainFilter;
                        // Rebinding, fetching a new default view and refreshing repeat the steps
                        // the compile methods end with, so the list and the header count match the
                        // restored rows.
                        lstFilter.ItemsSource = DomainFilter;
                        lstView = CollectionViewSource.GetDefaultView(DomainFilter);
                        lstView.Refresh();
                        grpFilter.Header = "Filter List : Found " + DomainFilter.Count.ToString();
                    }
                }
                if (keptUserFilter != null)
                {
                    if (keptUserFilter.Count > 0)
                    {
                        UserFilter = keptUserFilter;
                        lstFilterUser.ItemsSource = UserFilter;
                        lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
                        lstViewUser.Refresh();
                        grpFilterUserList.Header = "Filter List : Found " + UserFilter.Count.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Reorders the domain rows so ticked ones come first, each group sorted by Count
        /// descending. Example: rows (a, ticked, 3), (b, unticked, 9), (c, ticked, 7) become c, a,
        /// b, because OrderByDescending on a bool puts true before false.
        /// </summary>
        private void FireChecked()
        {
            DomainFilter = DomainFilter.OrderByDescending(a => a.Checked)
                                              .ThenByDescending(c => c.Count).ToList();
            // ToList made a new list object, so ItemsSource has to be set again for the list box
            // to show the new order.
            lstFilter.ItemsSource = DomainFilter;
            // The label counts ticked rows; for the three rows in the example above it reads
            // Selected : 2.
            ChkAll.Content = "Select All Domain [ Selected : " + DomainFilter.Where(X => X.Checked == true).ToList().Count + " ]";


        }
        /// <summary>
        /// Runs when a row's check box is clicked. Select All is ticked when at least one row is
        /// ticked, not only when all are, and cleared when none is; the loop stops at the first
        /// ticked row it meets. FireChecked then moves the clicked row into its new place.
        /// </summary>
        private void lstCheckBoxex_Click(object sender, RoutedEventArgs e)
        {
            int A = 0;
            foreach (EmailDomainStats RS in DomainFilter)
            {
                if (RS.Checked)
                {
                    A++;
                    ChkAll.IsChecked = true;
                    break;
                }
            }
            if (A == 0)
            {
                ChkAll.IsChecked = false;
            }
            FireChecked();
        }
        /// <summary>
        /// Copies the Select All state onto every domain row and reorders. Since all rows now share
        /// one Checked value, FireChecked's order falls back to Count descending.
        /// </summary>
        private void ChkAll_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the Select All box itself, and IsChecked already holds the state the
            // click just set.
            bool isChecked = (sender as CheckBox).IsChecked.Value;
            foreach (EmailDomainStats RS in DomainFilter)
            {
                RS.Checked = isChecked;
            }
            FireChecked();
            // A new default view is fetched for the list FireChecked just created and refreshed so
            // every row shows its new Checked value.
            lstView = CollectionViewSource.GetDefaultView(DomainFilter);
            lstView.Refresh();
        }
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            ApplyFilter();
        }
        /// <summary>
        /// Publishes the domain rows and saves the Domain tab's controls to AppsVariables, so the
        /// next Window_Loaded restores the same settings and its compile rebuilds the same list.
        /// Setting DialogResult makes ShowDialog return true to the caller.
        /// </summary>
        private void ApplyFilter()
        {
            DialogResult = true;
            // The list object is handed over whole, unticked rows included, each carrying the
            // Checked flag set in this dialog.
            MainWindow.EmailDomainFilter = DomainFilter;
            MainWindow.FilterApplied = true;
            AppsVariables.defFilter = cmbFilter.SelectedIndex;
            AppsVariables.defCount = cmbCount.SelectedIndex;
            AppsVariables.defName = cmbName.SelectedIndex;
            AppsVariables.strName = txtName.Text;
            AppsVariables.strValue1 = txtValue1.Text;
            AppsVariables.strValue2 = txtValue2.Text;

            // Only one filter kind is marked active at a time: applying the Domain tab turns the
            // User and Content flags off.
            AppsVariables.filterUser = false;
            AppsVariables.filterDomain = true;
            AppsVariables.filterContent = false;
            // FilterCount goes up by one on each domain or user apply; the Content apply leaves it
            // unchanged.
            MainWindow.FilterCount = MainWindow.FilterCount + 1;
            Close();
        }

        /// <summary>
        /// e.Text holds only the characters being typed, not the whole box text, so each keystroke
        /// is tested alone. The pattern needs one or more digits, optionally followed by a dot and
        /// more digits: a typed digit passes, while a lone dot or a letter sets Handled and is
        /// dropped. Text set in code, as in Window_Loaded, never passes through here, so the
        /// compile still checks each box with IsWholeNumber.
        /// </summary>
        private void onlyNumeric(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^([0-9]+(\\.[0-9]+)?)$");
            e.Handled = !regex.IsMatch(e.Text);
        }
        /// <summary>
        /// Groups EmailList by Domain and counts messages per group, keeping only groups of more
        /// than one message, so a domain seen once never shows in Count mode. CountOperator 7 keeps
        /// the Count largest groups, 8 the Count smallest, 0 to 5 compare each group with Count by
        /// equal, not equal, greater, less, at least and at most, and 6 keeps counts from Count to
        /// CountTo inclusive. Any other index leaves DomainFilter as it was, and the list is
        /// rebound either way.
        /// </summary>
        private void FilterDomainCount(int Count, int CountOperator, int CountTo)
        {
            // CountModel is a deferred query; each branch below runs it once through ToList. The
            // object initializer runs after the constructor, so every row ends up ticked whatever
            // the constructor does with false. Example: domains with 5, 3, 2 and 1 messages give
            // rows for 5, 3 and 2.
            var CountModel = EmailList.GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => a.count > 1)
                           .Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key });

            if (CountOperator.Equals(7))
            {
                // With rows 5, 3 and 2 and Count 2, this keeps 5 and 3. Take with a Count larger
                // than the number of groups returns all of them, and with 0 returns none.
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(8))
            {
                // Ascending twin of rule 7: rows 5, 3 and 2 with Count 2 keep 2 and 3, smallest
                // first.
                DomainFilter = CountModel.OrderBy(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(0))
            {
                // The comparison rules sort largest first and then keep the matching groups, so
                // the list always reads from the busiest domain down.
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(1))
            {
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => !x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(2))
            {
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count > Count).ToList();
            }
            else if (CountOperator.Equals(3))
            {
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count < Count).ToList();
            }
            else if (CountOperator.Equals(4))
            {
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count >= Count).ToList();
            }
            else if (CountOperator.Equals(5))
            {
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count <= Count).ToList();
            }
            else if (CountOperator.Equals(6))
            {
                // Inclusive at both ends; with the 2 and 25 that cmbCount_SelectionChanged fills
                // in, groups of 2 to 25 messages stay. If Count is above CountTo, no group passes
                // and the list is empty.
                DomainFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count >= Count && x.Count <= CountTo).ToList();
            }
            lstFilter.ItemsSource = DomainFilter;
            lstView = CollectionViewSource.GetDefaultView(DomainFilter);
            lstView.Refresh();
            // The header reports how many groups passed, not how many messages they hold.
            grpFilter.Header = "Filter List : Found " + DomainFilter.Count.ToString();
        }

        /// <summary>
        /// Unlike Count mode, groups of any size are kept here, single-message domains included.
        /// NameOperator 0 is Contains, 1 Equals, 2 not Equals, 3 StartsWith and 4 EndsWith on the
        /// domain key; any other index leaves DomainFilter unchanged. Rows are sorted by count
        /// descending and start ticked.
        /// </summary>
        private void FilterDomainName(string domain, int NameOperator)
        {
            if (NameOperator.Equals(0))
            {
                // Contains and Equals compare ordinally, StartsWith and EndsWith with one string
                // argument use the current culture; all four are case-sensitive, so a name typed
                // in other letter case does not match.
                var CountModel = EmailList.GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.Contains(domain) == true)
                              .Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).ToList();
                DomainFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(1))
            {
                var CountModel = EmailList.GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() })
                .Where(a => a.g.Key.Equals(domain) == true)
                .Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).ToList();
                DomainFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(2))
            {
                // Not-equals keeps every other domain, so an exact name drops just that one group.
                var CountModel = EmailList.GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.Equals(domain) == false)
                              .Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).ToList();
                DomainFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(3))
            {
                var CountModel = EmailList.GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.StartsWith(domain) == true)
                              .Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).ToList();
                DomainFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(4))
            {
                var CountModel = EmailList.GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.EndsWith(domain) == true)
                              .Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).ToList();
                DomainFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            lstFilter.ItemsSource = DomainFilter;
            lstView = CollectionViewSource.GetDefaultView(DomainFilter);
            lstView.Refresh();
            grpFilter.Header = "Filter List : Found " + DomainFilter.Count.ToString();
        }
        /// <summary>
        /// Index 0 of cmbFilter is Count and anything else goes to Name. Both value boxes must hold
        /// a whole number for Convert.ToInt32; otherwise IsWholeNumber reports it and the compile
        /// stops.
        /// </summary>
        private void btnCompileFilter_Click(object sender, RoutedEventArgs e)
        {
            if (cmbFilter.SelectedIndex.Equals(0))
            {
                // The second box is checked only for the range rule, index 6, so leftover text in
                // the hidden box never blocks another rule. The first box is checked and reported
                // first, and a failed check returns before DomainFilter is touched.
                if (!IsWholeNumber(txtValue1) || (cmbCount.SelectedIndex.Equals(6) && !IsWholeNumber(txtValue2)))
                {
                    return;
                }
                if (!cmbCount.SelectedIndex.Equals(6))
                {
                    // Only the range rule reads CountTo, so 0 is passed for every other rule.
                    FilterDomainCount(Convert.ToInt32(txtValue1.Text), cmbCount.SelectedIndex, 0);
                }
                else
                {
                    FilterDomainCount(Convert.ToInt32(txtValue1.Text), cmbCount.SelectedIndex, Convert.ToInt32(txtValue2.Text));
                }
            }
            else
            {
                // Any index other than 0 lands here, so Name mode covers every non-Count choice of
                // cmbFilter.
                FilterDomainName(txtName.Text, cmbName.SelectedIndex);
            }
        }
        /// <summary>
        /// True when the box holds a whole number. Otherwise the user is told and the box gets the
        /// focus.
        /// </summary>
        private bool IsWholeNumber(TextBox box)
        {
            // TryParse fails on empty text, on a decimal such as 2.5 and on numbers beyond the
            // Int32 range such as 3000000000, so Convert.ToInt32 in the compile never sees those.
            if (int.TryParse(box.Text, out int number))
            {
                return true;
            }
            Fun.Alert("Filter!", "Please enter a whole number.", "OK").ShowDialog();
            // The box becomes the focused element in this window's focus scope, so the user lands
            // on the value to correct.
            FocusManager.SetFocusedElement(this, box);
            return false;
        }
        /// <summary>
        /// Index 6, the range rule, shows the second box and the to label and writes 2 and 25 as a
        /// starting range, replacing whatever the boxes held. Any other index hides them; txtValue2
        /// keeps its text, which btnCompileFilter_Click then ignores.
        /// </summary>
        private void cmbCount_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early while txtValue2 is still null, which is the case if the event fires
            // before InitializeComponent has assigned that field; the other handlers below use the
            // same guard.
            if (txtValue2 == null)
            {
                return;
            }
            if (cmbCount.SelectedIndex.Equals(6))
            {
                txtValue1.Text = "2";
                txtValue2.Text = "25";
                txtValue2.Visibility = System.Windows.Visibility.Visible;
                lblTo.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtValue2.Visibility = System.Windows.Visibility.Collapsed;
                lblTo.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Switches the visible inputs between Count mode, index 0, and Name mode, index 1; any
        /// other index changes nothing. In Count mode the range box and label are shown again only
        /// when the count rule is 6.
        /// </summary>
        private void cmbFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (txtValue2 == null)
            {
                return;
            }
            if (cmbFilter.SelectedIndex.Equals(0))
            {
                txtName.Visibility = System.Windows.Visibility.Collapsed;
                cmbName.Visibility = System.Windows.Visibility.Collapsed;
                txtValue1.Visibility = System.Windows.Visibility.Visible;
                cmbCount.Visibility = System.Windows.Visibility.Visible;
                if (cmbCount.SelectedIndex.Equals(6))
                {
                    txtValue2.Visibility = System.Windows.Visibility.Visible;
                    lblTo.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else if (cmbFilter.SelectedIndex.Equals(1))
            {
                txtName.Visibility = System.Windows.Visibility.Visible;
                cmbName.Visibility = System.Windows.Visibility.Visible;
                cmbCount.Visibility = System.Windows.Visibility.Collapsed;
                txtValue1.Visibility = System.Windows.Visibility.Collapsed;
                lblTo.Visibility = System.Windows.Visibility.Collapsed;
                txtValue2.Visibility = System.Windows.Visibility.Collapsed;
            }

        }
        /// <summary>
        /// Resets the saved Domain settings to Count mode, rule 7 and value 25, so the next open
        /// compiles the 25 domains with the most messages. FilterApplied is a single flag for all
        /// three tabs, so clearing any tab sets it false, which also stops the next Window_Loaded
        /// from restoring the kept lists. Setting DialogResult closes a window shown with
        /// ShowDialog.
        /// </summary>
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.filterDomain = false;
            AppsVariables.defFilter = 0;
            AppsVariables.defCount = 7;
            AppsVariables.defName = 0;
            AppsVariables.strName = "";
            AppsVariables.strValue1 = "25";
            AppsVariables.strValue2 = "";
        }













        #region UserStats

        /// <summary>
        /// Same reorder as FireChecked for the User tab: ticked rows first, then by Count
        /// descending, with the label counting ticked rows.
        /// </summary>
        private void FireCheckedUser()
        {
            UserFilter = UserFilter.OrderByDescending(a => a.Checked)
                                              .ThenByDescending(c => c.Count).ToList();
            lstFilterUser.ItemsSource = UserFilter;
            ChkAllUser.Content = "Select All User [ Selected : " + UserFilter.Where(X => X.Checked == true).ToList().Count.ToString() + " ]";

        }
        /// <summary>
        /// User-key counterpart of FilterDomainName: operator indexes 0 to 4 mean Contains, Equals,
        /// not Equals, StartsWith and EndsWith, groups of any size are kept, and rows start ticked,
        /// sorted by count descending.
        /// </summary>
        private void FilterUserName(string user, int NameOperator)
        {
            if (NameOperator.Equals(0))
            {
                var CountModel = EmailList.GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.Contains(user) == true)
                              .Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).ToList();
                UserFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(1))
            {
                var CountModel = EmailList.GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() })
                .Where(a => a.g.Key.Equals(user) == true)
                .Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).ToList();
                UserFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(2))
            {
                var CountModel = EmailList.GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.Equals(user) == false)
                              .Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).ToList();
                UserFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(3))
            {
                var CountModel = EmailList.GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.StartsWith(user) == true)
                              .Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).ToList();
                UserFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(4))
            {
                var CountModel = EmailList.GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() })
                              .Where(a => a.g.Key.EndsWith(user) == true)
                              .Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).ToList();
                UserFilter = CountModel.OrderByDescending(x => x.Count).ToList();
            }
            lstFilterUser.ItemsSource = UserFilter;
            lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
            lstViewUser.Refresh();
            grpFilterUserList.Header = "Filter List : Found " + UserFilter.Count.ToString();
        }
        /// <summary>
        /// User-key counterpart of FilterDomainCount: single-message groups are dropped, 7 and 8
        /// take the top or bottom Count groups, 0 to 5 compare with Count and 6 is an inclusive
        /// range. Example: users with 9, 4 and 1 messages and rule 2, greater than, with Count 4
        /// give just the row for 9.
        /// </summary>
        private void FilterUserCount(int Count, int CountOperator, int CountTo)
        {
            var CountModel = EmailList.GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).Where(a => a.count > 1)
                           .Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, User = a.g.Key, Checked = true });

            if (CountOperator.Equals(7))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(8))
            {
                UserFilter = CountModel.OrderBy(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(0))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(1))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => !x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(2))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count > Count).ToList();
            }
            else if (CountOperator.Equals(3))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count < Count).ToList();
            }
            else if (CountOperator.Equals(4))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count >= Count).ToList();
            }
            else if (CountOperator.Equals(5))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count <= Count).ToList();
            }
            else if (CountOperator.Equals(6))
            {
                UserFilter = CountModel.OrderByDescending(x => x.Count).Where(x => x.Count >= Count && x.Count <= CountTo).ToList();
            }
            lstFilterUser.ItemsSource = UserFilter;
            lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
            lstViewUser.Refresh();
            grpFilterUserList.Header = "Filter List : Found " + UserFilter.Count.ToString();
        }
        /// <summary>
        /// Unlike btnCompileFilter_Click, only index 1 reaches the name filter; an index other than
        /// 0 or 1 leaves UserFilter and the list unchanged.
        /// </summary>
        private void btnCompileFilterUser_Click(object sender, RoutedEventArgs e)
        {
            if (cmbFilterUser.SelectedIndex.Equals(0))
            {
                // Same whole-number checks as the Domain compile, with the second box checked only
                // for the range rule; a failed check returns before UserFilter is touched.
                if (!IsWholeNumber(txtValueUser1) || (cmbCountUser.SelectedIndex.Equals(6) && !IsWholeNumber(txtValueUser2)))
                {
                    return;
                }
                if (!cmbCountUser.SelectedIndex.Equals(6))
                {
                    FilterUserCount(Convert.ToInt32(txtValueUser1.Text), cmbCountUser.SelectedIndex, 0);
                }
                else
                {
                    FilterUserCount(Convert.ToInt32(txtValueUser1.Text), cmbCountUser.SelectedIndex, Convert.ToInt32(txtValueUser2.Text));
                }
            }
            else if (cmbFilterUser.SelectedIndex.Equals(1))
            {
                FilterUserName(txtNameUser.Text, cmbNameUser.SelectedIndex);
            }
        }
        /// <summary>
        /// Same visibility switch as cmbFilter_SelectionChanged, applied to the User tab's
        /// controls, with the same null guard.
        /// </summary>
        private void cmbFilterUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (txtValueUser2 == null)
            {
                return;
            }
            if (cmbFilterUser.SelectedIndex.Equals(0))
            {
                txtNameUser.Visibility = System.Windows.Visibility.Collapsed;
                cmbNameUser.Visibility = System.Windows.Visibility.Collapsed;
                txtValueUser1.Visibility = System.Windows.Visibility.Visible;

                cmbCountUser.Visibility = System.Windows.Visibility.Visible;
                if (cmbCountUser.SelectedIndex.Equals(6))
                {
                    txtValueUser2.Visibility = System.Windows.Visibility.Visible;
                    lblToUser.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else if (cmbFilterUser.SelectedIndex.Equals(1))
            {
                txtNameUser.Visibility = System.Windows.Visibility.Visible;
                cmbNameUser.Visibility = System.Windows.Visibility.Visible;
                cmbCountUser.Visibility = System.Windows.Visibility.Collapsed;
                txtValueUser2.Visibility = System.Windows.Visibility.Collapsed;
                txtValueUser1.Visibility = System.Windows.Visibility.Collapsed;
                lblToUser.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Index 6 writes 2 and 25 and shows the second box and label; other indexes hide them and
        /// leave their text in place.
        /// </summary>
        private void cmbCountUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (txtValueUser2 == null)
            {
                return;
            }
            if (cmbCountUser.SelectedIndex.Equals(6))
            {
                txtValueUser1.Text = "2";
                txtValueUser2.Text = "25";
                txtValueUser2.Visibility = System.Windows.Visibility.Visible;
                lblToUser.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtValueUser2.Visibility = System.Windows.Visibility.Collapsed;
                lblToUser.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Ticks Select All when at least one user row is ticked and clears it when none is, then
        /// reorders through FireCheckedUser.
        /// </summary>
        private void lstCheckBoxesUser_Click(object sender, RoutedEventArgs e)
        {
            int A = 0;
            foreach (EmailUserStats RS in UserFilter)
            {
                if (RS.Checked)
                {
                    A++;
                    ChkAllUser.IsChecked = true;
                    break;
                }
            }
            if (A == 0)
            {
                ChkAllUser.IsChecked = false;
            }
            FireCheckedUser();
        }
        /// <summary>
        /// Copies the Select All state onto each user row, then reorders, which leaves the rows in
        /// Count descending order.
        /// </summary>
        private void ChkAllUser_Click(object sender, RoutedEventArgs e)
        {
            bool isChecked = (sender as CheckBox).IsChecked.Value;
            foreach (EmailUserStats RS in UserFilter)
            {
                RS.Checked = isChecked;
            }
            FireCheckedUser();
            lstView = CollectionViewSource.GetDefaultView(UserFilter);
            lstView.Refresh();
        }
        private void ExitBtnUser_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Resets the saved User settings to Count mode, rule 7 and value 25 and turns the user
        /// flag off. As with the Domain clear, the shared FilterApplied flag goes false and
        /// DialogResult closes the modal window.
        /// </summary>
        private void btnClearFilterUser_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.filterUser = false;
            AppsVariables.defFilterUser = 0;
            AppsVariables.defCountUser = 7;
            AppsVariables.defNameUser = 0;
            AppsVariables.strNameUser = "";
            AppsVariables.strValueUser1 = "25";
            AppsVariables.strValueUser2 = "";
        }
        private void btnApplyFilterUser_Click(object sender, RoutedEventArgs e)
        {
            ApplyFilterUser();
        }
        /// <summary>
        /// Publishes UserFilter, saves the User tab's controls for the next Window_Loaded, marks
        /// the user filter as the one active kind and raises FilterCount by one.
        /// </summary>
        private void ApplyFilterUser()
        {
            DialogResult = true;
            MainWindow.EmailUserFilter = UserFilter;
            MainWindow.FilterApplied = true;
            AppsVariables.defFilterUser = cmbFilterUser.SelectedIndex;
            AppsVariables.defCountUser = cmbCountUser.SelectedIndex;
            AppsVariables.defNameUser = cmbNameUser.SelectedIndex;
            AppsVariables.strNameUser = txtNameUser.Text;
            AppsVariables.strValueUser1 = txtValueUser1.Text;
            AppsVariables.strValueUser2 = txtValueUser2.Text;
            AppsVariables.filterUser = true;
            AppsVariables.filterDomain = false;
            AppsVariables.filterContent = false;
            MainWindow.FilterCount = MainWindow.FilterCount + 1;
            Close();
        }
        #endregion

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }



        #region Content Filter
        /// <summary>
        /// Rules 7 and 8 compare EmailId length, so their value must be digits that form an Int32;
        /// a failure shows the reason in the error label and moves focus to the box. An empty
        /// second box runs FilterOne alone, while a filled one takes the two-rule path, joined by
        /// OR when OptOR is ticked and by AND otherwise.
        /// </summary>
        private void btnApplyFilterContent_Click(object sender, RoutedEventArgs e)
        {
            if (cmbFilterContent.SelectedIndex.Equals(7) || cmbFilterContent.SelectedIndex.Equals(8))
            {
                // An empty value is caught before IsNumeric so the message asks for a value rather
                // than for digits.
                if (txtValueContent1.Text.Equals(""))
                {
                    lblErrorFilter1.Text = "Please enter number of digit.";
                    lblErrorFilter1.Visibility = System.Windows.Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
                // IsNumeric rejects mixed text such as 12a and digit strings too large for Int32
                // such as 99999999999.
                if (!IsNumeric(txtValueContent1.Text))
                {
                    lblErrorFilter1.Text = "Please enter length in numeric.";
                    lblErrorFilter1.Visibility = System.Windows.Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
            }

            if (txtValueContent2.Text.Equals(""))
            {
                FilterOne(txtValueContent1.Text, cmbFilterContent.SelectedIndex);
            }
            else
            {
                // A second-box error hides the first box's label, so only one message shows at a
                // time.
                if (cmbFilterContent2.SelectedIndex.Equals(7) || cmbFilterContent2.SelectedIndex.Equals(8))
                {
                    if (txtValueContent2.Text.Equals(""))
                    {
                        lblErrorFilter2.Text = "Please enter number of digit.";
                        lblErrorFilter2.Visibility = System.Windows.Visibility.Visible;
                        lblErrorFilter1.Visibility = System.Windows.Visibility.Collapsed;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return;
                    }
                    if (!IsNumeric(txtValueContent2.Text))
                    {
                        lblErrorFilter2.Text = "Please enter length in numeric.";
                        lblErrorFilter2.Visibility = System.Windows.Visibility.Visible;
                        lblErrorFilter1.Visibility = System.Windows.Visibility.Collapsed;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return;
                    }
                }

                // IsChecked is a nullable bool, so comparing it with true sends a null state down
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
            // Reached by every path that passed validation, so EmailNumberFilter is already filled
            // when the settings are saved and the window closes.
            ApplyFilterContent();
        }
        /// <summary>
        /// Saves the Content tab's rule indexes, texts and operator to AppsVariables and marks
        /// content as the one active kind. No list is assigned here, because the rules already
        /// wrote into MainWindow.EmailNumberFilter, and FilterCount is left unchanged.
        /// </summary>
        private void ApplyFilterContent()
        {
            DialogResult = true;
            MainWindow.FilterApplied = true;
            AppsVariables.defFilterNumber1 = cmbFilterContent.SelectedIndex;
            AppsVariables.defFilterNumber2 = cmbFilterContent2.SelectedIndex;
            AppsVariables.defFilterOperatorAnd = OptAND.IsChecked.Value;
            AppsVariables.strValueNumber1 = txtValueContent1.Text;
            AppsVariables.strValueNumber2 = txtValueContent2.Text;
            AppsVariables.filterContent = true;
            AppsVariables.filterUser = false;
            AppsVariables.filterDomain = false;
            Close();
        }
        /// <summary>
        /// The whole string must be digits that make an Int32, so a length converts. An empty
        /// string fails because at least one digit is required.
        /// </summary>
        private bool IsNumeric(string value)
        {
            // A sign or surrounding spaces, which int.TryParse alone would accept, fail this
            // pattern first.
            Regex regex = new Regex("^[0-9]+$");
            return regex.IsMatch(value) && int.TryParse(value, out int length);
        }

        /// <summary>
        /// Empties MainWindow.EmailNumberFilter, then appends each message whose EmailId meets one
        /// rule: 0 contains, 1 does not contain, 2 equals, 3 does not equal, 4 starts with, 5 does
        /// not start with, 6 ends with, 7 length equals and 8 length differs. Any other index
        /// leaves the list empty. Example: rule 4 with 98 keeps 9876543210 and drops 0987654321.
        /// </summary>
        private void FilterOne(string domain, int NameOperator)
        {
            // Clearing first makes the result replace any earlier filter instead of adding to it,
            // while MainWindow keeps the same list object.
            MainWindow.EmailNumberFilter.Clear();
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain)));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true));
            }
            else if (NameOperator.Equals(7))
            {
                // If the text cannot be read as a whole number, the exception is swallowed and a
                // length of 10 is used. IsNumeric lets only whole numbers reach here.
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                // With value 10, rule 7 keeps EmailIds exactly ten characters long, such as
                // 9876543210.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                // Rule 8 keeps each EmailId whose length is anything but the given number, with
                // the same fallback to 10 when the text does not convert.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false));
            }
        }
        /// <summary>
        /// Two-rule AND path. The first rule's index goes through Fun.HelperOperator, and the
        /// helpers read the result in this order: 0 contains, 1 equals, 2 not equals, 3 starts
        /// with, 4 ends with, 5 not contains, 6 not starts with, 7 length equals, 8 length differs.
        /// The second rule keeps FilterOne's order and picks which helper runs, with the bool
        /// saying whether its test must pass or fail.
        /// </summary>
        private void FilterNumberBothAnd(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            NameOperator = Fun.HelperOperator(NameOperator);
            // Cleared here and then filled by at most one helper, so the result holds only
            // messages matching this pair of rules.
            MainWindow.EmailNumberFilter.Clear();
            if (NameOperator2.Equals(0))
            {
                // Index 0 needs the second text present and index 1 needs it absent, so one helper
                // serves both, called with true or false.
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
                // Rules 7 and 8 for the second value go to the length helper, which turns the
                // second text into a number.
                FilterBothAndNumberLength(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(8))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, false);
            }
        }
        /// <summary>
        /// Keeps a message when the first rule holds and EmailId.Contains(domain2) equals not: true
        /// requires the second text present, false requires it absent. Example: first rule 0 with
        /// 98, second text 5, not true: 9850000000 stays and 9800000000 goes.
        /// </summary>
        private void FilterBothAndContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true && E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false && E.EmailId.Contains(domain2) == not));
            }
        }
        /// <summary>
        /// The second test is an exact match on EmailId: with not true a message must equal domain2
        /// and meet the first rule, with false it must differ from domain2 and meet the first rule.
        /// </summary>
        private void FilterBothAndEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true && E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false && E.EmailId.Equals(domain2) == not));
            }
        }
        /// <summary>
        /// The second test is StartsWith(domain2), which must succeed when not is true and fail
        /// when it is false.
        /// </summary>
        private void FilterBothAndBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true && E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false && E.EmailId.StartsWith(domain2) == not));
            }
        }
        /// <summary>
        /// The second test is EndsWith(domain2); the two-rule path passes only true here, so the
        /// second rule has no does-not-end-with form.
        /// </summary>
        private void FilterBothAndEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true && E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false && E.EmailId.EndsWith(domain2) == not));
            }
        }
        /// <summary>
        /// The second test compares EmailId length with domain3 turned into an Int32 in the local
        /// domain2, which stays 10 if the text does not convert. Example: domain3 10, not false,
        /// first rule 0 with 98: 98123 stays, having length 5, and 9812345678 goes, having length
        /// 10.
        /// </summary>
        private void FilterBothAndNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            // Converted once before the branches, so every lambda below captures the same number.
            int domain2 = 10;
            try
            {
                domain2 = Convert.ToInt32(domain3);
            }
            catch { }
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                // With both rules on length, first rule 7 and not true keep only EmailIds whose
                // length equals both numbers, so two different numbers give an empty result.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true && E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false && E.EmailId.Length.Equals(domain2) == not));
            }
        }
        /// <summary>
        /// OR counterpart of FilterNumberBothAnd: the first index goes through Fun.HelperOperator,
        /// the second picks the helper and its bool in the same way, but each helper keeps a
        /// message when either test holds.
        /// </summary>
        private void FilterNumberBothOr(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            NameOperator = Fun.HelperOperator(NameOperator);
            // MainWindow.EmailNumberFilter is cleared before the helper runs, so the OR result
            // replaces what the list held.
            MainWindow.EmailNumberFilter.Clear();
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
        /// Keeps a message when the first rule holds or when EmailId.Contains(domain2) equals not;
        /// with not false, every EmailId lacking domain2 passes whatever the first rule says.
        /// Example: first rule 0 with 98, second 5, not true: 9800000000 and 1500000000 stay,
        /// 1200000000 goes.
        /// </summary>
        private void FilterBothOrContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true || E.EmailId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false || E.EmailId.Contains(domain2) == not));
            }
        }
        /// <summary>
        /// Passes when the first rule holds or when EmailId equals domain2, for not true, or
        /// differs from it, for not false. With false only a message equal to domain2 can fail the
        /// second test, and it then stays only if the first rule holds.
        /// </summary>
        private void FilterBothOrEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true || E.EmailId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false || E.EmailId.Equals(domain2) == not));
            }
        }
        /// <summary>
        /// Passes when the first rule holds or when StartsWith(domain2) gives the result that not
        /// asks for.
        /// </summary>
        private void FilterBothOrBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true || E.EmailId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false || E.EmailId.StartsWith(domain2) == not));
            }
        }
        /// <summary>
        /// Passes when the first rule holds or when EmailId ends with domain2; as in the AND path,
        /// only true is passed here.
        /// </summary>
        private void FilterBothOrEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true || E.EmailId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false || E.EmailId.EndsWith(domain2) == not));
            }
        }
        /// <summary>
        /// Length form of the OR path: domain3 is converted into domain2, falling back to 10, and a
        /// message passes if the first rule holds or its length test matches not. Example: domain3
        /// 10, not true, first rule 3 with 98: 9812 stays by the first rule and 1234567890 by its
        /// length of 10.
        /// </summary>
        private void FilterBothOrNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            int domain2 = 10;
            try
            {
                domain2 = Convert.ToInt32(domain3);
            }
            catch { }
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == true || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == true || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Equals(domain) == false || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == true || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.EndsWith(domain) == true || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Contains(domain) == false || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.StartsWith(domain) == false || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == true || E.EmailId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.EmailId.Length.Equals(len) == false || E.EmailId.Length.Equals(domain2) == not));
            }
        }
        /// <summary>
        /// Turns off the shared FilterApplied flag and has AppsVariables.ClearContentFilter reset
        /// the Content settings; setting DialogResult closes the modal window.
        /// </summary>
        private void btnClearFilterContent_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.ClearContentFilter();
        }
        /// <summary>
        /// Runs on every path that closes this window, whether Close or a DialogResult assignment,
        /// and turns the application's main window back on.
        /// </summary>
        private void EmailFilterForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Application.Current.MainWindow.IsEnabled = true;
        }
        #endregion
    }
}
