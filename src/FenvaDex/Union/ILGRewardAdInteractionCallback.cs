/*
 * Events for a shown rewarded video: show, bar click, completion or error, close, and the reward
 * check with its amount and name.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// 激励视频交互回调, 在Unity主线程调用
    /// </summary>
    public interface ILGRewardAdInteractionCallback
    {
        void OnAdShow();

        void OnAdVideoBarClick();

        void OnAdClose();

        void OnVideoComplete();

        void OnVideoError();

        /// <summary>
        /// 奖励验证结果
        /// </summary>
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
    }
}
