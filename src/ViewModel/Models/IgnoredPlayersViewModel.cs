using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The players the lord ignores.
    /// </summary>
    public class IgnoredPlayersViewModel : NotifiesList<IgnoredPlayer>
    {
    }
}
