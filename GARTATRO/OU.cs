using System;
using System.Collections;

namespace GARTATRO
{
    /// <summary>
    /// A node of an Active Directory OU tree (domain, then OU=/CN= components). Children are keyed
    /// by the child node itself and kept in display-name order; two children with the same display
    /// name are the same key, so adding one again throws and the caller moves into the existing
    /// node.
    /// </summary>
    public class OU : IComparable
    {
        public OU()
        {
            Children = new SortedList();
        }

        public SortedList Children { get; set; }
        public string Displayname { get; set; }
        public string Domain { get; set; }
        public string Fullpath { get; set; }
        public int Level { get; set; }
        public string Total { get; set; }

        public int CompareTo(object obj)
        {
            return string.Compare(Displayname, ((OU)obj).Displayname, StringComparison.OrdinalIgnoreCase);
        }
    }
}
