/*
 * Reports whether chat uses the bad-words filter by reading PerformanceController's setting on
 * each access.
 */
using ViewControllers;

namespace Render
{
    public class ChatOptionsImpl : IChatOptions
    {
        public ChatOptionsImpl()
        {
        }

        public bool UseBadwordsFilter
        {
            get
            {
                return PerformanceController.UseBadwordsFilter;
            }
        }
    }

}
