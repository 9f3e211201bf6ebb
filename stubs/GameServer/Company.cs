// Stand-in for the game's server: what it keeps of each registered company.
using System.Collections.Generic;

public class Company
{
    public string Email, Name, KK;
    public long Gold, RankSales, UnionSales;
    public int Cash, Key, Union, Level, Office, Grade, Day, Win, Lose, WeekWin, Tutorial, Quest, QuestCount, Scale;
    public bool UnionRewarded;
    public readonly List<Staff> Staff = new List<Staff>();
    public readonly Dictionary<int, int> Objects = new Dictionary<int, int>();
    public readonly List<int> SalePlaces = new List<int>();
    public readonly Dictionary<int, int> Autos = new Dictionary<int, int>();
    public readonly List<Product> Products = new List<Product>();
    public readonly List<Post> Post = new List<Post>();
    public readonly List<Contract> Subs = new List<Contract>(), Mains = new List<Contract>();
    public readonly HashSet<string> UsedCoupons = new HashSet<string>();
}

public class Staff
{
    public int SI, SA, SB, SC, SD, SE, SF, SG, SH, SK;
    public bool SJ;
    public readonly List<Costume> Costumes = new List<Costume>();
}

public class Costume
{
    public int SM, SN, SU;
}

public class Product
{
    public int SU, SV, SX;
    public long SW;
}

public class Post
{
    public long RH;
    public int RI, RK;
    public string RJ;
}

public class Contract
{
    public string CN;
    public int SV, RL, RC;
    public long SW;
}
