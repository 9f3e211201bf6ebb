/*
 * Holds five integer stats that can be copied field by field, reset to zero, summed, or added
 * pairwise into a new instance. Serializable lets the class be serialized.
 */
using System;
[Serializable]
public class SWST
{
    public int A_Plan;
    public int B_Product;
    public int C_Social;
    public int D_Sale;
    public int E_Night;

    public void Copy(SWST s)
    {
        A_Plan = s.A_Plan;
        B_Product = s.B_Product;
        C_Social = s.C_Social;
        D_Sale = s.D_Sale;
        E_Night = s.E_Night;
    }

    public void Init()
    {
        A_Plan = 0;
        E_Night = 0;
        B_Product = 0;
        C_Social = 0;
        D_Sale = 0;
        E_Night = 0;
    }

    public int Sum()
    {
        return A_Plan + B_Product + C_Social + D_Sale + E_Night;
    }

    /// <summary>
    /// Returns a fresh object, so neither operand changes; for example, A_Plan 3 plus A_Plan 4
    /// gives A_Plan 7.
    /// </summary>
    public static SWST operator +(SWST s1, SWST s2)
    {
        return new SWST
        {
            A_Plan = s1.A_Plan + s2.A_Plan,
            B_Product = s1.B_Product + s2.B_Product,
            C_Social = s1.C_Social + s2.C_Social,
            D_Sale = s1.D_Sale + s2.D_Sale,
            E_Night = s1.E_Night + s2.E_Night,
        };
    }
}
