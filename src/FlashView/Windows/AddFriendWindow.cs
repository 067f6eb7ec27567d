/*
 * Empty topmost window that adds nothing to GameScreenWindow's initialisation.
 */
using Flash;
using Flash.Controls;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Windows
{
	internal class AddFriendWindow : GameScreenWindow, ITopMostWindow
	{
		public AddFriendWindow()
		{
		}

		protected override void Init()
		{
			base.Init();
		}
	}
}
