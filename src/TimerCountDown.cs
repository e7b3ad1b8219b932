using UnityEngine;
using UnityEngine.UI;

public class TimerCountDown : MonoBehaviour
{
    public Text timerText;
    public float totalTime ;
    bool timeOut;

    void Start()
    {
        totalTime = GlobalConstant.totalTime;
    }

    /// <summary>
    /// Counts down once; timeOut makes game over get set a single time when the timer reaches zero,
    /// unless the level is won by then.
    /// </summary>
    void Update()
    {
        if (totalTime > 0)
        {
            totalTime -= Time.deltaTime;
            UpdateLevelTimer(Mathf.Max(totalTime, 0f));
        }
        else if (! timeOut && ! GlobalConstant.isGameSuccess)
        {
			timeOut = true;
            GlobalConstant.isGameOver = true;
        }
    }

    public void UpdateLevelTimer(float totalSeconds)
    {
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        // Rounding can give 60, e.g. 59.6 s shows as 0:60 before the fix below turns it into 1:00.
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }

        timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }
}
