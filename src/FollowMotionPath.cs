using UnityEngine;

// Generic 'follow motion' script which can be applied to any GameObject.
// Simply assign a motionPath, set the startPosition and speed and this
// script will ordan the host GameObject around your chosen path.
// You could extend this script for example to cause an enemy to
// persue a particular path or perhaps use it for tidal or river movement
// in a game.

public class FollowMotionPath : MonoBehaviour

{
    // Assign a motionpath in the editor
    public MotionPath motionPath;
	
    // Set the point at which the object starts
    public float startPosition;
	
    // Set the speed of motion in Unity units
    public float speed;
    public bool Reverse;
    /// <summary>
    /// Normalized position on the path, 0 at the start and 1 at the end.
    /// </summary>
    private float uv;
    public bool Enable;

    // at start, set the position is set at the start
    void Start()
    
    {
        // Set the start position here
        uv = startPosition;
        
        // Can't go any further without a motionPath assigned
        if (motionPath == null)
            enabled = false;
    }

	
    // Physics are updated every FixedUpdate
    void FixedUpdate()
    
    {
        // if required, update the position
        if (Enable)
        {
            //Reverse 역으로 하기
            if (Reverse)
            {
                // Dividing by path length turns units per second into a path fraction. Speed 2 on
                // a length 10 path advances 0.2 per second, 5 s end to end.
                uv -= speed / motionPath.length * Time.fixedDeltaTime;

                // Motion stops once uv leaves 0..1, but this step still places the object at the
                // overshooting uv.
                if (uv < 0)
                {
                    Enable = false;
                }
            }
            else
            {
                uv += speed / motionPath.length * Time.fixedDeltaTime;

                if (uv > 1)
                {
                    Enable = false;
                }
            }
            //위치는 이렇게
            Vector3 pos = motionPath.PointOnNormalizedPath(uv);

            //노멀값은 이렇게
            Vector3 curDirection = motionPath.NormalOnNormalizedPath(uv);
            
            // move it to the correct position
            transform.position = pos;
            // Facing follows the path normal and is flipped only by a negative speed, not by
            // Reverse.
            transform.forward = speed > 0 ? (curDirection) :  -curDirection;
            
        }
    }
}
