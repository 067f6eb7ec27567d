using System.Collections.Generic;
using ViewControllers;

namespace Lobby.Controllers
{
  /// <summary>
  /// The players this player ignores, by account id with their nicknames, for the session. The
  /// server hears of an ignore through the ActionManager's AddIgnore, sent by the caller.
  /// </summary>
  public class IgnoreListStorage : IIgnoreListStorage
  {
    private readonly Dictionary<long, string> _ignored = new Dictionary<long, string>();

    public bool IsIgnored(long auid)
    {
      return _ignored.ContainsKey(auid);
    }

    public void AddIgnore(long auid, string nickName)
    {
      _ignored[auid] = nickName;
    }

    /// <summary>
    /// Only this client adds to the list, so what it holds is already current.
    /// </summary>
    public void UpdateStorage()
    {
    }
  }
}
