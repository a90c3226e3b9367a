using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MsWPF.Models
{
    /// <summary>
    /// One extraction task: the accounts of an Outlook profile or a PST file, with their checked
    /// folders and the options of the run. Status and Error raise change notifications so that the
    /// task list shows them while the task runs.
    /// </summary>
    public class EmailAccounts : INotifyPropertyChanged
    {
        private string status = "Ready";
        private string error = "";

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }
        public string Profile { get; set; }
        public List<Account> Accounts { get; set; } = new List<Account>();

        public string Status
        {
            get { return status; }
            set { status = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status))); }
        }

        public string Error
        {
            get { return error; }
            set { error = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Error))); }
        }

        public bool CustomDate { get; set; }
        public DateTime StartDate { get; set; } = DateTime.Today.AddMonths(-1);
        public DateTime EndDate { get; set; } = DateTime.Today;
        /// <summary>All, Seen or Unseen.</summary>
        public string Flag { get; set; } = "All";
        public bool From { get; set; } = true;
        public bool To { get; set; } = true;
        public bool Cc { get; set; }
        public bool Bcc { get; set; }
        public bool Body { get; set; }
        public bool FetchHeader { get; set; }
        public bool FetchBounced { get; set; }
        public bool FetchAttachment { get; set; }
        public bool FetchDupes { get; set; }

        /// <summary>
        /// A copy to edit, with its own accounts and folders, so that a cancelled edit leaves this
        /// task as it was.
        /// </summary>
        public EmailAccounts Copy()
        {
            EmailAccounts copy = (EmailAccounts)MemberwiseClone();
            copy.PropertyChanged = null;
            copy.Accounts = Accounts.Select(a => new Account
            {
                Name = a.Name,
                IsChecked = a.IsChecked,
                Folders = a.Folders.Select(f => new Folders { Name = f.Name, IsChecked = f.IsChecked, OutlookItem = f.OutlookItem }).ToList()
            }).ToList();
            return copy;
        }
    }
}

namespace MsWPF
{
    /// <summary>
    /// An account (store) of a task, with all its folders at every level in one list.
    /// </summary>
    public class Account
    {
        public string Name { get; set; }
        public bool IsChecked { get; set; } = true;
        public List<Folders> Folders { get; set; } = new List<Folders>();
    }

    /// <summary>
    /// A folder of an account; Name is its path below the store, such as "Inbox » Projects".
    /// </summary>
    public class Folders
    {
        public string Name { get; set; }
        public bool IsChecked { get; set; }
        public Microsoft.Office.Interop.Outlook.Folder OutlookItem { get; set; }
    }
}
