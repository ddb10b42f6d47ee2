// A plain stand-in of the Doodle Studio 95 animator, an asset-store package that no registry
// serves: it counts the frame it shows and draws nothing.
using System.Collections;
using UnityEngine;

namespace DoodleStudio95
{
    public class DoodleAnimator : MonoBehaviour
    {
        public int frameCount = 1;
        public int currentFrame { get; private set; }

        // Shows startFrame to endFrame (-1: the last), one a frame, then stays paused there.
        public IEnumerator PlayAndPauseAt(int startFrame, int endFrame)
        {
            int last = endFrame < 0 ? frameCount - 1 : endFrame;
            for (currentFrame = startFrame; currentFrame < last; currentFrame++)
            {
                yield return null;
            }
        }
    }
}
