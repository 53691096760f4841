namespace Devart.Shell.Common
{
  using Devart.SytaTor.DeclarationRepository;

  public sealed class BitSet
  {
    private readonly ulong low;
    private readonly ulong high;

    public BitSet(ulong low, ulong high)
    {
      this.low = low;
      this.high = high;
    }

    public bool IsEmpty
    {
      get { return low == 0 && high == 0; }
    }

    public bool Contains(BitSet other)
    {
      return !ReferenceEquals(other, null) && !other.IsEmpty && (low & other.low) == other.low && (high & other.high) == other.high;
    }

    public static BitSet operator |(BitSet a, BitSet b)
    {
      if (ReferenceEquals(a, null))
        return b;
      if (ReferenceEquals(b, null))
        return a;
      return new BitSet(a.low | b.low, a.high | b.high);
    }

    public static BitSet operator &(BitSet a, BitSet b)
    {
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        return new BitSet(0, 0);
      return new BitSet(a.low & b.low, a.high & b.high);
    }

    public static BitSet operator ~(BitSet a)
    {
      return new BitSet(~a.low, ~a.high);
    }

    public static bool operator ==(BitSet a, BitSet b)
    {
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        return ReferenceEquals(a, b);
      return a.low == b.low && a.high == b.high;
    }

    public static bool operator !=(BitSet a, BitSet b)
    {
      return !(a == b);
    }

    public static explicit operator DbObjectType(BitSet a)
    {
      return ReferenceEquals(a, null) ? DbObjectType.Unknown : (DbObjectType)a.low;
    }

    public static explicit operator BitSet(DbObjectType a)
    {
      return new BitSet((ulong)a, 0);
    }

    public override bool Equals(object obj)
    {
      return obj is BitSet && this == (BitSet)obj;
    }

    public override int GetHashCode()
    {
      return (low ^ high).GetHashCode();
    }
  }
}
