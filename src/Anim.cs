/*
 * Plays legacy Animation clips whose names are built from the prefab kind and a short animation
 * name. It also runs a countdown so callers can read m_CurClip_Play to learn when a clip has
 * roughly finished. SetAnimation starts a clip and calls ClipTime_Init, and Update advances the
 * timer each frame until it reaches the clip length minus a margin.
 */
using UnityEngine;

public class Anim : Depth {
    Animation m_Animation;
    // 현재 재생중인지 아닌지를 판단
    public bool m_CurClip_Play = false;
    // Clip의 총 시간
    float m_CurClip_TotalTime = 0.0f;
    // Clip의 Deltatime
    float m_CurClip_DeltaTime = 0.0f;

    public PrefebKind m_PrefebKind = PrefebKind.Man_01;
    
    protected override void Awake()
    {
        base.Awake();
        m_Animation = transform.GetComponent<Animation>();
        // The Animation component may sit on a child object instead of this one, so the search
        // falls back to the children.
        if (m_Animation == null)
        {
            m_Animation = transform.GetComponentInChildren<Animation>();
        }
    }
    protected override void Start()
    {
        base.Start();
    }

    protected virtual void Update()
    {
        ClipTime_Update();
    }

    public float GetClipTime(string _clipname)
    {
        // The countdown ends 0.3 seconds before the clip does, so a 2.0-second clip gives 1.7.
        return m_Animation[_clipname].length - 0.3f;
    }
    public void ClipTime_Init(string _clipname)
    {
        m_CurClip_Play = true;
        m_CurClip_TotalTime = GetClipTime(_clipname);
        m_CurClip_DeltaTime = 0.0f;
    }
    public void ClipTime_Update()
    {
        // 재생중이면 Deltatime만큼 증가
        if (m_CurClip_Play == true)
        {
            m_CurClip_DeltaTime += Time.deltaTime;

            // 총 시간보다 많아졌으면 재생중을 false로
            if (m_CurClip_DeltaTime >= m_CurClip_TotalTime)
            {
                m_CurClip_Play = false;
            }
        }
    }

    public void SetAnimation(string _animname, bool isCross = true, float playtime = 0)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // For Man_01 and the name "008", the built name is "M1_008_Baked"; a kind not listed here
        // gets no prefix, only the name and suffix.
        switch (m_PrefebKind)
        {
            case PrefebKind.Man_01:
                sb.Append("M1_");
                break;
            case PrefebKind.Woman_01:
                sb.Append("F1_");
                break;
        }
        sb.Append(_animname);
        sb.Append("_Baked");

        string clipName = sb.ToString();

        if (isCross)
            m_Animation.CrossFade(clipName);
        else
            m_Animation.Play(clipName);

        // The start time is set after Play or CrossFade, so playtime seeks into the clip that was
        // just started.
        m_Animation[clipName].time = playtime;


        ClipTime_Init(clipName);
    }
	public void SetAnimationSpeed(string _animname, float _speed)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		switch (m_PrefebKind)
		{
		case PrefebKind.Man_01:
			sb.Append("M1_");
			break;
		case PrefebKind.Woman_01:
			sb.Append("F1_");
			break;
		}
		sb.Append(_animname);
		sb.Append("_Baked");
		string clipName = sb.ToString();
		// The clip name is built the same way as in SetAnimation, so the speed is applied to the
		// clip that SetAnimation played.
		m_Animation[clipName].speed = _speed;
	}
}
