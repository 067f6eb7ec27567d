/*
 * Root test movie clip that binds the guild-management panel and stops its animation and its
 * children's once initialized.
 */
using Flash;
using Flash.Controls;
using UnityEngine;

namespace FlashViewTests.ForPrileren
{
	[Root]
	class PrilerenScreen : MovieClip
	{

		[Bind("guildManage_pnl")]
		private Control _guildManageWindow = new Control();

		public PrilerenScreen() { }
		protected override void Init()
		{
			base.Init();
			_guildManageWindow.Stop();
			_guildManageWindow.StopChildren();
		}
	}
}
