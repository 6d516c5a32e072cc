/// <summary>What a rewarded video pays once it has finished (see BridgeManager_Caltavo.MainThreadOnRewardedFinished).</summary>
public enum RewardType_CaltaVo
{
    Revive,
    DoubleReward,
    Gold,
    Bullets
}
