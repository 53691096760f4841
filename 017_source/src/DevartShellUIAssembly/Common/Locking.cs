/*
 * Holds a lock level as a list of integers plus a Largest value, and orders levels through one
 * comparison shared by the operators, Equals and hashing. Levels compare first by list length,
 * then by Largest, then element by element.
 */
using System.Collections.Generic;

namespace Devart.Shell.Common {
  internal class LockLevel {
    public LockLevel(int[] values, int largest) {
      // Copies the array, so later changes to the caller's array leave this level unchanged.
      Values = new List<int>(values);
      Largest = largest;
    }

    public List<int> Values {
      get { return valueList; }
      private set { valueList = value; }
    }

    public int Largest {
      get { return largestValue; }
      set { largestValue = value; }
    }

    public void Assign(LockLevel s) {
      Values = new List<int>(s.Values);
      Largest = s.Largest;
    }

    public static bool operator == (LockLevel a, LockLevel b) {
      return Compare(a, b) == 0;
    }

    public static bool operator != (LockLevel a, LockLevel b) {
      return Compare(a, b) != 0;
    }

    public static bool operator >= (LockLevel a, LockLevel b) {
      return Compare(a, b) >= 0;
    }

    public static bool operator <= (LockLevel a, LockLevel b) {
      return Compare(a, b) <= 0;
    }

    /// <summary>
    /// Returns a signed difference: values [1,2] against [1,2,3] gives 2-3 = -1 before Largest or
    /// elements are checked; a null level sorts below any non-null one.
    /// </summary>
    static int Compare(LockLevel a, LockLevel b) {
      if (ReferenceEquals(a, b))
        return 0;
      if (ReferenceEquals(a, null))
        return -1;
      if (ReferenceEquals(b, null))
        return 1;
      int count1 = a.Values.Count;
      int count2 = b.Values.Count;
      int result = count1 - count2;
      if (result == 0)
        result = a.Largest - b.Largest;
      if (result != 0)
        return result;
      for (int i = 0; i < count1; i++) {
        int val1 = a.Values[i];
        int val2 = b.Values[i];
        result = val1 - val2;
        if (result != 0)
          break;
      }
      return result;
    }

    public override bool Equals(object obj) {
      return Compare(this, (LockLevel)obj) == 0;
    }

    public override int GetHashCode() {
      // Levels that compare equal share Largest and every value, so XOR gives them equal hashes.
      int result = Largest;
      Values.ForEach(delegate (int v) {
        result ^= v;
      });
      return result;
    }

    List<int> valueList;

    int largestValue;
  }
}
