/*
 * Daily reward panel that activates either the Available or the AlreadyClaimed child, depending on
 * whether DailyReward reports a reward ready. It checks when shown and again after each claim
 * attempt.
 */
using UnityEngine;

public class UIPanelDailyReward : UIPanel 
{
    public GameObject Available;
    public GameObject AlreadyClaimed;
    
    public override void ShowScreen()
    {
        base.ShowScreen();
    
        DisplayRewardOrClaimed();
    }

    public void DisplayRewardOrClaimed()
    {
        if (DailyReward.Instance.IsRewardAvailable())
        {
            Available.SetActive(true);
            AlreadyClaimed.SetActive(false);
        }
        else
        {
            Available.SetActive(false);
            AlreadyClaimed.SetActive(true);
        }
    }

    public void TryClaimReward()
    {
        DailyReward.Instance.TryClaimDailyReward();

        // Re-checks availability after the claim attempt, so the two children reflect the outcome
        // of TryClaimDailyReward.
        DisplayRewardOrClaimed();
    }

}
