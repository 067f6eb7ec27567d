/*
 * Builds the castle's main controllers in the constructor from one ComponentsAccessor and hands
 * them out through read-only properties. The map, brushes and matchmaking controllers all receive
 * the same accessor. Matchmaking also gets the data daemon controller, and sound receives only the
 * user's fraction. Matchmaking start-up happens in two steps: its constructor runs here, but its
 * Init runs only when PostInitializeControllers is called later by the owner of this holder.
 */
using Lobby.Controllers.DummyControllers.MapControllers;
using Lobby.Controllers.EditBrushes;
using Lobby.Controllers.Sounds;
using Lobby.UI.InteractionInterfaces;
using ViewControllers;
using CastleDataDaemon;

namespace Lobby.Controllers
{
  /// <summary>
  /// The castle's system controllers, made once the model and the components accessor exist.
  /// </summary>
  public class ControllersHolder
  {
    /// <summary>
    /// Every field is set once in the constructor and never reassigned, so each property always
    /// returns the same instance for the life of the holder.
    /// </summary>
    private readonly ConstructionsBrushesController _constructionsBrushesController;
    private readonly MapController _mapController;
    private readonly MatchMakingController _matchMakingController;
    private readonly SoundController _soundController;
    private readonly IgnoreListStorage _ignoreListStorage;

    public ControllersHolder(ComponentsAccessor accessor, CastleDataDaemonController castleDataDaemonController)
    {
      _mapController = new MapController(accessor);
      _constructionsBrushesController = new ConstructionsBrushesController(accessor);
      _matchMakingController = new MatchMakingController(accessor, castleDataDaemonController);
      // accessor.UserInfo is read here, so it must already be set when the holder is built or
      // construction throws. The fraction is read once, at this point.
      _soundController = new SoundController(accessor.UserInfo.Fraction);
      // The only controller built without arguments, so it depends on neither the accessor nor the
      // daemon.
      _ignoreListStorage = new IgnoreListStorage();
    }

    public ConstructionsBrushesController ConstructionsBrushesController
    {
      get { return _constructionsBrushesController; }
    }

    public MapController MapController
    {
      get { return _mapController; }
    }

    public MatchMakingController MatchMakingController
    {
      get { return _matchMakingController; }
    }

    public SoundController SoundController
    {
      get { return _soundController; }
    }

    /// <summary>
    /// The getter's return type is the interface, so callers reach the storage only through
    /// IIgnoreListStorage members.
    /// </summary>
    public IIgnoreListStorage IgnoreListStorage
    {
      get { return _ignoreListStorage; }
    }

    /// <summary>
    /// Runs once the UI controllers exist: a match the model already holds is taken up and shown.
    /// </summary>
    public void PostInitializeControllers()
    {
      _matchMakingController.Init();
    }
  }
}
