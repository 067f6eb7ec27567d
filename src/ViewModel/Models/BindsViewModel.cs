using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The key bindings of the game.
    /// </summary>
    public class BindsViewModel : NotifiesList<Bind>
    {
    }
}
