// Stand-in for Rebex.Net.Imap (Rebex Secure Mail): Timeout, Connect with SslMode, Login, GetFolderList,
// FolderExists, CreateFolder and Dispose, as the mail server test calls them. The IMAP work is handed on
// to MailKit's ImapClient. Folder names are full paths, as FolderExists and CreateFolder take them.
using System;
using System.Collections.Generic;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace Rebex.Net
{
    public enum SslMode { None, Implicit, Explicit }

    public class ImapFolder
    {
        internal ImapFolder(string name) { Name = name; }

        public string Name { get; }
    }

    public class ImapFolderCollection : List<ImapFolder> { }

    public class Imap : IDisposable
    {
        private readonly ImapClient client = new ImapClient();

        /// <summary>Milliseconds.</summary>
        public int Timeout
        {
            get { return client.Timeout; }
            set { client.Timeout = value; }
        }

        public void Connect(string serverName, int serverPort, SslMode security)
        {
            client.Connect(serverName, serverPort, security == SslMode.Implicit ? SecureSocketOptions.SslOnConnect
                : security == SslMode.Explicit ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
        }

        public void Login(string userName, string password)
        {
            client.Authenticate(userName, password);
        }

        /// <summary>Every folder of the personal namespace.</summary>
        public ImapFolderCollection GetFolderList()
        {
            var folders = new ImapFolderCollection();
            foreach (IMailFolder folder in client.GetFolders(client.PersonalNamespaces[0]))
                folders.Add(new ImapFolder(folder.FullName));
            return folders;
        }

        public bool FolderExists(string folderName)
        {
            try
            {
                client.GetFolder(folderName);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        public void CreateFolder(string folderName)
        {
            IMailFolder root = client.GetFolder(client.PersonalNamespaces[0]);
            int split = folderName.LastIndexOf(root.DirectorySeparator);
            IMailFolder parent = split < 0 ? root : client.GetFolder(folderName.Substring(0, split));
            parent.Create(folderName.Substring(split + 1), true);
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
