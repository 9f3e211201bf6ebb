/*
 * Plays the logo sequence, then loads the TableLoad scene. The loading object is hidden in Awake
 * and shown only after the logo coroutine finishes.
 */
using UnityEngine;
using LitJson;
using ServerCommunication;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
public class LogoSceneManager : MonoBehaviour
{
	public Logo LOGO;

	public GameObject go_Loading;

	private void Awake()
	{
		Debug.Log("-------------------------------------------- LogoSceneManager Awake ---------------------------------------");
		go_Loading.SetActive(false);
		Debug.Log("-------------------------------------------- LogoSceneManager Awake out ---------------------------------------");
	}
	private void Start()
	{
		Debug.Log("-------------------------------------------- LogoSceneManager Start ---------------------------------------");
		StartCoroutine(LSM_Start());
	}

	IEnumerator LSM_Start()
	{
		Debug.Log("-------------------------------------------- test ---------------------------------------");
		yield return StartCoroutine(LOGO.ShowLogo());
		go_Loading.SetActive(true);
		// Waiting one frame lets the loading object be drawn before the scene load starts.
		yield return null;
		UnityEngine.SceneManagement.SceneManager.LoadScene("TableLoad");
	}

}
