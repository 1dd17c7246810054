/*
 * Builds two challenge balls, each filled from 0 to 1, from the stored ball count plus accumulated
 * rate in the shared user info service. A new request, or a total of two or more, resets the rate,
 * restarts the cooldown and stores two full balls.
 */
using System.Collections.Generic;

public class ChallangeBallService : IChallangeBallService
{
    public ChallangeBallService()
    {
    }
	public IList<ChallangeBall> GetChallangeBalls(int id, bool isNewBool)
	{
		float rate = UserInfoService.SharedUserInfoService.GetChallangeBallRate();
		// Whole units above one restart the cooldown and leave only the fraction stored, but the
		// local rate keeps its full value for the sums below.
		if (rate > 1f)
        {
			UserInfoService.SharedUserInfoService.SetLastChallangeBallCoolDown(UnbiasedTime.Instance.Now().ToString());
			UserInfoService.SharedUserInfoService.SetChallangeBallRate(rate - (int)rate);
        }
        IList<ChallangeBall> balls = new List<ChallangeBall>();
		int numberOfBalls = 2;
		int ballCount = UserInfoService.SharedUserInfoService.GetChallangeBallCount();
		// Example: count 0 and rate 1.5 give 1, below 2, so the balls fill 1.0 and 0.5.
		if (numberOfBalls > (int)(ballCount + rate) && !isNewBool)
		{
			UserInfoService.SharedUserInfoService.SetChallangeBallCount((int)(ballCount + rate));
			float percentage = ballCount + rate;
			for (int i = 0; i < numberOfBalls; i++)
			{
				ChallangeBall ball = new ChallangeBall();
				// Each ball takes up to one unit of what remains, and once nothing remains the
				// rest stay empty.
				if (percentage >= 1)
				{
					ball.percentage = 1f;
					percentage--;
				}
				else if (percentage < 1 && percentage > 0)
				{
					ball.percentage = percentage;
					percentage--;
				}
				else
				{
					ball.percentage = 0f;
				}
				balls.Add(ball);
			}
		}
		else
		{
			UserInfoService.SharedUserInfoService.SetLastChallangeBallCoolDown(UnbiasedTime.Instance.Now().ToString());
			UserInfoService.SharedUserInfoService.SetChallangeBallRate(0f);
			UserInfoService.SharedUserInfoService.SetChallangeBallCount(numberOfBalls);
			for (int i = 0; i < numberOfBalls; i++)
			{
				ChallangeBall ball = new ChallangeBall();
				ball.percentage = 1f;
				balls.Add(ball);
			}
		}
        return balls;
    }
}
