using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using LINQtoCSV;
using MsWPF.Dialogs;
using MsWPF.Models;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MsWPF
{
    /// <summary>
    /// The main window's state and the helpers that the extraction, the task list and saving call.
    /// </summary>
    public partial class MainWindow
    {
        #region Fields

        // Tasks and results, shared with the add-task and filter dialogs.
        public static List<EmailAccounts> EmailAccounts = new List<EmailAccounts>();
        public static List<MessageRecords> EmailList = new List<MessageRecords>();
        public static List<MessageRecords> EmailNumberFilter = new List<MessageRecords>();
        public static List<EmailDomainStats> EmailDomainFilter = new List<EmailDomainStats>();
        public static List<EmailUserStats> EmailUserFilter = new List<EmailUserStats>();
        public static bool FilterApplied;
        public static int FilterCount;

        // Read by the add-task dialog: edit or add, Outlook account or PST file, the task to edit,
        // and the remembered PST files.
        public static bool EditAccount;
        public static bool AddPst;
        public static EmailAccounts selectedEmailAccount;
        public static Psts _psts = new Psts();
        public static List<PstInfos> _pstes = new List<PstInfos>();
        public static List<PstInfos> _pst = new List<PstInfos>();

        ProgressDialog proDialog;
        PauseOrCancelTokenSource cts;
        Regex regex;
        const string RegExPattern = @"[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}";
        bool IsProcessing;
        bool stopProcess;
        bool TaskCancellingOrPausing;
        bool OpenProDialog;
        DispatcherTimer timer;
        Stopwatch Stop_Watch;
        ICollectionView AccountView;
        // The tasks that Remove all took away, for Undo.
        List<EmailAccounts> RemovedAccounts = new List<EmailAccounts>();
        bool SaveAllColumns;
        string AutoSaveDir;
        string AutoSaveDirAttachments;

        // Counts the mails of every task; each mail's count is its uId.
        int oCtr;
        string _imgAttach = "Attached";

        // Records waiting for the results list; every task adds to it at once.
        ConcurrentQueue<MessageRecords> MsgDetail = new ConcurrentQueue<MessageRecords>();

        #endregion

        public MainWindow()
        {
            InitializeComponent();
            proDialog = new ProgressDialog();
            proDialog.btnProg.Click += btnProg_Click;
            Loaded += (s, e) => proDialog.Owner = this;
            timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += timer_Tick;
            Stop_Watch = new Stopwatch();
            lstAccounts.ItemsSource = EmailAccounts;
            lstEmails.ItemsSource = EmailList;
            AutoSaveDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MsWPF") + Path.DirectorySeparatorChar;
            AutoSaveDirAttachments = Path.Combine(AutoSaveDir, "Attachments") + Path.DirectorySeparatorChar;
            LoadPsts();
        }

        #region Records

        /// <summary>
        /// Queues the record of an address found in a mail, with no attachments.
        /// </summary>
        void AddRecord(string email, string subject, string contactName, string user, string domain, string source, string folder, string profile, string account, string time, string uId, string body, Outlook.MailItem mailItem, string attachDesc, int attachCount, string contactEmail, string name = "NA")
        {
            AddRecordWithAttachment(email, subject, contactName, user, domain, source, folder, profile, account, time, attachDesc, "", "", "", attachCount, null, uId, body, mailItem, contactEmail, name);
        }

        /// <summary>
        /// Queues the record of an address found in a mail. An address that contains an entry of
        /// the e-mail skip list is not queued. The attachment list is copied, because the caller
        /// clears its list for the next mail.
        /// </summary>
        void AddRecordWithAttachment(string email, string subject, string contactName, string user, string domain, string source, string folder, string profile, string account, string time, string attachDesc, string attachClip, string attachExt, string attachFile, int attachCount, List<AttachmentInfo> attachList, string uId, string body, Outlook.MailItem mailItem, string contactEmail, string name)
        {
            if (AppsVariables.lstRestrictedEmails.Any(r => email.Contains(r)))
            {
                return;
            }
            MsgDetail.Enqueue(new MessageRecords
            {
                EmailId = email,
                Name = name,
                Subject = subject,
                ContactName = contactName,
                ContactEmail = contactEmail,
                User = user,
                Domain = domain,
                Source = source,
                Folder = folder,
                Profile = profile,
                Account = account,
                ReceivedTime = time,
                UId = uId,
                Body = body,
                MailItem = mailItem,
                AttachDesc = attachDesc,
                AttachClip = attachClip,
                AttachExt = attachExt,
                AttachFile = attachFile,
                AttachCount = attachCount,
                AttachList = attachList?.ToList()
            });
        }

        /// <summary>
        /// False when the subject contains an entry of the list, so the caller skips the mail.
        /// </summary>
        bool IsSubjectAllowed(string subject, List<string> restricted)
        {
            return !restricted.Any(r => subject.Contains(r));
        }

        /// <summary>
        /// On the UI thread, moves the queued records into EmailList. Without fetchDupes an address
        /// already in the list, in any case, is dropped.
        /// </summary>
        Task UpdateProgressToListView(ConcurrentQueue<MessageRecords> records, bool fetchDupes)
        {
            return Dispatcher.InvokeAsync(() =>
            {
                HashSet<string> found = new HashSet<string>(EmailList.Select(r => r.EmailId), StringComparer.OrdinalIgnoreCase);
                while (records.TryDequeue(out MessageRecords record))
                {
                    if (found.Add(record.EmailId) || fetchDupes)
                    {
                        EmailList.Add(record);
                    }
                }
                ShowFilterResult();
            }).Task;
        }

        #endregion

        #region Filters

        private void btnEmailFilter_Click(object sender, RoutedEventArgs e)
        {
            ShowFilterDialog(new EmailFilterDialog());
        }

        private void btnSubjectFilter_Click(object sender, RoutedEventArgs e)
        {
            ShowFilterDialog(new SubjectFilterDialog());
        }

        private void btnDateFilter_Click(object sender, RoutedEventArgs e)
        {
            ShowFilterDialog(new DateFilterDialog());
        }

        /// <summary>
        /// Shows a filter dialog modally over the disabled window (its Closing handler enables the
        /// window again) and shows what it applied or cleared.
        /// </summary>
        void ShowFilterDialog(Window dialog)
        {
            IsEnabled = false;
            dialog.Owner = this;
            if (dialog.ShowDialog() == true)
            {
                ShowFilterResult();
            }
        }

        /// <summary>
        /// Shows in the results list the records of the filter in effect: the checked domains or
        /// users of the Email filter, or the records of the content, subject or date filter; with
        /// no filter applied, all records.
        /// </summary>
        void ShowFilterResult()
        {
            List<MessageRecords> shown = EmailList;
            if (FilterApplied && AppsVariables.filterDomain)
            {
                HashSet<string> domains = new HashSet<string>(EmailDomainFilter.Where(d => d.Checked).Select(d => d.Domain));
                shown = EmailList.Where(r => domains.Contains(r.Domain)).ToList();
            }
            else if (FilterApplied && AppsVariables.filterUser)
            {
                HashSet<string> users = new HashSet<string>(EmailUserFilter.Where(u => u.Checked).Select(u => u.User));
                shown = EmailList.Where(r => users.Contains(r.User)).ToList();
            }
            else if (FilterApplied && AppsVariables.filterContent)
            {
                shown = EmailNumberFilter;
            }
            lstEmails.ItemsSource = shown;
            lstEmails.Items.Refresh();
            lblTotalEmails.Text = "E-MAILS : " + lstEmails.Items.Count;
        }

        #endregion

        #region Task list

        /// <summary>
        /// Opens the selected task in the task dialog; OK updates it in place.
        /// </summary>
        private void mnuEditAccount_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing || lstAccounts.SelectedItems.Count == 0)
            {
                return;
            }
            selectedEmailAccount = lstAccounts.SelectedItems[0] as EmailAccounts;
            EditAccount = true;
            AccountConnection accountConnectionDialog = new AccountConnection()
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Title = "Edit Task",
                Owner = this
            };
            if (accountConnectionDialog.ShowDialog() == true)
            {
                RefreshTaskList();
            }
        }

        /// <summary>
        /// Puts back the tasks that Remove all took away.
        /// </summary>
        private void btnUndoClear_Click(object sender, RoutedEventArgs e)
        {
            EmailAccounts.AddRange(RemovedAccounts);
            RemovedAccounts.Clear();
            RefreshTaskList();
            btnUndoClear.IsEnabled = false;
        }

        #endregion

        #region Task status

        void UpdateStatus(EmailAccounts ea, string status)
        {
            UpdateStatus(ea, status, true, true, "");
        }

        /// <summary>
        /// On the UI thread, sets the status that the task's row shows, with the error of a failed
        /// step as its tool tip.
        /// </summary>
        void UpdateStatus(EmailAccounts ea, string status, bool running, bool success, string error)
        {
            Dispatcher.InvokeAsync(() =>
            {
                ea.Status = status;
                ea.Error = error;
            });
        }

        #endregion

        #region Progress

        /// <summary>
        /// Marks a run as started: only pause and stop are enabled, and the inline bar and the
        /// clocks run.
        /// </summary>
        void StartProgress()
        {
            IsProcessing = true;
            stopProcess = false;
            TaskCancellingOrPausing = false;
            btnStart.IsEnabled = false;
            btnPauseResume.IsEnabled = true;
            BtnStop.IsEnabled = true;
            grpSave.IsEnabled = false;
            proDialog.pbStatus.IsIndeterminate = true;
            proDialog.btnProg.Visibility = Visibility.Collapsed;
            pbCalculationProgress.Visibility = Visibility.Visible;
            Stop_Watch.Restart();
            timer.Start();
        }

        /// <summary>
        /// Marks the run as ended and reports it; the dialog, where it shows, offers its button.
        /// With auto save checked, the results are saved.
        /// </summary>
        void EndProgress()
        {
            timer.Stop();
            Stop_Watch.Stop();
            UpdateProgress("Extraction completed: " + EmailList.Count + " e-mails in the list.", "Completed", true);
            IsProcessing = false;
            stopProcess = false;
            TaskCancellingOrPausing = false;
            btnStart.IsEnabled = true;
            btnPauseResume.IsEnabled = false;
            btnPauseResume.IsChecked = false;
            btnPauseResume.Label = "Pause";
            BtnStop.IsEnabled = false;
            grpSave.IsEnabled = true;
            pbCalculationProgress.Visibility = Visibility.Collapsed;
            if (ChkAutoSave.IsChecked == true)
            {
                SaveCsvNow();
            }
        }

        /// <summary>
        /// Shows the elapsed time of the run; the clocks stop while it is paused.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            lblElapsedTime.Text = Stop_Watch.Elapsed.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Hides the progress dialog; the inline bar shows the run again.
        /// </summary>
        private void btnProg_Click(object sender, RoutedEventArgs e)
        {
            OpenProDialog = false;
            proDialog.Visibility = Visibility.Hidden;
            if (IsProcessing)
            {
                pbCalculationProgress.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the progress dialog while the results are saved.
        /// </summary>
        void ShowProgressBar()
        {
            proDialog.Title = "Saving...";
            proDialog.lblProStatus.Text = "Saving the e-mail list, please wait...";
            proDialog.pbStatus.Visibility = Visibility.Visible;
            proDialog.btnProg.Visibility = Visibility.Collapsed;
            proDialog.Visibility = Visibility.Visible;
        }

        #endregion

        #region Save and links

        /// <summary>
        /// Writes the records that the results list shows to a new CSV file in AutoSaveDir: all
        /// columns, or only the address unless SaveAllColumns.
        /// </summary>
        void SaveCsvNow()
        {
            IEnumerable<MessageRecords> shown = (IEnumerable<MessageRecords>)lstEmails.ItemsSource;
            string fileName = Path.Combine(AutoSaveDir, "Emails_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".csv");
            CsvFileDescription description = new CsvFileDescription { SeparatorChar = ',', FirstLineHasColumnNames = true };
            Directory.CreateDirectory(AutoSaveDir);
            if (SaveAllColumns)
            {
                new CsvContext().Write(shown, fileName, description);
            }
            else
            {
                new CsvContext().Write(shown.Select(r => new { r.EmailId }), fileName, description);
            }
            TxtSaveFile.Text = fileName;
        }

        /// <summary>
        /// Opens the registration page.
        /// </summary>
        void AppRegister()
        {
            Process.Start(AppsVariables.RegisterUrl);
        }

        /// <summary>
        /// Opens a mail to the support address with the given subject.
        /// </summary>
        void AppContact(string subject)
        {
            Process.Start("mailto:" + AppsVariables.SupportEmail + "?subject=" + Uri.EscapeDataString(subject));
        }

        #endregion
    }
}
