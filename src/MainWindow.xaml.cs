/*
 * Drives the main window's extraction run: a start click builds skip lists, a pause-or-cancel
 * token and a case-insensitive regex, then runs every queued task at once on a background thread.
 * Each task walks its checked accounts and checked Outlook folders and narrows each folder's items
 * with Restrict filters for date, read state and message class. Each mail item then becomes
 * records for its sender, To, Cc and Bcc addresses and for addresses found in the body. MsgDetail
 * is handed to UpdateProgressToListView in batches and after each folder. Pause, resume and stop
 * act on the shared token and the stopProcess flag that every loop checks.
 */
using LINQtoCSV;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Office.Interop.Outlook;
using MsWPF.Models;
using MsWPF.Properties;
using Newtonsoft.Json;
using MimeKit;
using MimeKit.IO;
using System.Windows.Interop;
using System.IO.Compression;
using System.Windows.Controls.Ribbon;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Data;
using static System.Net.WebRequestMethods;
using Newtonsoft.Json.Linq;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Forms.VisualStyles;

namespace MsWPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region CORE

        #region START (ALL URLS)

        /// <summary>
        /// Refuses to start without tasks, offers to save existing results, then rebuilds the skip
        /// lists, creates a fresh token source and regex, and runs all tasks off the UI thread.
        /// Exceptions, cancellation included, are caught inside the background lambda, so
        /// EndProgress runs once every task has finished, been cancelled or failed; the error of a
        /// failed task is shown after it.
        /// </summary>
        private async void btnStartUrls_Click(object sender, RoutedEventArgs e)
        {
            // With no tasks there is nothing to scan. The user may open the add dialog, and this
            // click ends here either way, though AddNewTask can itself raise the start button's
            // click when auto start is checked.
            if (EmailAccounts.Count.Equals(0))
            {
                bool? ch = Fun.Alert("Add Task!", "Please add extraction task first..." + Environment.NewLine + "Do you want to add a task?", "YES").ShowDialog();
                if ((bool)ch)
                {
                    AddNewTask();
                }
                return;
            }
            // Existing results are offered for saving before a new run adds to them.
            if (EmailList.Count > 0)
            {
                bool? ch = Fun.Alert("Confirm Save!", "There are some data in email list!" + Environment.NewLine + "Do you want to save it? Press 'No' to clear data.", "YES").ShowDialog();
                if (ch == true)
                {
                    // Saving runs synchronously on the UI thread between ShowProgressBar and
                    // hiding the dialog, before the new run begins.
                    ShowProgressBar();
                    SaveCsvNow();
                    proDialog.Visibility = Visibility.Hidden;
                }
            }
            // Skip lists must be rebuilt before the workers start, because every message's subject
            // is checked against AppsVariables.lstRestrictedSubjects.
            GenerateRestrictedLists();
            StartProgress();
            // A new token source is made for each run. The pause and stop handlers act on this
            // field, so it must be assigned before the workers start.
            cts = new PauseOrCancelTokenSource();
            // Compiled once per run from RegExPattern, ignoring case, and shared by every task's
            // body scan.
            regex = new Regex(RegExPattern, RegexOptions.IgnoreCase);
            // Brings the window back to the front after the modal alerts.
            this.Activate();
            // Task.Run moves the Outlook COM work off the dispatcher thread, and awaiting it keeps
            // this handler suspended until all tasks end.
            string error = null;
            await Task.Run(async () =>
            {
                try
                {
                    await RunAllTasksAsync(cts.Token, EmailAccounts);
                }
                catch (OperationCanceledException)
                {
                }
                catch (System.Exception ex)
                {
                    error = ex.Message;
                }
            });

            // Runs after success, stop or failure alike; a failure is then shown to the user.
            EndProgress();
            if (error != null)
            {
                Fun.Alert("Extraction Failed!", error, "OK").ShowDialog();
            }

        }

        /// <summary>
        /// Starts one extraction per task at once and completes when all have ended. If any throw,
        /// awaiting WhenAll rethrows one of their exceptions to the catch in the start handler.
        /// </summary>
        private async Task RunAllTasksAsync(PauseOrCancelToken ct, List<EmailAccounts> Extractors)
        {
            await Task.WhenAll(Extractors.Select(ea => RunTaskAsync(ea, ct)).ToList());
        }

        /// <summary>
        /// Runs one task's extraction, then honours a pending pause and a cancellation before the
        /// task counts as finished for WhenAll.
        /// </summary>
        private async Task RunTaskAsync(EmailAccounts ea, PauseOrCancelToken ct)
        {
            await VerifyAndGetEmails(ea, ct);
            await ct.PauseIfRequested();
            ct.CancelIfRequested();
        }

        /// <summary>
        /// Fills the skip lists for e-mails and subjects from the text boxes.
        /// </summary>
        private void GenerateRestrictedLists()
        {
            // Both lists are cleared first so entries removed from the text boxes since the last
            // run no longer apply.
            AppsVariables.lstRestrictedEmails.Clear();
            AppsVariables.lstRestrictedSubjects.Clear();
            if (!string.IsNullOrEmpty(lstSkipEmails.Text))
            {
                // Entries are split on CRLF, bare LF or comma, with empty pieces dropped, so
                // "a,b\r\n\r\nc" gives a, b and c. Spaces around entries are kept, and e-mail
                // entries keep their case.
                foreach (string em in lstSkipEmails.Text.Split(new string[] { Environment.NewLine, "\n", "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    AppsVariables.lstRestrictedEmails.Add(em);
                }
            }
            if (!string.IsNullOrEmpty(lstSkipSubjects.Text))
            {
                foreach (string sub in lstSkipSubjects.Text.Split(new string[] { Environment.NewLine, "\n", "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Subjects are lowercased because the scan passes subject.ToLower() to
                    // IsSubjectAllowed, so both sides reach it in lower case.
                    AppsVariables.lstRestrictedSubjects.Add(sub.ToLower());
                }
            }
        }

        #endregion

        #region STOP (ALL URLS)

        /// <summary>
        /// Asks for confirmation, then signals every worker to stop through both the token and
        /// stopProcess.
        /// </summary>
        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            bool? ch = Fun.Alert("Confirm Stop!", "Do you want to stop extractor?", "YES").ShowDialog();
            if (ch == true)
            {
                // Nothing is stopped when no run is active. The check comes after the prompt, so
                // the prompt appears even when idle.
                if (IsProcessing == false)
                {
                    return;
                }
                if (cts != null)
                {
                    // A paused token is resumed before cancelling, so workers waiting in
                    // PauseIfRequested can reach the CancelIfRequested call that follows every
                    // pause check. The label is reset to match.
                    if (cts.IsPaused() == true)
                    {
                        btnPauseResume.Label = "Pause";
                        cts.Resume();
                    }

                    cts.Cancel();
                }

                // stopProcess is read by the account, folder, message and To-recipient loops, so
                // they break even where no token check lies in between.
                stopProcess = true;
                IsProcessing = false;
                // TaskCancellingOrPausing makes UpdateProgress show the progress dialog in place
                // of the inline bar.
                TaskCancellingOrPausing = true;
                UpdateProgress("Stoping all open processes...", "Please wait...");

            }

        }

        #endregion

        #region PAUSE (ALL URLS)

        /// <summary>
        /// Click event to toggle pausing and resuming the extraction.
        /// </summary>        
        private void btnPauseResume_Click(object sender, RoutedEventArgs e)
        {
            // The button's label holds the pause state: "Resume" means paused, and anything else
            // means running.
            if (btnPauseResume.Label == "Resume")
            {
                // Resuming restarts the timer and stopwatch that were stopped on pause, disables
                // saving again and returns the progress bar to indeterminate.
                cts.Resume();
                timer.Start();
                Stop_Watch.Start();
                btnPauseResume.Label = "Pause";
                grpSave.IsEnabled = false;
                // Clearing TaskCancellingOrPausing before UpdateProgress hides the dialog again,
                // unless the user opened it by double-clicking the inline bar.
                TaskCancellingOrPausing = false;
                IsProcessing = true;
                proDialog.pbStatus.IsIndeterminate = true;
                proDialog.btnProg.Visibility = Visibility.Collapsed;
                UpdateProgress("Resuming all paused processes...", "Please wait...");


            }
            else
            {
                bool? ch = Fun.Alert("Confirm Pause!", "Do you want to pause extractor?", "YES").ShowDialog();
                if (ch == true)
                {
                    // Pausing is refused when no run is active. The check follows the prompt.
                    if (IsProcessing == false)
                    {
                        return;
                    }

                    // The token holds the workers at their next PauseIfRequested, and the clocks
                    // stop so the paused time is not counted.
                    cts.Pause();
                    timer.Stop();
                    Stop_Watch.Stop();
                    btnPauseResume.Label = "Resume";
                    // Saving is enabled only while paused, so results can be written mid-run.
                    // IsProcessing stays true so Stop still works on a paused run.
                    grpSave.IsEnabled = true;
                    btnPauseResume.IsChecked = true;
                    IsProcessing = true;
                    stopProcess = false;
                    TaskCancellingOrPausing = true;
                    proDialog.pbStatus.IsIndeterminate = false;
                    UpdateProgress("Process is paused...", "Please wait...");
                }
            }
        }

        #endregion

        #region UPDATE UI (COMMON)

        /// <summary>
        /// Puts the title and the status text (passed as fileName) into the progress dialog and
        /// picks where progress shows: the dialog while pausing or stopping, or after the user
        /// opened it, and the inline bar otherwise. With OpenProgButton set, the dialog's button
        /// replaces its progress bar.
        /// </summary>
        void UpdateProgress(string fileName, string title, bool OpenProgButton = false)
        {
            proDialog.Title = title;
            proDialog.lblProStatus.Text = fileName;
            proDialog.pbStatus.Visibility = Visibility.Visible;
            if (TaskCancellingOrPausing || OpenProDialog)
            {
                proDialog.Visibility = Visibility.Visible;
                pbCalculationProgress.Visibility = Visibility.Collapsed;
            }
            else
            {
                proDialog.Visibility = Visibility.Hidden;
                pbCalculationProgress.Visibility = Visibility.Visible;

            }

            if (OpenProgButton)
            {
                proDialog.btnProg.Visibility = Visibility.Visible;
                proDialog.pbStatus.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region POST FETCH (COMMON)

        /// <summary>
        /// Loads saved psts from the settings.
        /// </summary>
        void LoadPsts()
        {
            // With no saved data the current lists are left untouched.
            if (string.IsNullOrEmpty(Settings.Default.UserInfos))
            {
                return;
            }
            // The whole deserialized object is kept in _psts, _pst is emptied, and _pstes is
            // rebuilt with new PstInfos that copy just name and path from each saved entry.
            Psts obj = JsonConvert.DeserializeObject<Psts>(Settings.Default.UserInfos);
            _psts = obj;
            _pstes.Clear(); _pst.Clear();
            foreach (PstInfos s in obj.UserPsts.UI)
            {
                _pstes.Add(new PstInfos { name = s.name, path = s.path });
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Accounts

        /// <summary>
        /// Opens the dialog to add a new extraction task.
        /// </summary>        
        private void btnAddAccount_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves two menu items: btnAddAccount sets AddPst false, and any other
            // sender sets it true. The sender must be a RibbonMenuItem for the cast to succeed.
            EditAccount = false;
            if (((RibbonMenuItem)sender).Name.Equals("btnAddAccount")) { AddPst = false; }
            else { AddPst = true; }
            AddNewTask();
        }

        /// <summary>
        /// Shows the add task dialog and refreshes the task list.
        /// </summary>        
        private void AddNewTask()
        {
            EditAccount = false;
            AccountConnection accountConnectionDialog = new AccountConnection()
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Title = "Add Task",
                Owner = this
            };

            // The UI is refreshed only when the dialog returns true and at least one task exists
            // afterwards.
            var result = accountConnectionDialog.ShowDialog();
            if (result == true)
            {
                if (EmailAccounts.Count > 0)
                {
                    RefreshTaskList();

                    // With auto start checked, raising btnStart's Click event runs the start
                    // handler as if the button were pressed, so extraction begins right away.
                    if (ChkAutoStart.IsChecked == true)
                    {
                        btnStart.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the tasks and enables the menus that need one.
        /// </summary>
        private void RefreshTaskList()
        {
            // EmailAccounts is a List, which raises no change notifications, so the list
            // is rebound and its default view refreshed to show tasks added by the dialog.
            lstAccounts.ItemsSource = EmailAccounts;
            AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
            AccountView.Refresh();
            lblConnectedMails.Text = "TASK LIST : " + EmailAccounts.Count.ToString();
            lblTotalFiles.Content = EmailAccounts.Count.ToString();
            btnClearAccountsMenu.IsEnabled = true;
            mnuClearFiles.IsEnabled = true;
            mnuEditAccount.IsEnabled = true;
        }

        /// <summary>
        /// Removes the selected task.
        /// </summary>     
        private void btnClearSelected_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedAccounts();
        }

        /// <summary>
        /// Deletes the task selected in the task list.
        /// </summary>        
        private void DeleteSelectedAccounts()
        {
            if (IsProcessing)
            {
                return;
            }
            if (EmailAccounts.Count == 0 || lstAccounts.SelectedItems.Count == 0)
            {
                return;
            }
            // Only the first selected task is taken, even when several are selected. Nothing
            // happens during a run or when nothing is selected.
            selectedEmailAccount = lstAccounts.SelectedItems[0] as EmailAccounts;
            if (selectedEmailAccount == null)
            {
                return;
            }
            bool? ch = Fun.Alert("Confirm Remove!", "Do you want to remove selected tasks?", "YES").ShowDialog();
            if (ch == true)
            {
                if (selectedEmailAccount == null) { return; }
                EmailAccounts.Remove(selectedEmailAccount);
                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                // Once the list is empty, the clear and edit menus are disabled.
                if (EmailAccounts.Count == 0)
                {
                    mnuClearFiles.IsEnabled = false;
                    btnClearAccountsMenu.IsEnabled = false;
                    mnuEditAccount.IsEnabled = false;
                }
                lblConnectedMails.Text = "TASK LIST : " + EmailAccounts.Count;
                lblTotalFiles.Content = EmailAccounts.Count;
            }
        }

        /// <summary>
        /// Deletes all of the tasks in the task list.
        /// </summary>        
        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            DeleteAllAccounts();
        }

        /// <summary>
        /// Deletes all of the tasks in the task list.
        /// </summary>        
        private void DeleteAllAccounts()
        {
            bool? ch = Fun.Alert("Confirm Remove!", "Do you want to remove all tasks?", "YES").ShowDialog();
            if (ch == true)
            {
                RemovedAccounts = new List<EmailAccounts>(EmailAccounts);
                EmailAccounts.Clear();
                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                btnClearAccountsMenu.IsEnabled = false;
                mnuClearFiles.IsEnabled = false;
                // Clearing all tasks enables btnUndoClear and disables the menus that need a task.
                btnUndoClear.IsEnabled = true;
                mnuEditAccount.IsEnabled = false;
                lblConnectedMails.Text = "TASK LIST : " + EmailAccounts.Count;
                lblTotalFiles.Content = EmailAccounts.Count;
            }

        }

        #endregion

        #region Click Events

        #region Activation

        /// <summary>
        /// Auto save is tied to registration. An unregistered copy shows the alert and calls
        /// AppRegister, and the box is unchecked after AppRegister returns in every case.
        /// </summary>
        private void ChkAutoSave_Checked(object sender, RoutedEventArgs e)
        {
            if (!Settings.Default.Registered)
            {
                Fun.Alert("Register App!", "To unlock auto save option register your app.", "OK").ShowDialog();
                AppRegister();
                ChkAutoSave.IsChecked = false;
            }
        }

        /// <summary>
        /// The URI is opened with the shell's default handler, and marking the event handled keeps
        /// WPF from navigating itself.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Sets OpenProDialog so later UpdateProgress calls show the full dialog in place of the
        /// inline bar.
        /// </summary>
        private void pbCalculationProgress_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenProDialog = true;
        }

        #endregion

        #region FETCH EMAIL

        /// <summary>
        /// Runs one task on a worker thread. For each checked account and folder it filters the
        /// folder's items, copies each mail item's fields into per-message fields, and adds records
        /// for each selected address source. The counters ctr (items found), i (items processed)
        /// and fCtr (items since the last flush) span every folder of the task, so the status shows
        /// running totals. It returns "Completed" when the loop ends normally.
        /// </summary>
        private async Task<string> VerifyAndGetEmails(EmailAccounts ea, PauseOrCancelToken ct)
        {


            await Task.Run(async () =>
            {
                UpdateStatus(ea, "Connecting : It will start soon...");
                int ctr = 0; int i = 0; int fCtr = 0;
                // body holds the body text for the regex scan. It stays "NA" unless ea.Body or
                // ea.FetchBounced is set, and "NA" has no @, so no body matches are made without it.
                string body = "NA";
                // The mail being read; its records share these values. They are this task's own,
                // because the tasks run at once.
                string uId = "", subject = "NA", sender = "NA", from = "NA", time = "NA";
                string AttachDesc = "", AttachFile = "", AttachExt = "", AttachClip = "";
                int AttachCount = 0, aCtr = 1;
                List<AttachmentInfo> AttachList = new List<AttachmentInfo>();
                bool AttachAdded = true;

                foreach (Account acc in ea.Accounts)
                {
                    // Pause and cancel are honoured before each account, each folder and each
                    // message, and stopProcess breaks the loops even where the token is not
                    // checked.
                    await ct.PauseIfRequested();
                    ct.CancelIfRequested();

                    if (stopProcess)
                    {
                        break;
                    }
                    if (acc.IsChecked == false)
                    {
                        continue;
                    }
                    foreach (Folders Folder in acc.Folders)
                    {
                        await ct.PauseIfRequested();
                        ct.CancelIfRequested();

                        if (stopProcess)
                        {
                            break;
                        }
                        if (Folder.IsChecked == false)
                        {
                            continue;
                        }
                        // Folders with no Outlook folder object are skipped.
                        Microsoft.Office.Interop.Outlook.Folder eFolder = Folder.OutlookItem;
                        if (eFolder == null) { continue; }
                        string mailBox = eFolder.Name;
                        UpdateStatus(ea, "Parsing : " + mailBox + " » it may take few mins");

                        try
                        {
                            // Missing or empty item collections are skipped before any filter is
                            // built.
                            Microsoft.Office.Interop.Outlook.Items oItems = eFolder.Items;
                            if (oItems == null)
                            {
                                continue;
                            }
                            if (oItems.Count == 0)
                            {
                                continue;
                            }
                            string searchMessage = "";
                            // Adding one day to EndDate makes the whole end date count. For a
                            // range from the 1st to the 5th, the query keeps items received after
                            // the start of the 1st and before the start of the 6th.
                            if (ea.CustomDate) { searchMessage = CreateSearchQuery(ea.StartDate, ea.EndDate.AddDays(1), "MM/dd/yyyy"); }
                            if (searchMessage != "") { oItems = oItems.Restrict(searchMessage); }
                            // If the month-first query finds nothing, the day-first form is tried
                            // on the folder's full Items, so dates read in the other order can
                            // still match. The read-state and class filters below then apply to
                            // that result.
                            if (oItems.Count == 0 && ea.CustomDate)
                            {
                                searchMessage = CreateSearchQuery(ea.StartDate, ea.EndDate.AddDays(1), "dd/MM/yyyy");
                                oItems = eFolder.Items.Restrict(searchMessage);
                            }
                            // Each Restrict narrows the collection from the step before, so the
                            // read-state conditions stack on the date filter. ea.Flag is tested by
                            // substring.
                            if (ea.Flag.Contains("Seen"))
                            {
                                oItems = oItems.Restrict("[Unread]=false");
                            }
                            if (ea.Flag.Contains("Unseen"))
                            {
                                oItems = oItems.Restrict("[Unread]=true");
                            }

                            try
                            {
                                // When headers, body or bounce scanning is requested, only items
                                // of class IPM.Note are kept, and a folder with none left is
                                // skipped.
                                if (ea.FetchHeader | ea.Body | ea.FetchBounced)
                                {
                                    searchMessage = "[MessageClass] = 'IPM.Note'";
                                    oItems = oItems.Restrict(searchMessage);
                                    if (oItems.Count == 0) { continue; }
                                }
                                // ctr is the count after all filters and grows folder by folder.
                                // OfType then drops any items that are not MailItem, so i can
                                // finish below ctr.
                                ctr += oItems.Count;
                                // Copying to a List fixes the set of messages before the loop
                                // starts awaiting and adding records.
                                List<MailItem> mailItems = oItems.OfType<MailItem>().ToList();
                                foreach (MailItem Message in mailItems)
                                {

                                    await ct.PauseIfRequested();
                                    ct.CancelIfRequested();

                                    if (stopProcess)
                                    {
                                        break;
                                    }

                                    // oCtr is a window field that keeps counting across folders
                                    // and tasks. Its value becomes the message's uId, shared by
                                    // every record made from that message; the tasks count it
                                    // up at once, so each takes its own value in one step.
                                    uId = System.Threading.Interlocked.Increment(ref oCtr).ToString();
                                    i++;
                                    fCtr++;
                                    // Per-message fields are reset so values from the previous
                                    // message don't carry into this one's records.
                                    MailItem main = null; AttachDesc = "";
                                    subject = "NA"; sender = "NA"; from = "NA";
                                    time = "NA"; body = "NA";

                                    try
                                    {

                                        #region SUBJECT


                                        if (Message.Subject != null)
                                        {
                                            subject = Message.Subject;
                                            // When IsSubjectAllowed returns false for the
                                            // lowercased subject, the message is skipped and no
                                            // record is made from it. A null subject stays "NA"
                                            // and bypasses the check.
                                            if (!IsSubjectAllowed(subject.ToLower(), AppsVariables.lstRestrictedSubjects))
                                            {
                                                continue;
                                            }
                                        }

                                        #endregion
                                        #region DATE/TIME

                                        // ReceivedTime is turned into text with the current
                                        // culture's default date-time format.
                                        time = Message.ReceivedTime.ToString();

                                        #endregion

                                        #region FROM

                                        // from stays "NA" when there is no sender address, and
                                        // since "NA" has no @, no From record is made.
                                        if (!string.IsNullOrEmpty(Message.SenderEmailAddress))
                                        {
                                            from = Message.SenderEmailAddress;
                                            if (!string.IsNullOrEmpty(Message.SenderName))
                                            {
                                                sender = Message.SenderName;
                                                // When the display name just repeats the address,
                                                // the part before the @ is used as the name.
                                                if (Message.SenderName == Message.SenderEmailAddress)
                                                {
                                                    sender = Message.SenderEmailAddress.Split('@')[0];
                                                }
                                            }

                                        }

                                        #endregion

                                        #region BODY

                                        if ((ea.Body || ea.FetchBounced) && !string.IsNullOrEmpty(Message.Body))
                                        {
                                            body = Message.Body;
                                        }

                                        #endregion

                                        #region ATTACHMENT

                                        // Attachment fields are reset for each message.
                                        // AttachAdded true means no attachments are waiting; it
                                        // turns false when the message has any, so the From record
                                        // carries them.
                                        if (ea.FetchAttachment)
                                        {
                                            AttachCount = 0;
                                            AttachFile = "";
                                            AttachExt = "";
                                            aCtr = 1;
                                            AttachClip = ""; AttachList.Clear(); AttachAdded = true;
                                            // main keeps the MailItem for the records, and
                                            // AttachDesc "View" marks this message's From record
                                            // whenever attachment fetching is on.
                                            main = Message;
                                            AttachDesc = "View";
                                            if (Message.Attachments.Count > 0)
                                            {
                                                AttachAdded = false;
                                                AttachCount = Message.Attachments.Count;
                                                AttachClip = _imgAttach;
                                                foreach (Attachment attachment in Message.Attachments)
                                                {
                                                    try
                                                    {
                                                        string fullFilePath = AutoSaveDirAttachments + attachment.FileName;
                                                        string unit = " MB";
                                                        // Size is in bytes and shown in MB to two places, or
                                                        // in whole KB when under 1 MB. For example,
                                                        // 2,621,440 bytes gives 2.5 MB, while 524,288 bytes
                                                        // gives 0.5 MB and so becomes 512 KB.
                                                        double totalsize = Math.Round(attachment.Size / 1024f / 1024f, 2);
                                                        if (totalsize < 1)
                                                        {
                                                            totalsize = Math.Round(attachment.Size / 1024f, 0);
                                                            unit = " KB";
                                                        }

                                                        // Ids count from 1 within each message. The icon
                                                        // path uses the extension without its dot, so
                                                        // "a.pdf" maps to /Assets/new/files/pdf.png.
                                                        AttachList.Add(new AttachmentInfo()
                                                        {
                                                            Id = aCtr++,
                                                            Icon = "/Assets/new/files/" + Path.GetExtension(attachment.FileName).Replace(".", "") + ".png",
                                                            Name = attachment.FileName,
                                                            attachment = attachment,
                                                            Action = "Download",
                                                            Size = (totalsize + unit)
                                                        });
                                                        // Extensions and names build up as comma-separated
                                                        // lists with a trailing comma, such as ".pdf,.png,".
                                                        // A failing attachment is skipped and the rest
                                                        // continue.
                                                        AttachExt = AttachExt + Path.GetExtension(attachment.FileName) + ",";
                                                        AttachFile = AttachFile + attachment.FileName + ",";
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }

                                        #endregion

                                    }
                                    catch { }

                                    #region ADD FROM EMAILS


                                    // The From record is made only when ea.From is set and the
                                    // sender address has an @. It also carries the message's first
                                    // recipient.
                                    if (ea.From && from.Contains("@"))
                                    {

                                        string toaddress = "NA";
                                        string toname = "NA";
                                        try
                                        {
                                            if (Message.Recipients != null)
                                            {
                                                // Both branches break, so only the first recipient
                                                // is read. When its trimmed, apostrophe-free name
                                                // equals its address, the part before the @ is used;
                                                // otherwise the untrimmed name is kept.
                                                foreach (Recipient recipient in Message.Recipients)
                                                {
                                                    toaddress = recipient.Address;
                                                    toname = recipient.Name.Trim().Replace("'", "");
                                                    if (toaddress == toname)
                                                    {
                                                        toname = toaddress.Split('@')[0];
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        toname = recipient.Name;
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                        catch { }

                                        string[] addressParts = from.Split('@');
                                        // With attachments pending, the From record is made with
                                        // the attachment list, and AttachAdded is set so the list
                                        // is attached only once.
                                        if (!AttachAdded && ea.FetchAttachment)
                                        {
                                            AttachAdded = true;
                                            AddRecordWithAttachment(from, subject, toname, addressParts[0].ToLower(), addressParts[1].ToLower(), "From", mailBox, ea.Profile, acc.Name, time, AttachDesc, AttachClip, AttachExt, AttachFile, AttachCount, AttachList, uId, body, main, toaddress, sender);
                                        }
                                        else
                                        {
                                            // Otherwise a plain record is added with AttachDesc
                                            // and an attachment count of 0.
                                            AddRecord(from, subject, toname, addressParts[0].ToLower(), addressParts[1].ToLower(), "From", mailBox, ea.Profile, acc.Name, time, uId, body, main, AttachDesc, 0, toaddress, sender);
                                        }
                                    }

                                    #endregion

                                    #region ADD TO EMAILS

                                    // Each recipient whose address has an @ gets its own To
                                    // record, and recipients without one are passed over.
                                    if (ea.To)
                                    {
                                        try
                                        {
                                            string recipientName = "NA";
                                            foreach (Recipient r in Message.Recipients)
                                            {
                                                if (stopProcess)
                                                {
                                                    break;
                                                }

                                                if (r.Address.Contains("@"))
                                                {
                                                    try
                                                    {
                                                        recipientName = "NA";
                                                        if (!string.IsNullOrEmpty(r.Name))
                                                        {
                                                            recipientName = r.Name.Trim().Replace("'", "");
                                                            // As for the sender, a name that just repeats the
                                                            // address is replaced by the part before the @.
                                                            if (recipientName == r.Address)
                                                            {
                                                                recipientName = r.Address.Split('@')[0];
                                                            }
                                                        }
                                                    }
                                                    catch { }

                                                    string[] addressParts = r.Address.Split('@');
                                                    AddRecord(r.Address, subject, sender, addressParts[0].ToLower(), addressParts[1].ToLower(), "To", mailBox, ea.Profile, acc.Name, time, uId, body, main, "", 0, from, recipientName);
                                                }
                                            }

                                        }
                                        catch { }
                                    }

                                    #endregion

                                    #region ADD CC EMAILS

                                    if (ea.Cc)
                                    {
                                        try
                                        {
                                            if (!string.IsNullOrEmpty(Message.CC))
                                            {
                                                // A list with ';' has its apostrophes removed and is
                                                // split, keeping only pieces with an @. A value with
                                                // no ';' is taken whole, apostrophes included.
                                                if (Message.CC.Contains(";"))
                                                {
                                                    foreach (string em in Message.CC.Replace("'", "").Split(';'))
                                                    {
                                                        if (em.Contains("@"))
                                                        {
                                                            string[] addressParts = em.Split('@');
                                                            // Cc records pass "NA" for the body and null for the
                                                            // message, so they carry no body text or MailItem.
                                                            AddRecord(em, subject, sender, addressParts[0].ToLower(), addressParts[1].ToLower(), "Cc", mailBox, ea.Profile, acc.Name, time, uId, "NA", null, "", 0, from);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    string ccAddress = Message.CC;
                                                    if (ccAddress.Contains("@"))
                                                    {
                                                        string[] addressParts = ccAddress.Split('@');
                                                        AddRecord(ccAddress, subject, sender, addressParts[0].ToLower(), addressParts[1].ToLower(), "Cc", mailBox, ea.Profile, acc.Name, time, uId, "NA", null, "", 0, from);
                                                    }
                                                }
                                            }
                                        }
                                        catch { }
                                    }

                                    #endregion

                                    #region ADD BCC EMAILS

                                    // Bcc follows the Cc rules exactly, with "Bcc" as the source.
                                    if (ea.Bcc)
                                    {
                                        try
                                        {
                                            if (!string.IsNullOrEmpty(Message.BCC))
                                            {
                                                if (Message.BCC.Contains(";"))
                                                {
                                                    foreach (string em in Message.BCC.Replace("'", "").Split(';'))
                                                    {
                                                        if (em.Contains("@"))
                                                        {
                                                            string[] addressParts = em.Split('@');
                                                            AddRecord(em, subject, sender, addressParts[0].ToLower(), addressParts[1].ToLower(), "Bcc", mailBox, ea.Profile, acc.Name, time, uId, "NA", null, "", 0, from);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    string bccAddress = Message.BCC;
                                                    if (bccAddress.Contains("@"))
                                                    {
                                                        string[] addressParts = bccAddress.Split('@');
                                                        AddRecord(bccAddress, subject, sender, addressParts[0].ToLower(), addressParts[1].ToLower(), "Bcc", mailBox, ea.Profile, acc.Name, time, uId, "NA", null, "", 0, from);
                                                    }
                                                }
                                            }
                                        }
                                        catch { }
                                    }

                                    #endregion

                                    #region ADD EMAILS THROUGH REGEX

                                    // Body addresses come from the shared regex, and each match
                                    // becomes a Body record, one per occurrence. Duplicates are
                                    // not filtered here; ea.FetchDupes is passed to
                                    // UpdateProgressToListView.
                                    if (ea.Body || ea.FetchBounced)
                                    {
                                        try
                                        {
                                            if (body.Contains("@"))
                                            {
                                                // Each match is split at the @ into user and domain
                                                // for the record's lowercase columns.
                                                foreach (string key in regex.Matches(body).Cast<Match>().Select(m => m.Value))
                                                {
                                                    string[] addressParts = key.Split('@');
                                                    AddRecord(key, subject, sender, addressParts[0].ToLower(), addressParts[1].ToLower(), "Body", mailBox, ea.Profile, acc.Name, time, uId, "NA", null, "", 0, from);
                                                }
                                            }
                                        }
                                        catch { }

                                    }

                                    #endregion


                                    // The status shows running totals, such as "Parsing : Inbox »
                                    // 120 / 500".
                                    UpdateStatus(ea, "Parsing : " + mailBox + " » " + i + " / " + ctr);
                                    // Every 379 processed messages the collected records are
                                    // pushed to the list view, so it updates during long folders.
                                    // fCtr runs across folders and resets only here.
                                    if (fCtr == 379)
                                    {
                                        fCtr = 0;
                                        await UpdateProgressToListView(MsgDetail, ea.FetchDupes);
                                    }
                                }
                                // Another flush after each folder picks up whatever the batch
                                // count left over.
                                await UpdateProgressToListView(MsgDetail, ea.FetchDupes);
                                UpdateStatus(ea, "Parsing : " + mailBox + " » " + i + " / " + ctr);

                                // Records made with attachments keep references to this message's
                                // MailItem and Attachment objects, so the Items wrapper and the
                                // mail items are released only when attachments were not fetched.
                                if (!ea.FetchAttachment)
                                {
                                    DisposeMailItems(oItems, mailItems);
                                }

                            }
                            catch (System.Exception Ex)
                            {
                                // A failure inside a folder flushes what was gathered and marks
                                // the task Aborted with the folder name, counts and error text.
                                // The loop then moves on to the next folder.
                                await UpdateProgressToListView(MsgDetail, ea.FetchDupes);
                                UpdateStatus(ea, "Aborted : @ " + mailBox + " » " + i + " / " + ctr, false, false, Ex.Message);
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                // A final flush and status mark the end of the task, after a stop as well.
                await UpdateProgressToListView(MsgDetail, ea.FetchDupes);
                UpdateStatus(ea, "Extraction Completed.");

            });

            return "Completed";
        }

        /// <summary>
        /// Builds an Outlook Restrict filter with a strictly-greater and a strictly-less bound on
        /// ReceivedTime, with both dates written in the given format. Both dates must have values.
        /// </summary>
        string CreateSearchQuery(DateTime? start, DateTime? end, string format)
        {
            string fromCondition = "[ReceivedTime] > '" + start.Value.ToString(format) + "'";
            string toCondition = "[ReceivedTime] < '" + end.Value.ToString(format) + "'";
            return fromCondition + " AND " + toCondition;
        }

        /// <summary>
        /// Releases the Items COM wrapper and the MailItem objects, and empties the list. Nulling
        /// the parameters affects only these local copies.
        /// </summary>
        void DisposeMailItems(Items oImpItems, List<MailItem> mailImpItems)
        {
            if (oImpItems != null)
            {
                Marshal.ReleaseComObject(oImpItems);
                oImpItems = null;
            }
            if (mailImpItems != null)
            {
                foreach (MailItem mailItem in mailImpItems)
                {
                    Marshal.ReleaseComObject(mailItem);
                }
                mailImpItems.Clear();
                mailImpItems = null;
            }
        }

        #endregion

        #region Save Clicks

        /// <summary>
        /// Opens the dashboard URL with the shell's default handler.
        /// </summary>
        private void btnManage_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(AppsVariables.UserDashboardUrl);
        }

        private void mnuSaveMenu_Click(object sender, RoutedEventArgs e)
        {
            ShowProgressBar();
            SaveCsvNow();
            proDialog.Visibility = Visibility.Hidden;
        }

        private void ChkSaveOnlyItems_Checked(object sender, RoutedEventArgs e)
        {
            SaveAllColumns = true;
        }

        private void ChkSaveOnlyItems_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveAllColumns = false;
        }

        #endregion

        #region Top Bar

        private void mnuSendProblem_Click(object sender, RoutedEventArgs e)
        {
            AppContact("Issue");
        }

        /// <summary>
        /// An empty SupportUrl setting is refilled from its declared default value before the link
        /// opens, so later clicks use the stored value directly.
        /// </summary>
        private void mnuHelp_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Settings.Default.SupportUrl))
            {
                Settings.Default.SupportUrl = Settings.Default.Properties["SupportUrl"].DefaultValue.ToString();
            }
            Process.Start(Settings.Default.SupportUrl);
        }
        /// <summary>
        /// The folder opens only when the save-file box has text and AutoSaveDir exists. The box's
        /// text itself is not used as the path.
        /// </summary>
        private void TxtSaveFile_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(TxtSaveFile.Text) || !Directory.Exists(AutoSaveDir))
            {
                return;
            }
            Process.Start(AutoSaveDir);
        }

        #endregion

        #endregion
    }
}
