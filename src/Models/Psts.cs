using System.Collections.Generic;

namespace MsWPF.Models
{
    /// <summary>
    /// The remembered PST files, kept as JSON in Settings.Default.UserInfos.
    /// </summary>
    public class Psts
    {
        public UserPstList UserPsts { get; set; } = new UserPstList();

        public class UserPstList
        {
            public List<PstInfos> UI { get; set; } = new List<PstInfos>();
        }
    }

    public class PstInfos
    {
        public string name { get; set; }
        public string path { get; set; }
    }
}
