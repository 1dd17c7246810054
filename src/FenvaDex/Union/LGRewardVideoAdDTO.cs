/*
 * Rewarded video ad request. The constructor creates the Java DTO and sets its context to the
 * activity. The setters here add the user id and the reward's name, amount and extra data to the
 * inherited ad fields. Each setter writes one Java field by name and does nothing when the Java
 * object is missing.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 激励视频广告
    /// </summary>
    public sealed class LGRewardVideoAdDTO : LGBaseConfigAdDTO
    {
        public LGRewardVideoAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGRewardVideoAdDTO");
            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }
        /// <summary>
        /// 设置用户id
        /// </summary>
        /// <param name="userID"></param>
        public void SetUserID(string userID)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("userID", userID);

        }

        /// <summary>
        /// 设置奖励名称
        /// </summary>
        /// <param name="rewardName"></param>
        public void SetRewardName(string rewardName)
        {
            if(JavaObject == null)
            {
                return;
            }
            JavaObject.Set("rewardName", rewardName);
        }

        /// <summary>
        /// 设置奖励数量
        /// </summary>
        /// <param name="rewardAmount"></param>
        public void SetRewardAmount(int rewardAmount)
        {
            if (JavaObject == null)
            {
                return;
            }
            // The amount is written to the Java field without change and without a range check, so
            // zero or a negative value is passed on as it is.
            JavaObject.Set("rewardAmount", rewardAmount);

        }

        /// <summary>
        /// 设置奖励ExtraInfo,不能为null
        /// </summary>
        /// <param name="extra"></param>
        public void SetExtra(string extra)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("extra", extra);
        }

    }
}
