using Flash;
using FlashView.Windows;

namespace FlashView.WindowManager
{
    /// <summary>
    /// Содержит все необходимые контексту окна данные
    /// </summary>
    internal interface IWindowContext
    {
        /// <summary>
        /// Приоритет открытия, по сути не очень нужная штука.
        /// Все окна разделяются на Сообщения, Диалоги, и Углы
        /// </summary>
        WindowPriority Priority { get; }

        /// <summary>
        /// Окно
        /// </summary>
        GameScreenWindow Window { get; }

        /// <summary>
        /// Нужно-ли его открывать принудительно, например хинты при регистрации
        /// или разные вводящие в курс дела окна
        /// </summary>
        bool ForceAppeareance { get; }

        /// <summary>
        /// Takes no arguments and returns nothing, so it can only work with state the context
        /// already holds, such as Window.
        /// </summary>
        void Prepare();
    }
}
