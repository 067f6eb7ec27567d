/*
 * Shows the enemy team's count in the tambur as a level counter, and swaps it for a completion
 * mark once the count equals half of the maximum.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.StartGame
{
	internal class TamburEnemy : Control, IForceEventDispathcer
	{
		[Bind("name_txt")]
		private readonly TrimmedTooltipText _txtEnemy = new TrimmedTooltipText();
		[Bind("counter_mc")]
		private readonly HeroPanelLevel _levelBlock = new HeroPanelLevel();
		[Bind("complete_mc")]
		private readonly Control _complete = new Control();
		
		public TamburEnemy()
		{
		}

		protected override void Init()
		{
			base.Init();
			_txtEnemy.Text = UILocalization.TextResources.StartGameEnemy;
			_complete.Visible = false;
			_txtEnemy.Align = TextAlignment.TopCenter;
		}

		public void SetEnemyTeamCount(int count, int maxCount)
		{
			_levelBlock.Level = count;
			// Uses integer halving: with maxCount 10 the mark appears at count 5, and with
			// maxCount 9 it appears at count 4.
			_levelBlock.Visible = count != maxCount / 2;
			_complete.Visible = count == maxCount / 2;
		}

		public void ForceDispatchEvent<T>(T evt) where T : Flash.Event
		{
			DispatchEvent(evt);
		}
	}
}
