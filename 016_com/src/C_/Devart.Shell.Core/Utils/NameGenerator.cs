/*
 * Builds unique names by gathering the existing names that match a base name, uppercased into a
 * set, and then counting up until a candidate is not in the set. GenerateName, CreateCopyOf and
 * CreateNextName share this loop. They differ in the candidate format and in which helper filters
 * the existing names. JoinNames formats a short readable list of items instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devart.Shell.Core.Utils {
  public static class NameGenerator {
    /// <summary>
    /// With no format, existing names are filtered by prefix. With a custom format, they are
    /// filtered by containment anywhere, because the base name may sit inside the formatted text.
    /// Example: with base "Table" and existing "Table 1" and "table 2", it tries "Table 1" and
    /// "Table 2" and returns "Table 3".
    /// </summary>
    public static string GenerateName<T>(string baseName, IEnumerable<T> existingObjects, GetNameDelegate<T> nameGetter = null, string format = null) {
      HashSet<string> existingNames = format == null
       ? getBaseNames(baseName, existingObjects, nameGetter)
       : getCompleteNames(baseName, existingObjects, nameGetter);
      format = format ?? "{0} {1}";
      int counter = 1;
      string newName = string.Format(format, baseName, counter);
      // Candidates are uppercased because both helpers store uppercased names, which makes the
      // check case-insensitive.
      while(existingNames.Contains(newName.ToUpperInvariant())) {
        counter++;
        newName = string.Format(format, baseName, counter);
      }

      return newName;
    }

    /// <summary>
    /// Returns baseName unchanged when it is free. Otherwise it tries the plain copy format first,
    /// then the numbered copy format starting at 2.
    /// </summary>
    public static string CreateCopyOf<T>(string baseName, IEnumerable<T> existingObjects, GetNameDelegate<T> nameGetter = null) {
      HashSet<string> existingNames = getBaseNames(baseName, existingObjects, nameGetter);
      if(!existingNames.Contains(baseName.ToUpperInvariant()))
        return baseName;

      int counter = 1;
      string newName = string.Format(UtilsSR.CopyNameFormat, baseName);
      while(existingNames.Contains(newName.ToUpperInvariant())) {
        counter++;
        newName = string.Format(UtilsSR.CopyNameNumberedFormat, baseName, counter);
      }

      return newName;
    }

    /// <summary>
    /// The bare base name is tried first and numbering starts at 2. Example: with "Query" and
    /// "Query (2)" taken, it returns "Query (3)".
    /// </summary>
    public static string CreateNextName<T>(string baseName, IEnumerable<T> existingObjects, GetNameDelegate<T> nameGetter = null) {
      HashSet<string> existingNames = getBaseNames(baseName, existingObjects, nameGetter);
      int counter = 1;
      string newName = baseName;
      while(existingNames.Contains(newName.ToUpperInvariant())) {
        counter++;
        newName = string.Format("{0} ({1})", baseName, counter);
      }

      return newName;
    }

    /// <summary>
    /// items is enumerated once by Count, and names is re-enumerated lazily by Take and Last.
    /// Example with limit 5: three items give "A, B" followed by AndItem formatted with "C". Seven
    /// items give the first five joined, followed by AndNMore formatted with "2".
    /// </summary>
    public static string JoinNames<T>(IEnumerable<T> items, string format = "{0}", GetNameDelegate<T> nameGetter = null, int limit = 5) {
      int count = items.Count();
      var names = items.Select(item => string.Format(format, nameGetter?.Invoke(item) ?? item.ToString()));
      if(count == 1)
        return names.Single();

      StringBuilder sb = new StringBuilder(20);
      var takeCount = count <= limit ? count - 1 : limit;
      string moreFormat = count <= limit ? UtilsSR.AndItem : UtilsSR.AndNMore;
      sb.Append(string.Join(", ", names.Take(takeCount))).Append(" ").AppendFormat(moreFormat, count <= limit ? names.Last() : (count - takeCount).ToString());
      return sb.ToString();
    }

    /// <summary>
    /// Both sides are uppercased, and a name is kept when the base name appears anywhere in it,
    /// using ordinal Contains.
    /// </summary>
    static HashSet<string> getCompleteNames<T>(string baseName, IEnumerable<T> existingObjects, GetNameDelegate<T> nameGetter) {
      HashSet<string> completeNames = new HashSet<string>();
      baseName = baseName.ToUpperInvariant();
      foreach(T item in existingObjects) {
        string name = (nameGetter == null ? item.ToString() : nameGetter(item)).ToUpperInvariant();
        if(name.Contains(baseName)) {
          completeNames.Add(name);
        }
      }

      return completeNames;
    }

    /// <summary>
    /// Prefix matching ignores case, and matches are stored uppercased so callers can test
    /// uppercased candidates.
    /// </summary>
    static HashSet<string> getBaseNames<T>(string baseName, IEnumerable<T> existingObjects, GetNameDelegate<T> nameGetter) {
      HashSet<string> baseNames = new HashSet<string>();
      foreach(T item in existingObjects) {
        string name = nameGetter == null ? item.ToString() : nameGetter(item);
        if(name.StartsWith(baseName, StringComparison.OrdinalIgnoreCase)) {
          baseNames.Add(name.ToUpperInvariant());
        }
      }

      return baseNames;
    }
  }
}
