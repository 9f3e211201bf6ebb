/*
 * Singleton that holds test overrides. Start resets the sale speed and passerby count to -1, which
 * means no override.
 */
using LitJson;
using UnityEngine;

public class Cheat : Singleton<Cheat>
{
    public float m_SaleSpeed = -1;
    /// <summary>
    /// Saleplace uses this count in place of the table's passerby count whenever it is not -1.
    /// </summary>
    public int m_Passerby_Cnt = -1;
    public enum SaleTest
    {
        Run,
        Destroy,
    }
    public SaleTest m_SaleTest;
    public eEventType CheatEvent;

	public bool isUseCheat = true;


    public long TEST_COM_VALUE;
    public string TEST_COM_ACCOUNT = string.Empty;
    public string TEST_COM_NAME = string.Empty;
    // Use this for initialization
    void Start()
    {
        m_SaleSpeed = -1;
        m_Passerby_Cnt = -1;
    }

}
