namespace MsWPF.Models
{
    /// <summary>
    /// A domain of the results with the number of its records; Checked rows are kept by the filter.
    /// </summary>
    public class EmailDomainStats
    {
        public EmailDomainStats(bool Checked, string Domain, int Count)
        {
            this.Checked = Checked;
            this.Domain = Domain;
            this.Count = Count;
        }

        public bool Checked { get; set; }
        public string Domain { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// A user part of the results with the number of its records; Checked rows are kept by the
    /// filter.
    /// </summary>
    public class EmailUserStats
    {
        public EmailUserStats(bool Checked, string User, int Count)
        {
            this.Checked = Checked;
            this.User = User;
            this.Count = Count;
        }

        public bool Checked { get; set; }
        public string User { get; set; }
        public int Count { get; set; }
    }

    public class FileFilterList
    {
    }
}
