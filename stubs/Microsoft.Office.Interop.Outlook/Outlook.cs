/*
 * STAND-IN for Outlook's interop assembly (Microsoft.Office.Interop.Outlook). Outlook is a host
 * program and is not on this machine, so this folder holds only the types and members that MsWPF
 * calls, shaped like the interop API so that the same code builds against the real assembly on
 * Windows. Its session has no mail of its own: it starts with no stores, a store added with
 * AddStore has an empty root folder, and every folder's Items are empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
    }

    public class NameSpace
    {
        public string CurrentProfileName { get; } = "Outlook";

        public Stores Stores { get; } = new Stores();

        /// <summary>
        /// Adds the data file at the given path to the session as a new store, once.
        /// </summary>
        public void AddStore(object Store)
        {
            string path = (string)Store;
            foreach (Store store in Stores)
            {
                if (store.FilePath == path) { return; }
            }
            Stores.List.Add(new Store { DisplayName = Path.GetFileNameWithoutExtension(path), FilePath = path });
        }
    }

    public class Stores : IEnumerable
    {
        internal readonly List<Store> List = new List<Store>();

        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class Store
    {
        private readonly Folder root = new Folder();

        public string DisplayName { get; internal set; }

        public string FilePath { get; internal set; }

        public Folder GetRootFolder() => root;
    }

    public class Folder
    {
        public string Name { get; internal set; } = "Root";

        public Items Items { get; } = new Items();

        public Folders Folders { get; } = new Folders();
    }

    public class Folders : IEnumerable
    {
        internal readonly List<Folder> List = new List<Folder>();

        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    /// <summary>
    /// A folder's items. The stand-in session holds no mail, so the collection and every
    /// restriction of it are empty.
    /// </summary>
    public class Items : IEnumerable
    {
        public int Count => 0;

        public Items Restrict(string Filter) => new Items();

        public IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }

    public interface MailItem
    {
        string Subject { get; }
        System.DateTime ReceivedTime { get; }
        string SenderEmailAddress { get; }
        string SenderName { get; }
        string Body { get; }
        Attachments Attachments { get; }
        Recipients Recipients { get; }
        string CC { get; }
        string BCC { get; }
    }

    public interface Attachments : IEnumerable
    {
        int Count { get; }
    }

    public interface Attachment
    {
        string FileName { get; }
        int Size { get; }
    }

    public interface Recipients : IEnumerable
    {
    }

    public interface Recipient
    {
        string Address { get; }
        string Name { get; }
    }
}
