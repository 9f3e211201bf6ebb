// Stand-in for the game's server: each endpoint does what its name says to the company that calls it
// and answers in the shape that the game's Marshaler_JSON.Read_* reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
    /// <summary>What a new company starts with: the first office, its two objects and sale place, the Basic tutorial,
    /// the first quest, and one staff member (the first of the staff table, an intern in his default clothes).</summary>
    public long StartGold = 1000;
    public int StartCash = 100, StartKey = 10, StartOffice = 1510001, StartTutorial = 1, StartQuest = 0, StartSalePlace = 1720001;
    public int[] StartObjects = { 1818001, 1819001 };
    public Staff StartStaff = new Staff { SI = 1, SB = 1, SD = 5, SE = 5, SF = 3, SG = 3, SH = 3, SJ = true, SK = 14000 };
    /// <summary>The union sale season's goal.</summary>
    public long UnionGoal = 100000000;
    /// <summary>The season's reward tiers, as the union screen lists them (26_UnionSaleReward): the sales to reach, the points.</summary>
    static readonly List<Tuple<long, int>> s_UnionTiers = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "26_UnionSaleReward.txt"))
        .Where(l => l.Trim().Length > 0).Select(l => l.Split('|')).Select(v => Tuple.Create(long.Parse(v[3]), int.Parse(v[2]))).ToList();

    readonly Dictionary<string, Tuple<long, int, bool>> m_Coupons = new Dictionary<string, Tuple<long, int, bool>>();
    readonly Dictionary<string, Tuple<long, int>> m_PaidPurchases = new Dictionary<string, Tuple<long, int>>();

    /// <summary>A test's own coupon: what it gives, and whether it has expired.</summary>
    public void AddCoupon(string code, long gold, int cash, bool expired = false) { lock (m_Lock) m_Coupons[code] = Tuple.Create(gold, cash, expired); }

    /// <summary>A test's own paid purchase: the store's token for it and what it credits.</summary>
    public void AddPaidPurchase(string token, long gold, int cash) { lock (m_Lock) m_PaidPurchases[token] = Tuple.Create(gold, cash); }

    /// <summary>The points of the highest tier that the company's union sales reach; none below the first.</summary>
    static int UnionReward(Company c) { return s_UnionTiers.Where(t => c.UnionSales >= t.Item1).Select(t => t.Item2).DefaultIfEmpty(0).Max(); }

    JsonObject Notice()
    {
        return new JsonObject { ["GROUPF"] = List(Notices, n => new JsonObject { ["KG"] = n }) };
    }

    JsonObject Handle(int number, JsonObject q)
    {
        switch (number)
        {
            case 29: return new JsonObject { ["KA"] = AppVersion, ["KB"] = AppCode };
            case 1:
            {
                Company known = Companies.FirstOrDefault(x => x.Email == Str(q, "CI"));
                if (known == null) return Result(1020);
                JsonObject r = Result(1021);
                r["KK"] = known.KK;
                return r;
            }
            case 3:
            {
                if (Companies.Any(x => x.Name == Str(q, "CN"))) return Result(1011);
                var c = new Company
                {
                    Email = Str(q, "CI"), Name = Str(q, "CN"), KK = RandomText(24), Gold = StartGold, Cash = StartCash, Key = StartKey,
                    Office = StartOffice, Tutorial = StartTutorial, Quest = StartQuest,
                };
                c.Staff.Add(new Staff
                {
                    SI = StartStaff.SI, SA = StartStaff.SA, SB = StartStaff.SB, SC = StartStaff.SC, SD = StartStaff.SD, SE = StartStaff.SE,
                    SF = StartStaff.SF, SG = StartStaff.SG, SH = StartStaff.SH, SJ = StartStaff.SJ, SK = StartStaff.SK,
                });
                AddCostume(c.Staff[0], StartStaff.SK);
                foreach (int id in StartObjects) c.Objects[(id - 1818000) / 1000] = id;
                c.SalePlaces.Add(StartSalePlace);
                Companies.RemoveAll(x => x.Email == c.Email);
                Companies.Add(c);
                JsonObject r = Result(1000);
                r["KK"] = c.KK;
                return r;
            }
        }

        Company me = Companies.FirstOrDefault(x => x.KK == Str(q, "KK"));
        if (me == null) return Result(1001, "unknown session");
        switch (number)
        {
            case 2:
                return new JsonObject
                {
                    ["GROUPA"] = Goods(me), ["GROUPC"] = CompanyGroup(me), ["GROUPP"] = Products(me), ["GROUPS"] = StaffGroup(me),
                    ["GROUPR"] = new JsonObject { ["ST"] = Rank(me) },
                    ["GROUPO"] = List(me.Objects.Values, id => new JsonObject { ["SP"] = id }),
                    ["GROUPZ"] = List(me.SalePlaces, id => new JsonObject { ["SO"] = id }),
                    ["GROUPU"] = List(me.Autos, a => new JsonObject { ["SR"] = a.Key, ["SS"] = a.Value }),
                };
            case 4: return CompanyPut(me, q);
            case 39:
                if (Companies.Any(x => x != me && x.Name == Str(q, "CN"))) return Result(2013);
                me.Name = Str(q, "CN");
                return Result(1000);

            // objects, sale places, autos
            case 13:
                me.Objects[Int(q, "SQ")] = Int(q, "SP");
                goto case 12;
            case 12:
            {
                JsonObject r = Result(1000);
                r["GROUPO"] = List(me.Objects.Values, id => new JsonObject { ["SP"] = id });
                return r;
            }
            case 31:
            {
                if (!me.SalePlaces.Contains(Int(q, "SO"))) me.SalePlaces.Add(Int(q, "SO"));
                JsonObject r = Result(1000);
                r["GROUPZ"] = List(me.SalePlaces, id => new JsonObject { ["SO"] = id });
                return r;
            }
            case 32:
            {
                int id = Int(q, "SR");
                me.Autos[id] = me.Autos.TryGetValue(id, out int level) ? level + 1 : 1;
                JsonObject r = Result(1000);
                r["GROUPU"] = List(me.Autos, a => new JsonObject { ["SR"] = a.Key, ["SS"] = a.Value });
                return r;
            }

            // staff and costumes
            case 6:
            {
                Staff s = me.Staff.FirstOrDefault(x => x.SI == Int(q, "SI"));
                if (s == null) me.Staff.Add(s = new Staff { SI = Int(q, "SI") });
                s.SA = Int(q, "SA"); s.SB = Int(q, "SB"); s.SC = Int(q, "SC");
                SetStats(s, q);
                s.SJ = q["SJ"]?.GetValue<bool>() ?? false;
                s.SK = Int(q, "SK");
                // the hire owns the clothes that he comes in
                if (s.Costumes.All(x => x.SN != s.SK)) AddCostume(s, s.SK);
                return StaffReply(me);
            }
            // training, promotion and hobby send what they add: years, ranks or hobbies, and the stats gained
            case 17: { Staff s = StaffOf(me, q); s.SB += Int(q, "SB"); AddStats(s, q); return StaffReply(me); }
            case 16: { Staff s = StaffOf(me, q); s.SA += Int(q, "SA"); AddStats(s, q); return StaffReply(me); }
            case 15: { Staff s = StaffOf(me, q); s.SC += Int(q, "SC"); AddStats(s, q); return StaffReply(me); }
            case 14: { Staff s = StaffOf(me, q); s.SJ = q["SJ"]?.GetValue<bool>() ?? false; return StaffReply(me); }
            case 18: return StaffReply(me);
            case 40:
            {
                Staff s = StaffOf(me, q);
                s.SA = Int(q, "SA"); s.SB = Int(q, "SB"); s.SC = Int(q, "SC");
                SetStats(s, q);
                return Result(1000);
            }
            case 34:
            {
                Staff s = StaffOf(me, q);
                AddCostume(s, Int(q, "SN"));
                JsonObject r = Result(1000);
                r["GROUPO"] = Costumes(s);
                return r;
            }
            case 35:
            {
                Staff s = StaffOf(me, q);
                s.SK = Int(q, "SK");
                JsonObject r = Result(1000);
                r["result_data"] = new JsonObject { ["SI"] = s.SI, ["SK"] = s.SK };
                return r;
            }
            case 33: return Result(1000);
            case 41:
            {
                Costume costume = StaffOf(me, q).Costumes.FirstOrDefault(x => x.SN == Int(q, "SN"));
                if (costume == null) return Result(1001, "no such costume");
                costume.SU++;
                return Result(1000);
            }

            // products and ranks
            case 8:
            case 9:
            {
                Product p = me.Products.FirstOrDefault(x => x.SU == Int(q, "SU"));
                if (p == null) me.Products.Add(p = new Product { SU = Int(q, "SU") });
                p.SV = Int(q, "SV");
                if (number == 9) { p.SW = Long(q, "SW"); p.SX = Int(q, "SX"); }
                goto case 7;
            }
            case 7:
            {
                JsonObject r = Result(1000);
                r["GROUPP"] = Products(me);
                return r;
            }
            case 11:
            {
                me.RankSales = Long(q, "CC");
                if (Str(q, "AL") == "1") me.UnionSales += me.RankSales;
                JsonObject r = Result(1000);
                r["ST"] = Rank(me);
                return r;
            }
            case 10:
            {
                JsonObject r = Result(1000);
                r["GROUPRT"] = Ranking(Companies.OrderByDescending(x => x.RankSales).ToList(), x => x.RankSales, Int(q, "RA"), Int(q, "RB"));
                return r;
            }
            case 42:
            {
                List<Company> order = Companies.OrderByDescending(x => x.WeekWin).ThenByDescending(x => x.Win).ToList();
                JsonObject r = Result(1000);
                r["GROUPR"] = new JsonObject { ["ST"] = order.IndexOf(me) + 1, ["CC"] = me.WeekWin };
                r["GROUPRT"] = Ranking(order, x => x.WeekWin, Int(q, "RA"), Int(q, "RB"));
                return r;
            }
            case 43:
            {
                long total = Companies.Sum(x => x.UnionSales);
                if (total >= UnionGoal)
                {
                    JsonObject over = Result(2014);
                    over["BN"] = new JsonObject { ["msg"] = "", ["code"] = UnionReward(me) > 0 && !me.UnionRewarded ? 1000 : 1001 };
                    return over;
                }
                List<Company> order = Companies.Where(x => x.UnionSales > 0).OrderByDescending(x => x.UnionSales).ToList();
                JsonObject r = Result(1000);
                r["TA"] = UnionGoal; r["TO"] = total; r["MY"] = me.UnionSales;
                r["GROUPRT"] = Ranking(order, x => x.UnionSales, Int(q, "RA"), Int(q, "RB"));
                return r;
            }
            case 44:
            {
                int reward = UnionReward(me);
                if (me.UnionRewarded || reward == 0 || Companies.Sum(x => x.UnionSales) < UnionGoal) return Result(1001, "no reward due");
                me.Union += reward;
                me.UnionRewarded = true;
                JsonObject r = Result(1000);
                r["GROUPA"] = Goods(me);
                r["BF"] = reward;
                return r;
            }

            // M&A: the rivals are the other registered companies
            case 22:
            {
                JsonObject r = Result(1000);
                r["GROUPRT"] = List(Companies.Where(x => x != me && me.Subs.All(k => k.CN != x.Name) && me.Mains.All(k => k.CN != x.Name)),
                    x => new JsonObject { ["CL"] = x.Level, ["CS"] = x.Grade, ["CN"] = x.Name, ["CC"] = x.RankSales });
                return r;
            }
            case 25:
            {
                me.Subs.RemoveAll(k => k.CN == Str(q, "CN"));
                me.Subs.Add(new Contract { CN = Str(q, "CN"), SV = Int(q, "SV"), RL = Int(q, "RL"), SW = Long(q, "SW"), RC = Int(q, "RC") });
                me.Win++; me.WeekWin++;
                goto case 24;
            }
            case 23:
                me.Subs.RemoveAll(k => k.CN == Str(q, "CN"));
                return Result(1000);
            case 24:
            {
                JsonObject r = Result(1000);
                r["Array"] = Contracts(me.Subs, "RC");
                return r;
            }
            case 28:
            {
                me.Mains.RemoveAll(k => k.CN == Str(q, "CN"));
                me.Mains.Add(new Contract { CN = Str(q, "CN"), SV = Int(q, "SV"), RL = Int(q, "RL"), SW = Long(q, "SW"), RC = Int(q, "RD") });
                me.Lose++;
                goto case 27;
            }
            case 26:
                me.Mains.RemoveAll(k => k.CN == Str(q, "CN"));
                goto case 27;
            case 27:
            {
                JsonObject r = Result(1000);
                r["Array"] = Contracts(me.Mains, "RD");
                return r;
            }

            // post, coupons, purchases
            case 21:
            {
                int pk = Companies.SelectMany(x => x.Post).Select(x => x.RK).DefaultIfEmpty(0).Max() + 1;
                me.Post.Add(new Post { RH = Long(q, "RH"), RI = Int(q, "RI"), RJ = Str(q, "RJ"), RK = pk });
                return Result(1000);
            }
            case 19:
                me.Post.RemoveAll(x => x.RK == Int(q, "RK"));
                goto case 20;
            case 20:
            {
                JsonObject r = Result(1000);
                r["GROUPD"] = List(me.Post, p => new JsonObject { ["RH"] = p.RH, ["RI"] = p.RI, ["RJ"] = p.RJ, ["RK"] = p.RK });
                return r;
            }
            case 36:
            {
                string code = Str(q, "RE");
                if (!m_Coupons.TryGetValue(code, out var coupon)) return Result(1094);
                if (coupon.Item3) return Result(1090);
                if (!me.UsedCoupons.Add(code)) return Result(1091);
                me.Gold += coupon.Item1;
                me.Cash += coupon.Item2;
                JsonObject r = Result(1000);
                r["GROUPA"] = new JsonObject { ["AB"] = me.Gold, ["AA"] = me.Cash };
                r["GROUPB"] = new JsonObject { ["RF"] = coupon.Item1, ["RG"] = coupon.Item2 };
                return r;
            }
            case 37:
            case 45:
            case 46:
            {
                string token = number == 37 ? Str(q, "KL") : Str(q, "TI");
                if (!m_PaidPurchases.TryGetValue(token, out var paid)) return Result(2003, "no such payment");
                m_PaidPurchases.Remove(token);
                me.Gold += paid.Item1;
                me.Cash += paid.Item2;
                JsonObject r = Result(2000);
                r["GROUPA"] = new JsonObject { ["AB"] = me.Gold, ["AA"] = me.Cash };
                return r;
            }
        }
        return Result(1001, "unknown endpoint");
    }

    JsonObject CompanyPut(Company me, JsonObject q)
    {
        if (q.ContainsKey("AB"))
        {
            me.Gold += Long(q, "AB");
            me.Cash += Int(q, "AA");
            me.Key += Int(q, "CA");
            me.Union += Int(q, "AP");
        }
        if (q.ContainsKey("CS")) me.Grade = Int(q, "CS");
        if (q.ContainsKey("CD")) me.Day = Int(q, "CD");
        if (q.ContainsKey("CR")) me.Office = Int(q, "CR");
        if (q.ContainsKey("CL")) me.Level = Int(q, "CL");
        if (q.ContainsKey("CT")) me.Tutorial = Int(q, "CT");
        if (q.ContainsKey("CF")) { me.Quest = Int(q, "CF"); me.QuestCount = Int(q, "CG"); }
        JsonObject r = Result(1000);
        r["GROUPC"] = CompanyGroup(me);
        r["GROUPA"] = Goods(me);
        return r;
    }

    static Staff StaffOf(Company me, JsonObject q)
    {
        Staff s = me.Staff.FirstOrDefault(x => x.SI == Int(q, "SI"));
        if (s == null) throw new InvalidOperationException("no staff " + Str(q, "SI"));
        return s;
    }

    static void SetStats(Staff s, JsonObject q)
    {
        s.SD = Int(q, "SD"); s.SE = Int(q, "SE"); s.SF = Int(q, "SF"); s.SG = Int(q, "SG"); s.SH = Int(q, "SH");
    }

    void AddCostume(Staff s, int id)
    {
        int pk = Companies.SelectMany(x => x.Staff).SelectMany(x => x.Costumes).Select(x => x.SM).DefaultIfEmpty(0).Max() + 1;
        s.Costumes.Add(new Costume { SM = pk, SN = id });
    }

    static void AddStats(Staff s, JsonObject q)
    {
        s.SD += Int(q, "SD"); s.SE += Int(q, "SE"); s.SF += Int(q, "SF"); s.SG += Int(q, "SG"); s.SH += Int(q, "SH");
    }

    static JsonObject StaffReply(Company me)
    {
        JsonObject r = Result(1000);
        r["GROUPS"] = StaffGroup(me);
        return r;
    }

    int Rank(Company me) { return Companies.OrderByDescending(x => x.RankSales).ToList().IndexOf(me) + 1; }

    static JsonArray Ranking(List<Company> order, Func<Company, long> score, int from, int to)
    {
        return List(order.Select((c, i) => Tuple.Create(c, i + 1)).Where(t => t.Item2 >= Math.Max(1, from) && t.Item2 <= to),
            t => new JsonObject { ["ST"] = t.Item2, ["CN"] = t.Item1.Name, ["CC"] = score(t.Item1) });
    }
}
