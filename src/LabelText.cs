/*
 * Reveals a string in m_Text a few characters at a time, paced in FixedUpdate. SetText loads a
 * string and restarts the reveal from one character. Skip either completes the current string or
 * starts the next entry of m_DialogList. ElapsedTime grows by fixedDeltaTime times TextSpeed, and
 * its integer part is the number of characters shown.
 */
using UnityEngine;
using System.Text;

public class LabelText : MonoBehaviour
{
	public UILabel m_Text;					//표시될 라벨
	/// <summary>
	/// Holds a single entry, and SetText overwrites index 0.
	/// </summary>
	string[] m_DialogList = new string[]
	{
		"Hello?",
	};                  //표모될 텍스트 리스트

	StringBuilder m_Builder;            //스트링빌더
	public float TextSpeed = 14f;       //표시 속도
	float ElapsedTime;                  //표시된 시간
	int m_EndIndex = 0;                 //표시된 글자 수
	int m_ListIndex = 0;                //표시된 텍스트의 인덱스

	public bool isEnd;

	void FixedUpdate()
	{
		if (isEnd || m_Builder == null)
			return;

		// For example, with TextSpeed 14 and a fixed step of 0.02, each step adds 0.28, so one
		// more character appears about every 4 steps.
		ElapsedTime += Time.fixedDeltaTime * TextSpeed;
		m_EndIndex = (int)ElapsedTime;

		if (m_EndIndex >= m_Builder.Length)
		{
			m_EndIndex = m_Builder.Length;
			isEnd = true;
		}

		// When the last shown character is '[', the reveal jumps ahead: 2 extra characters if the
		// next one is '-', 7 otherwise. The result is clamped to the string length.
		if (m_DialogList[m_ListIndex][m_EndIndex - 1] == '[')
		{
			if (m_DialogList[m_ListIndex][m_EndIndex] == '-')
				ElapsedTime += 2;
			else
				ElapsedTime += 7;

			m_EndIndex = (int)ElapsedTime;
			if(m_EndIndex > m_Builder.Length)
			{
				m_EndIndex = m_Builder.Length;
			}
		}

		m_Text.text = m_Builder.ToString(0, m_EndIndex);
	}
	public void Skip()
	{
		// A second call after the text is complete moves to the next entry, wrapping to 0 at the
		// end.
		if (m_EndIndex == m_Builder.Length)
		{
			m_ListIndex++;
			if (m_ListIndex >= m_DialogList.Length)
				m_ListIndex = 0;

			ElapsedTime = 1f;
			m_EndIndex = 1;

			m_Builder.Remove(0, m_Builder.Length);
			m_Builder.Append(m_DialogList[m_ListIndex]);
			isEnd = false;
		}
		else
		{
			// Setting ElapsedTime too keeps FixedUpdate from pulling the shown length back down.
			ElapsedTime = m_Builder.Length;
			m_EndIndex = m_Builder.Length;
		}
	}
	public void SetText(string _Text)
	{
		if (m_Builder == null)
			m_Builder = new StringBuilder();
		// An empty string clears the label and stops the reveal, without touching the list or the
		// indices.
		if (_Text == string.Empty)
		{
			m_Text.text = string.Empty;
			isEnd = true;
			return;
		}

		ElapsedTime = 1f;
		m_EndIndex = 1;
		m_ListIndex = 0;

		// Turns a literal backslash-n in the input into a real line break.
		_Text = _Text.Replace("\\n", "\n");
		m_DialogList[m_ListIndex] = _Text;
		m_Builder.Remove(0, m_Builder.Length);
		m_Builder.Append(m_DialogList[m_ListIndex]);
		isEnd = false;
	}
}
