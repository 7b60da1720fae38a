using UnityEngine;

/// <summary>
/// The app's life-cycle and more-games callbacks; scripts may stand in for them.
/// </summary>
public class WJApplication
{
    public class MoreGameEvent
    {
    }

    public delegate Event OnMoreGameEventCallback(MoreGameEvent moreGameEvent);
    public delegate Event OnApplicationDidEnterBackground();
    public delegate Event OnApplicationWillEnterForeground();
}
