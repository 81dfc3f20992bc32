// Stand-in for the GameDistribution ad SDK, not the real one: it shows no real ad. The game is
// paused and resumed through the events, a rewarded video fails since none plays here, and a
// preload answers 0.
using System;

public class GameDistribution
{
    public static readonly GameDistribution Instance = new GameDistribution();

    public static event Action OnResumeGame;
    public static event Action OnPauseGame;
    /// <summary>Never raised: no rewarded video plays here.</summary>
    public static event Action OnRewardedVideoSuccess;
    public static event Action OnRewardedVideoFailure;
    public static event Action<int> OnPreloadRewardedVideo;

    public void ShowAd()
    {
        OnPauseGame?.Invoke();
        OnResumeGame?.Invoke();
    }

    public void ShowRewardedAd()
    {
        OnPauseGame?.Invoke();
        OnRewardedVideoFailure?.Invoke();
        OnResumeGame?.Invoke();
    }

    public void PreloadRewardedAd()
    {
        OnPreloadRewardedVideo?.Invoke(0);
    }
}
