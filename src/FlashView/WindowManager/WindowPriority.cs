namespace FlashView.WindowManager
{
    /// <summary>
    /// Определяет, когда необходимо открывать окно, так сложилось, что мы не можем
    /// открывать диалог, пока активен другой, поэтому диалоги встают в стек
    /// </summary>
    internal enum WindowPriority
    {
        ///<summary>Фон</summary>
        General = -1,
        ///<summary>Диалоги</summary>
        Important = 0,

        ///<summary>Тревожное сообщение, предупреждает о плохом</summary>
        ALARM = 100500
    }
}
