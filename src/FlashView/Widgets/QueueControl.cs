/*
 * Queue panel shown on the fraction-selection screen. Init starts a looping animation and sets the
 * localized title and labels, and SetQueueCountAndTime fills in the queue position and expected
 * wait.
 */
using Flash;
using FlashView.Utils;
using UILocalization;

namespace FlashView.Widgets
{
  internal class QueueControl : Widget
  {
    [Bind("description_text")]
    private readonly TextField _title = new TextField();

    [Bind("label_queue_text")]
    private readonly TextField _txtQueueLabel = new TextField();

    [Bind("queue_count_text")]
    private readonly TextField _txtQueueCount = new TextField();

    [Bind("label_time_text")]
    private readonly TextField _txtTimeLabel = new TextField();

    [Bind("time_count_text")]
    private readonly TextField _txtTimeCount = new TextField();

    [Bind("anim_mc")]
    private readonly MovieClip _anim = new MovieClip();

    public QueueControl()
    {
    }

    protected override void Init()
    {
      base.Init();
      _anim.Play();

      _title.Text = TextResources.SelectFractionTooManyPlayersTitle;
      _txtQueueLabel.Text = TextResources.SelectFractionQueueTitle;
      _txtTimeLabel.Text = TextResources.SelectFractionTimeTitle;
    }

    public void SetQueueCountAndTime(int count, int time)
    {
      _anim.Play();

      // A count of zero or less is shown as the unknown-value text.
      _txtQueueCount.Text = count > 0 ? count.ToString() : TextResources.QueueLoginScreen_UnknownValue;

      // time is in seconds. A negative value shows as unknown, 0 through 60 shows the
      // under-a-minute text, and larger values go to TimeFormat as a TimeSpan; 125, for example,
      // becomes 2 minutes 5 seconds.
      if(time >= 0)
      {
        if(time <= 60)
          _txtTimeCount.Text = TextResources.LessMinuteTimeText;
        else
          _txtTimeCount.Text = TimeFormat.ConvertSecondsToStopedTime(new System.TimeSpan(0, 0, time));
      }
      else
        _txtTimeCount.Text = TextResources.QueueLoginScreen_UnknownValue;
    }
  }
}
