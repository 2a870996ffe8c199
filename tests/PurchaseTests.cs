/*
 * Checks that Buy_Item turns ads off and hides both remove-ads buttons only after the store marks
 * the product as paid; an unpaid attempt changes nothing.
 */
using Xunit;

public class PurchaseTests
{
    [Fact]
    public void Remove_ads_turns_ads_off_only_once_the_store_has_it_paid()
    {
        Play.Fresh("Scene_Gameplay");
        _UIController ui = _UIController.Instance;

        ui.Buy_Item();
        Assert.True(_AdsManager.mShowAds);
        Assert.True(ui.levelPassed_panel._removeAds.gameObject.activeSelf);
        Assert.True(ui.gameOver_panel._removeAds.gameObject.activeSelf);

        InAppStore.MarkPaid("com.usaf.removeads");
        ui.Buy_Item();
        Assert.False(_AdsManager.mShowAds);
        Assert.False(ui.levelPassed_panel._removeAds.gameObject.activeSelf);
        Assert.False(ui.gameOver_panel._removeAds.gameObject.activeSelf);
    }
}
