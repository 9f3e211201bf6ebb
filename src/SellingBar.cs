/*
 * Runs the on-screen selling countdown. ShowSellTimer resets the panel and the thief flag, then
 * each outside call to Sell_CheckTime adds one to the shared SellingTime and redraws the fill bar
 * and timer label. When five ticks remain, a blinking highlight starts. At SellEndTime, or on
 * SkipSell, the clock sound stops, gold totals are written into the company info, and the product
 * UI moves to its result step. All timing and sale state lives in CompanyManager's
 * m_MyCompanyInfo, so extending SellEndTime through Coroutine_Timer_Color also moves when the end
 * and the highlight fire.
 */
using UnityEngine;
using System.Collections;

public class SellingBar : MonoBehaviour 
{
    public UISprite sp_Icon;
    public UILabel lb_Timer;
    public UILabel lb_Score;
    public UISprite sp_Filled;
    public UILabel lb_Sales;
    public UILabel lb_EA;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

	public void ShowSellTimer()
    {
        gameObject.SetActive(true);
        sp_Icon.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.iconName;
        lb_Sales.text = Singleton<TableDataManager>.Instance.GetLocalizeText(55);
        lb_EA.text = Singleton<TableDataManager>.Instance.GetLocalizeText(53);
        lb_Score.text = "0";
        SetNormal();
        Sell_RefreshScore();
        Sell_RefreshTimer();
        // Calc_SellResult reads bThief, so clearing it here starts each sale with no thief gold
        // until something sets it again.
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.bThief = false;
    }

    public void Sell_CheckTime()
    {
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime++;

        // The equality test fires only on the one tick where exactly five remain, e.g. SellEndTime
        // 60 starts the blink at SellingTime 55.
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime - 5 == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime)
            StartCoroutine(SetLabelHighLight());

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime <= Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime)
        {
            SkipSell();
            return;
        }

        Sell_RefreshTimer();
    }

    public void SkipSell()
    {
        Singleton<SoundManager>.Instance.StopSound(SoundType.Clock_001);
        // Clamping to the end makes the highlight loop condition false, so that coroutine falls
        // through to SetNormal.
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime;
        Calc_SellResult();

        lb_Timer.text = Singleton<TableDataManager>.Instance.GetLocalizeText(62);
        sp_Filled.fillAmount = 1.0f;
        Singleton<OfficeUI>.Instance.productMakeUI.ChangeStep(ProductStep.Sell_Result);

        Singleton<TutorialManager>.Instance.NextStep();
    }

    void Sell_RefreshTimer()
    {
        // The float cast avoids integer division, which would keep the bar at 0 until the end; 30
        // of 60 gives 0.5.
        sp_Filled.fillAmount = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime / (float)Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime;
        lb_Timer.text = Singleton<TableDataManager>.Instance.GetLocalizeText(28) + " / " + Singleton<UtilityTools>.Instance.MakeTimeFromSecond(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime,
           Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime);
    }

    public void Sell_RefreshScore()
    {
        // When the panel is hidden, the label is left unchanged.
        if (!gameObject.activeSelf)
            return;

        lb_Score.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleCount.ToString();
    }

    public void Calc_SellResult()
    {
        // Both totals scale with SaleCount; price 200 times 50 sales gives 10000 sale gold.
        long total_saleGold = Singleton<OfficeUI>.Instance.productMakeUI.GetOneProductPrice() * Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleCount;
        long total_makeGold = Singleton<OfficeUI>.Instance.productMakeUI.GetMakeValue() * Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleCount;

        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleGold = total_saleGold;
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MakeGold = total_makeGold;

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.bThief)
            Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ThiefGold = (int)(total_saleGold * 0.1f);
        else
            Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ThiefGold = 0;

        // infoValue is read as parts per thousand: 50 becomes 0.05, so 10000 sale gold yields 500
        // place gold.
        float sellPlaceRate = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectPlace.infoValue / 1000.0f;
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellPlaceGold = (int)(total_saleGold * sellPlaceRate);
        // Make cost is subtracted, and thief and place gold are added. With 10000 sale, 4000 make,
        // 1000 thief and 500 place, the total is 7500.
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TotalSales = 
            Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleGold
            - Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MakeGold
            + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ThiefGold
            + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellPlaceGold;
    }

    public IEnumerator SetLabelHighLight()
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Clock_001, false);
        lb_Timer.fontSize = 35;
        lb_Timer.color = Color.yellow;
        sp_Filled.color = Color.red;
        bool isActive = false;
        // The label toggles every half second until the shared timer reaches the end, whether by
        // ticking or by SkipSell.
        while (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime > Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellingTime)
        {
            isActive = !isActive;
            lb_Timer.gameObject.SetActive(isActive);
            yield return new WaitForSeconds(0.5f);
        }
        SetNormal();
    }

    void SetNormal()
    {
        lb_Timer.gameObject.SetActive(true);
        lb_Timer.fontSize = 25;
        lb_Timer.color = Color.white;
        sp_Filled.color = Color.white;
    }

    public void StartCoroutine_Timer_Color(int addTime)
    {
        StartCoroutine(Coroutine_Timer_Color(addTime));
    }

    /// <summary>
    /// Adds the time at once and flashes the label yellow for half a second; the fill colour is
    /// left unchanged.
    /// </summary>
    public IEnumerator Coroutine_Timer_Color(int addTime)
    {
        lb_Timer.fontSize = 35;
        lb_Timer.color = Color.yellow;
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellEndTime += addTime;
        Sell_RefreshTimer();
        yield return new WaitForSeconds(0.5f);
        lb_Timer.fontSize = 25;
        lb_Timer.color = Color.white;
    }

}
