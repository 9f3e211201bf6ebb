/*
 * Purchase confirmation shared by three kinds of item, with one Show overload each for ObjectData,
 * SellPlace and OfficeData. Each overload shows the popup, switches between the go_Object and
 * go_Office layouts, stores the data and the callback, wires the buttons and sets the title. Each
 * then shows the cash price when buyCash is positive and the gold price otherwise. The ObjectData
 * overload fills the object labels and icon; the other two fill lb_Name and lb_Info. Onclick hides
 * the popup, calls the stored callback on confirm, then passes every click on to TutorialManager.
 */
using UnityEngine;

public class BuyOfficePopup : Popup 
{
	/// <summary>
	/// Each overload sets only its own field, so the other two keep whatever an earlier Show
	/// stored.
	/// </summary>
	OfficeData m_OfficeData;
	SellPlace m_SellPlaceData;
	ObjectData m_ObjectData;

	public UISprite sp_Icon;

	public GameObject go_Office;

	public UILabel lb_Title;
	public UILabel lb_Name;
	public UILabel lb_Info;
	public UILabel lb_Desc;
	public UILabel lb_Cost;
	public UISprite sp_Goods;

	public GameObject go_Object;

	public UILabel lb_ObjName;
	public UILabel lb_ObjInfo;
	
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	
	public GameObject btn_Cancel;
	public UILabel lb_Cancel;

	public delegate void del_CallBack();
	del_CallBack del_Yes;
	
	public void Show(int title, int desc, ObjectData _data, del_CallBack _del_Yes)
	{
		// base.Show runs before the labels are filled, unlike in BuyCostumePopup.
		base.Show();

		go_Office.SetActive(false);
		go_Object.SetActive(true);

		m_ObjectData = _data;
		
		del_Yes = _del_Yes;
		
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;

		lb_Title.text = Singleton< TableDataManager >.Instance.GetLocalizeText(title);

		// Cash wins whenever buyCash is above zero: it passes 1 to SetLabelColor and appends text
		// 473. Otherwise buyGold is shown with 0, even when it is zero. For example, buyCash 0 and
		// buyGold 5000 shows 5,000.
		if( m_ObjectData.buyCash > 0)
		{
			lb_Cost.text = m_ObjectData.buyCash.ToString("N0");
			Singleton< UtilityTools >.Instance.SetLabelColor( lb_Cost, 1, sp_Goods );
			lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc) + Singleton<TableDataManager>.Instance.GetLocalizeText(473);
		}
		else
		{
			lb_Cost.text = m_ObjectData.buyGold.ToString("N0");
			Singleton< UtilityTools >.Instance.SetLabelColor( lb_Cost, 0, sp_Goods );
			lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc);
		}

		// 오브젝트
		lb_ObjName.text = Singleton<TableDataManager>.Instance.GetLocalizeText (m_ObjectData.nameLI);
		lb_ObjInfo.text = Singleton<CompanyManager>.Instance.ObjectInfoText (m_ObjectData, true);


		// Only this overload sets sp_Icon; the SellPlace and OfficeData overloads leave the
		// previous sprite.
		sp_Icon.spriteName = m_ObjectData.iconName;

		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
	}

	public void Show(int title, int desc, SellPlace _data, del_CallBack _del_Yes)
	{
		base.Show();
		
		go_Office.SetActive(true);
		go_Object.SetActive(false);

		m_SellPlaceData = _data;
		
		del_Yes = _del_Yes;
		
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;
		
		lb_Title.text = Singleton< TableDataManager >.Instance.GetLocalizeText(title);
		
		// Same rule as for objects: a positive buyCash shows the cash price, otherwise buyGold is
		// shown.
		if( m_SellPlaceData.buyCash > 0)
		{
			lb_Cost.text = m_SellPlaceData.buyCash.ToString("N0");
			Singleton< UtilityTools >.Instance.SetLabelColor( lb_Cost, 1, sp_Goods );
			lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc) + Singleton<TableDataManager>.Instance.GetLocalizeText(473);
		}
		else
		{
			lb_Cost.text = m_SellPlaceData.buyGold.ToString("N0");
			Singleton< UtilityTools >.Instance.SetLabelColor( lb_Cost, 0, sp_Goods );
			lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc);
		}
		
		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText (m_SellPlaceData.nameLI);
		// SellPlace info is a plain localized text, while the office overload builds its own.
		lb_Info.text = Singleton<TableDataManager>.Instance.GetLocalizeText (m_SellPlaceData.infoLI);
		
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
	}

	public void Show(int title, int desc, OfficeData _data, del_CallBack _del_Yes)
	{
		base.Show();

		go_Office.SetActive(true);
		go_Object.SetActive(false);

		m_OfficeData = _data;
		
		del_Yes = _del_Yes;
		
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;
		
		lb_Title.text = Singleton< TableDataManager >.Instance.GetLocalizeText(title);

		if( m_OfficeData.buyCash > 0)
		{
			lb_Cost.text = m_OfficeData.buyCash.ToString("N0");
			Singleton< UtilityTools >.Instance.SetLabelColor( lb_Cost, 1, sp_Goods );
			lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc) + Singleton<TableDataManager>.Instance.GetLocalizeText(473);
		}
		else
		{
			lb_Cost.text = m_OfficeData.buyGold.ToString("N0");
			Singleton< UtilityTools >.Instance.SetLabelColor( lb_Cost, 0, sp_Goods );
			lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc);
		}

		// 오피스
		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText (m_OfficeData.nameLI);
		// Describes the office one step past the company's current one: Office is cast to int, 1
		// is added and the result is cast back, so an Office of value 2 gives 3. That is paired
		// with this OfficeData's sawonCount.
		lb_Info.text = Singleton<CompanyManager>.Instance.OpenObjectName( ( eOffice )( ( int )Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Office + 1 ), m_OfficeData.sawonCount );

		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
	}
	
	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton< SoundManager >.Instance.PlaySound( SoundType.Click_001, false );
			Hide();
			// A null callback is skipped, so confirm then only hides the popup.
			if(del_Yes != null)
				del_Yes();

		}else if(btn_Cancel == go)
		{
			Singleton< SoundManager >.Instance.PlaySound( SoundType.Click_002, false );
			Hide();
		}

		// Runs for every click, after any Hide and callback, including clicks on neither button.
		Singleton<TutorialManager>.Instance.CheckTutorialButton (go);
	}
}
