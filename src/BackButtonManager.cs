using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tracks open popups in open order; the back key closes the newest one, or asks to quit when none
/// are open.
/// </summary>
public class BackButtonManager : MonoBehaviour
{
    List<Popup> li_Popup = new List<Popup>();
    static public BackButtonManager Instance = null;

    // 안드로이드 뒤로가기 버튼 2번 처리 관련 추가코드

    bool CheckEndGame;
    int nEndGameCount;


    SceneState CurrentScene;

    private void Awake()
    {
        Instance = this;
    }

    //팝업을 List에 넣어서 관리한다.
    public void PushList(Popup popup)
    {
        // Any open popup mutes popup sound and pauses the game until the list is empty again.
        Singleton<SoundManager>.Instance.Mute_Popup(true);
        li_Popup.Add(popup);
        MainManager.InGamePause = true;
    }
    //팝업을 List에서 제거한다.
    public void PopList(GameObject go)
    {
        if (li_Popup.Count > 0)
        {
            // Popups not in the list are ignored, but the empty check still runs, so closing an
            // untracked one can unpause.
            Popup popup = li_Popup.Find(r => r.gameObject == go);
            if (popup != null)
                li_Popup.Remove(popup); //리스트에서 찾아서 빼준다.
        }

        if (li_Popup.Count == 0)// 만약 팝업 리스트에 0개면`Sound를 끝낸다.
        {
            Singleton<SoundManager>.Instance.Mute_Popup(false);
            MainManager.InGamePause = false;
        }
    }

    public bool isEmptyList()
    {
        if (li_Popup.Count == 0)
            return true;
        else
            return false;
    }

    void Update()
    {
        // 백 버튼 눌린 시점.
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
            // 튜토리얼에서 어떤 이유에 의해 Back키가 동작하여 팝업에 의해 튜토가 진행되지 못해서 튜토리얼일 경우 실행하지 않도록 처리
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss != TutorialPrograss.None)
            {
                // The back key does nothing until the tutorial finishes, so it cannot close a
                // popup the tutorial is waiting on.
                return;
            }

            // 로딩팝업이 열려있을때는 백버튼 막기
            if (Singleton<PopupManager>.Instance.pop_LoadingPopup.isShow() == true || Singleton<PopupManager>.Instance.pop_LoadingPopup2.isShow() == true)
            {
                return;
            }
            if (isEmptyList() == true) // 팝업이 열려있지 않을때, 팝업을 띄운다.
            {
                // 만약 현재 타이틀화면이면 백버튼을 막아준다.
                if (CurrentScene == SceneState.Logo)
                    return;

                // 아무것도 없을때 종료팝업 띄운다.
                Singleton<PopupManager>.Instance.pop_EndGame.Show(236, 237, WaitGameEnd);
            }
            else// 팝업 리스트가 0보다 많다(팝업이 떠있다.) 마지막 팝업 리스트를 끈다.
            {
                // Only the last pushed popup is hidden; its Hide is expected to call PopList.
                li_Popup[li_Popup.Count - 1].Hide();
            }
        }

        if (Input.GetKeyDown(KeyCode.F5))
        {
            ShowLog();
        }
    }

    public void ShowLog()
    {
        Debug.Log("===================");
        for (int i = 0; i < li_Popup.Count; i++)
        {
            Debug.Log(i + li_Popup[i].name);
        }
        Debug.Log("===================");
    }

    public bool isLoadScene()
    {
        return CurrentScene == SceneState.LoadScene;
    }

    void WaitGameEnd()
    {
        if (CurrentScene == SceneState.Logo)
        {
            Application.Quit();
        }
        else
        {
            StartCoroutine(EndGame());
        }
    }

    // 백버튼 재설정
    public void SetCurrentScene(SceneState type)
    {
        CurrentScene = type;
    }



    IEnumerator EndGame()
    {
        // The notice is shown and the event gold is claimed one frame before quitting.
        EndGameCount();

        Singleton<CompanyManager>.Instance.GetEventGold(false);
        yield return null;

        nEndGameCount = 0;
        CheckEndGame = false;
        Application.Quit();
        Singleton<PopupManager>.Instance.pop_NoticePopup.Hide();
    }

    void EndGameCount()
    {
        nEndGameCount = 0;
        CheckEndGame = true;
        Singleton<PopupManager>.Instance.pop_NoticePopup.Show_Normal(231, 238);
    }

    public void CheckEndGameAck()
    {
        if (CheckEndGame)
        {
            nEndGameCount++;
        }
    }
}
