// Stand-in for the ironSource SDK's value types (global namespace): error, placement, banner size and position.
public class IronSourceError
{
    // The SDK's "no ads to show" answer.
    internal static readonly IronSourceError NoFill = new IronSourceError(509, "No ads to show");

    private readonly int code;
    private readonly string description;

    public IronSourceError(int errorCode, string errorDescription)
    {
        code = errorCode;
        description = errorDescription;
    }

    public int getCode() => code;

    public string getDescription() => description;

    public override string ToString() => code + " : " + description;
}

public class IronSourcePlacement
{
    private readonly string placementName;
    private readonly string rewardName;
    private readonly int rewardAmount;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }

    public string getPlacementName() => placementName;

    public string getRewardName() => rewardName;

    public int getRewardAmount() => rewardAmount;
}

/// <summary>
/// No width or height here, unlike the SDK's banner sizes.
/// </summary>
public class IronSourceBannerSize
{
    public static readonly IronSourceBannerSize BANNER = new IronSourceBannerSize();
}

public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}
