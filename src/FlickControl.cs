/*
 * Turns keypad presses and single-finger touches into a swipe direction, a tap, or nothing.
 * GetFlick records the start of the first touch and classifies it only when that touch ends.
 * GetNRBFlick can report a direction while the finger is still moving and then ignores the rest of
 * that touch. Both compare the start and current positions, need more than 20 pixels on the longer
 * axis, and send ties to the vertical branch.
 */
using UnityEngine;

public class FlickControl
{
    public enum FlickType {
        Touchd,
        Left,
        Right,
        Up,
        Down,
        None
    };

    /// <summary>
    /// Refreshed from Input.touches on each flick call; GetTouches returns the last polled array,
    /// which is null before any call.
    /// </summary>
    protected Touch[] touch;

    protected Vector2 touchStartPos;

    protected Vector2 touchEndPos;
	
	private Vector2 onTouchMovePos;
	
	private bool isSwipe, isTouchEnd = true;
		
    public FlickControl ()
    {
        SetMultiTouchSupport (false);
        Initialize ();
    }

    public FlickControl(bool multiTouchSupport)
    {
        SetMultiTouchSupport(multiTouchSupport);
        Initialize();
    }

    private void Initialize()
    {
        touchStartPos = Vector2.zero;
        touchEndPos = Vector2.zero;
    }

    /// <summary>
    /// Changes Unity's global multi-touch setting, so every constructor call affects all input, not
    /// only this object.
    /// </summary>
    public void SetMultiTouchSupport(bool b)
    {
        Input.multiTouchEnabled = b;
    }

    public bool GetMultiTouchSupport()
    {
        return Input.multiTouchEnabled;
    }

    public Touch[] GetTouches()
    {
        return touch;
    }
	
	   public FlickType GetFlick()
    {
        // Keypad 4, 6 and 8 are checked before touches, so a key press wins that frame.
        if (Input.GetKeyDown(KeyCode.Keypad4)) 
		{
            return FlickType.Left;
        } else if (Input.GetKeyDown(KeyCode.Keypad6)) 
		{
            return FlickType.Right;
        } else if(Input.GetKeyDown(KeyCode.Keypad8)) {
            return FlickType.Up;
        }
		

        touch = Input.touches;
        if (touch.Length > 0) 
		{
            if (touch[0].phase == TouchPhase.Began) 
			{
                StartFlick(touch[0]);
            }
            

            if (IsTouchEnded()) 
			{
                return GetFlickType(touch[0]);
            }
        }

        return FlickType.None;
    }

    private void StartFlick(Touch t)
    {
        touchStartPos = t.position;
        Debug.Log(touchStartPos);
    }


    private bool IsTouchEnded()
    {
        if (touch[0].phase == TouchPhase.Canceled || touch[0].phase == TouchPhase.Ended) {

            return true;
        }

        return false;
    }

    private FlickType GetFlickType(Touch t)
    {
	
        touchEndPos = t.position;
        Debug.Log(touchEndPos);

        // Example: a start of (100,100) and an end of (130,110) give absX 30 over absY 10 with x
        // positive, so the result is Right; a 15-pixel move in any direction gives Touchd.
        float x = touchEndPos.x - touchStartPos.x;
        float y = touchEndPos.y - touchStartPos.y;

        float absX = Mathf.Abs(x);
        float absY = Mathf.Abs(y);

        if (Mathf.Max(absX, absY) > 20)
        { // flickの長さは20ポイント以上であること

            if (absX > absY)
            {
                if (x > 0)
                {
                    return FlickType.Right;
                }
                else
                {
                    return FlickType.Left;
                }
            }
            else
            {
                // Screen y grows upward, so a negative y delta is a downward swipe.
                if (y < 0)
                {
                    return FlickType.Down;
                }
                else
                {
                    return FlickType.Up;
                }
            }
        }
        else
        {
			
            return FlickType.Touchd;

        }
    }
	
	
	   public FlickType GetNRBFlick()
	   {
        touch = Input.touches;
		
        if (touch.Length > 0)
		{
            if (touch[0].phase == TouchPhase.Began)
			{
                StartFlick(touch[0]);
				// isSwipe marks that this touch may still report a direction; it is cleared once
				// one is returned.
				isSwipe = true;
				isTouchEnd = false;				
            }
			
			if(!isSwipe)
			{
				return FlickType.None;
			}
			
            onTouchMovePos = touch[0].position;
			
			if(isSwipeDetected())
			{
				Debug.LogError("Swipe is detected");
				float x = onTouchMovePos.x - touchStartPos.x;
				float y = onTouchMovePos.y - touchStartPos.y;
				
				float absX = Mathf.Abs(x);
				float absY = Mathf.Abs(y);
				if (Mathf.Max(absX, absY) > 20)
				{ // flickの長さは20ポイント以上であること
					isSwipe = false;
					if (absX > absY)
					{
						if (x > 0)
						{
							Debug.LogError("Swipe is Right");
							return FlickType.Right;
						}
						else 
						{
							Debug.LogError("Swipe is Left");
							return FlickType.Left;
						}
					} 
					else 
					{
						if (y < 0)
						{
							Debug.LogError("Swipe is Down");
							return FlickType.Down;
						} 
						else 
						{
							Debug.LogError("Swipe is Up");
							return FlickType.Up;
						}
					}
				}
				else
				{
					return FlickType.Touchd;
				}			
			}
			
			if(IsTouchEnded())
			{
				isTouchEnd = true;
				if(isSwipe)
				{
					// Reached when no mid-drag direction was reported, so the touch is classified
					// from its end position as in GetFlick.
					return GetFlickType(touch[0]);
				}
			}
 	   }
 
  	return FlickType.None;
}

	private bool isSwipeDetected()
	{
		float x = onTouchMovePos.x - touchStartPos.x;
		float y = onTouchMovePos.y - touchStartPos.y;
		// Uses signed deltas, so only rightward or upward movement past 20 is caught mid-drag; a
		// drag of (-30, 0) gives a max of 0 and is classified only when the touch ends.
		if(Mathf.Max(x,y) > 20 && isSwipe)
		{
			return true;
		}
			
		return false;
	}
}
