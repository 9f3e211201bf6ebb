/*
 * Exposes one method that advances the quest manager to its next quest.
 */
using app;
using UnityEngine;

public class QuestAnimation : MonoBehaviour
{
	public void ChangeQuest()
	{
		Singleton<QuestManager>.Instance.NextQuest();
	}
}
