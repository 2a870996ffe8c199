/// <summary>
/// A single static flag, mShowAds, which starts true and is shared process-wide.
/// </summary>
public class _AdsManager
{
    public static bool mShowAds = true;
}
