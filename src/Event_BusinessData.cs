/*
 * Describes a purchasable business event: localized name, integer price, and a reward amount
 * stored under each BusinessReward key.
 */
using System.Collections.Generic;


public class Event_BusinessData
{

    public int nameLI;                      ///이름 로컬라이징
    public string name;                     ///이름
    public int price;                       ///가격
    public Dictionary<BusinessReward, int> dic_Reward = new Dictionary<BusinessReward, int>();    ///보상
}
