using UnityEngine;
using System.Collections;

/// <summary>
/// A shower of coins from where gold was won to the money icon: one coin every gap time, each
/// flying on its own. When the last one is in, the shower goes back to its pool. The gold itself is
/// paid by the caller.
/// </summary>
public class CoinManager : MonoBehaviour
{
    public GameObject go_Coin;

    // 초당 비행 횟수 (0.5초 비행)
    public float m_Speed = 2.0f;

    private int m_FlyingCount;

    public void CoinManager_Init(int _cnt, float _gaptime, Vector3 _startpos)
    {
        go_Coin.SetActive(false);
        m_FlyingCount = _cnt;
        StartCoroutine(Coroutine_CoinShower(_cnt, _gaptime, _startpos));
    }

    IEnumerator Coroutine_CoinShower(int _cnt, float _gaptime, Vector3 _startpos)
    {
        for (int i = 0; i < _cnt; i++)
        {
            GameObject coin = Instantiate(go_Coin, transform);
            coin.SetActive(true);
            coin.transform.position = _startpos;
            StartCoroutine(Coroutine_CoinMove(coin, _startpos));

            yield return new WaitForSeconds(_gaptime);
        }

        while (m_FlyingCount > 0)
        {
            yield return null;
        }

        Singleton<ObjectPool>.Instance.Restore(gameObject);
    }

    IEnumerator Coroutine_CoinMove(GameObject _coin, Vector3 _startpos)
    {
        float rate = 0f;
        while (rate < 1f)
        {
            rate += Time.deltaTime * m_Speed;
            _coin.transform.position = Vector3.Lerp(_startpos, Singleton<MainUI>.Instance.go_MoneyIcon.transform.position, rate);
            yield return null;
        }

        Destroy(_coin);
        m_FlyingCount--;
    }
}
