using System;
using System.Collections.Generic;
using System.IO;
using ViewControllers;

namespace Lobby.Controllers
{
  /// <summary>
  /// The players this player ignores, by account id with their nicknames. The list is kept in a
  /// file of the player's data folder, which the battle program shares, so that what was changed
  /// there is read again after a battle. The server hears of an ignore through the ActionManager's
  /// AddIgnore, sent by the caller.
  /// </summary>
  public class IgnoreListStorage : IIgnoreListStorage
  {
    private readonly Dictionary<long, string> _ignored = new Dictionary<long, string>();

    public IgnoreListStorage()
    {
      UpdateStorage();
    }

    public event Action Changed;

    public IDictionary<long, string> Players
    {
      get { return _ignored; }
    }

    private static string FilePath
    {
      get { return Path.Combine(UnityEngine.Application.persistentDataPath, "ignorelist.txt"); }
    }

    public bool IsIgnored(long auid)
    {
      return _ignored.ContainsKey(auid);
    }

    public void AddIgnore(long auid, string nickName)
    {
      _ignored[auid] = nickName;
      Save();
    }

    public void RemoveIgnore(long auid)
    {
      if (_ignored.Remove(auid))
        Save();
    }

    /// <summary>
    /// One player a line: the account id, a tab, the nickname.
    /// </summary>
    public void UpdateStorage()
    {
      if (!File.Exists(FilePath))
        return;
      _ignored.Clear();
      foreach (string line in File.ReadAllLines(FilePath))
      {
        string[] parts = line.Split(new[] { '\t' }, 2);
        long auid;
        if (parts.Length == 2 && long.TryParse(parts[0], out auid))
          _ignored[auid] = parts[1];
      }
      OnChanged();
    }

    private void Save()
    {
      var lines = new List<string>();
      foreach (KeyValuePair<long, string> player in _ignored)
        lines.Add(player.Key + "\t" + player.Value);
      Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
      File.WriteAllLines(FilePath, lines.ToArray());
      OnChanged();
    }

    private void OnChanged()
    {
      if (Changed != null)
        Changed();
    }
  }
}
