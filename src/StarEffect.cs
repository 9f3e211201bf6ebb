using UnityEngine;

/// <summary>
/// One star of the plan result. Show lands it with its effect, ShowBigStar with the big effect of
/// the sixth star, Skip puts it in place at once.
/// </summary>
public class StarEffect : MonoBehaviour
{
	public ParticleSystem ps_Star;
	public ParticleSystem ps_BigStar;

	public void Show()
	{
		Skip();
		ps_Star.Play();
		Singleton<SoundManager>.Instance.PlaySound(SoundType.In_star);
	}

	public void ShowBigStar()
	{
		Skip();
		ps_BigStar.Play();
		Singleton<SoundManager>.Instance.PlaySound(SoundType.In_star);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Skip()
	{
		gameObject.SetActive(true);
	}
}
