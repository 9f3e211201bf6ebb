using System;
[Serializable]
public class SWST
{
    public int a;
    public int b;
    public int c;
    public int d;
    public int e;

    /// <summary>
    /// Copies values field by field, so this object keeps its identity and holders of the reference
    /// see the new stats.
    /// </summary>
    public void Copy(SWST s)
    {
        a = s.a;
        b = s.b;
        c = s.c;
        d = s.d;
        e = s.e;
    }

    public void Init()
    {
        a = 0;
        e = 0;
        b = 0;
        c = 0;
        d = 0;
        e = 0;
    }

    public int Sum()
    {
        return a + b + c + d + e;
    }

    /// <summary>
    /// Returns a new instance and leaves both operands unchanged. Sums use int arithmetic, so very
    /// large stats can overflow.
    /// </summary>
    public static SWST operator +(SWST s1, SWST s2)
    {
        return new SWST
        {
            a = s1.a + s2.a,
            b = s1.b + s2.b,
            c = s1.c + s2.c,
            d = s1.d + s2.d,
            e = s1.e + s2.e,
        };
    }
}
