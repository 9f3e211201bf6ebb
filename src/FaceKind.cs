/// <summary>
/// Six facial expressions; Default is first, so it is the zero value.
/// </summary>
public enum FaceKind
{
    Default,
    Smile,
    Surprise,
    Angry,
    Sad,
    Sleepy
}
