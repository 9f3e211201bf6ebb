// Stand-in for Unity's screen capture (UnityEngine.ScreenCapture): the phone stand-in draws no picture,
// so a capture only records the file name it was taken under.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class ScreenCapture
    {
        /// <summary>The captures taken, by file name, in order.</summary>
        public static readonly List<string> Taken = new List<string>();

        public static void CaptureScreenshot(string filename) { Taken.Add(filename); }
    }
}
