namespace Lobby.UI
{
	internal interface ILoadingScreen
	{
		void ShowLoadingScreen();
		void HideLoadingScreen();

		void ShowBackground();

		void HideBottomCopyrightAndLogo();
		void ShowBottomCopyrightAndLogo();

		void ChangeLoadingStatus(string status);
	}
}
