/*
 * Keeps tvMailSubjectSecurity items in order behind typed wrappers over CollectionBase's inner
 * list, and adds IsNew to test whether an item's MailSubjectSecurity value is already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace mineTix.Common
{
public class tvMailSubjectSecurityCollection : System.Collections.CollectionBase
{
    public tvMailSubjectSecurityCollection()
    {
    }

    public tvMailSubjectSecurity this[int index]
    {
        get
        {
            return (tvMailSubjectSecurity)List[index];
        }
        set
        {
            List[index] = value;
        }
    }

    public int Add(tvMailSubjectSecurity item)
    {
        return List.Add(item);
    }

    public void Insert(int index, tvMailSubjectSecurity item)
    {
        List.Insert(index, item);
    }

    public void Remove(tvMailSubjectSecurity item)
    {
        List.Remove(item);
    }

    public int IndexOf(tvMailSubjectSecurity item)
    {
        return List.IndexOf(item);
    }

    public bool Contains(tvMailSubjectSecurity item)
    {
        return List.Contains(item);
    }

    /// <summary>
    /// Scans from index 0 through the indexer and returns false at the first item whose
    /// MailSubjectSecurity equals the argument's. It returns true when nothing matches, or when the
    /// list is empty.
    /// </summary>
    public bool IsNew(tvMailSubjectSecurity item)
    {
        for (int i = 0; i < List.Count; i++)
        {
            if (this[i].MailSubjectSecurity == item.MailSubjectSecurity)
            {
                return false;
            }
        }
        return true;
    }
}
}
