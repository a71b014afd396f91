using System;
using System.Collections.Generic;

namespace GARTATRO
{
    /// <summary>
    /// Orders names the way people read them: without regard to case, and a run of digits by its
    /// number, so "PC2" comes before "pc10".
    /// </summary>
    public class stringSort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            x = x ?? "";
            y = y ?? "";
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
                    int result = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
                    if (result != 0) return result;
                }
                else
                {
                    int result = char.ToLowerInvariant(x[i]).CompareTo(char.ToLowerInvariant(y[j]));
                    if (result != 0) return result;
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
