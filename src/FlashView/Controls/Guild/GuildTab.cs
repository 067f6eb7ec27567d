using FlashView.Windows;

namespace FlashView.Controls.Guild
{
	/// <summary>
	/// Tab класса GuildManageWindow
	/// </summary>
	internal class GuildTab : Flash.Controls.ToggleTextButton
	{
		/// <summary>
		/// Тип таба, показываемый по нажатию
		/// </summary>
		public TabTypes TabType { get; private set; }

		/// <summary>
		/// The tab type is fixed at construction.
		/// </summary>
		public GuildTab(TabTypes tabType)
		{
			TabType = tabType;
		}
	}
}
