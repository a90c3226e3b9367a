using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;

namespace MsWPF.Models
{
    /// <summary>
    /// One address found in one mail: the address, where it was found (Source: From, To, Cc, Bcc
    /// or Body) and the mail's details. ContactName and ContactEmail are the other party: the
    /// first recipient for a From record, the sender for the others.
    /// </summary>
    public class MessageRecords
    {
        public string EmailId { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }
        public string User { get; set; }
        public string Domain { get; set; }
        public string Source { get; set; }
        public string Folder { get; set; }
        public string Profile { get; set; }
        public string Account { get; set; }
        public string ReceivedTime { get; set; }
        public string UId { get; set; }
        public string Body { get; set; }
        public MailItem MailItem { get; set; }
        public string AttachDesc { get; set; }
        public string AttachClip { get; set; }
        public string AttachExt { get; set; }
        public string AttachFile { get; set; }
        public int AttachCount { get; set; }
        public List<AttachmentInfo> AttachList { get; set; }
    }

    public class AttachmentInfo
    {
        public int Id { get; set; }
        public string Icon { get; set; }
        public string Name { get; set; }
        public Attachment attachment { get; set; }
        public string Action { get; set; }
        public string Size { get; set; }
    }
}
