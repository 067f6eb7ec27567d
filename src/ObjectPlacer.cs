/*
 * Moves one BuildingBrush at a time over the terrain and places it. While a brush is set, each
 * frame casts a ray from the main camera through the pointer against the Terrain layer and moves
 * the brush to the hit point. A single left click releases the brush when its unit can be placed
 * at the brush position. StartPlacing hides the built constructions' UI controls, DeleteBrush
 * restores them, and clicks within 0.1 seconds of StartPlacing are ignored.
 */
using UnityEngine;
using CastleTypes;
using Lobby.Tools;
using FlashInput = Flash.FlashInput;
using Input = Flash.FlashInput.Input;
using Lobby.Controllers.Constructions.BuildingProcess;

public class ObjectPlacer : MonoBehaviour
{
    /// <summary>
    /// Bit mask with only the Terrain layer set, so the ray ignores all other layers.
    /// </summary>
    private LayerMask mask;

    private BuildingBrush _currentBrush = null;
    /// <summary>
    /// Real time before which clicks are ignored: StartPlacing sets it to the current time plus
    /// _initBlockInterval.
    /// </summary>
    private float _initBlockTime;
    private float _initBlockInterval = 0.1f;
    private void Awake()
    {
        mask = 1 << LayerMask.NameToLayer("Terrain");
        // Subscribed once; the handler does nothing while no brush is set.
        Accessor.CInput.SingleLeftMouseButtonDownEvent += OnSingleClick;
    }

    public void StartPlacing(BuildingBrush brush)
    {
        // A previous brush is deleted first, which re-enables the UI controls just before the next
        // line disables them again.
        if (_currentBrush != null)
        {
            DeleteBrush();
        }
        Lobby.Tools.Accessor.UIControllersHolder.BuildedConstructionsUIController.SetControlsActive(false);
        _initBlockTime = _initBlockInterval + Time.realtimeSinceStartup;
        _currentBrush = brush;
    }

    public void DeleteBrush()
    {
        if (_currentBrush != null)
        {
            Lobby.Tools.Accessor.UIControllersHolder.BuildedConstructionsUIController.TryToSetControlsActive(true);
            _currentBrush.Delete();
            _currentBrush = null;
        }
    }

    private void Update()
    {
        if (_currentBrush == null)
        { return; }
        Camera cmr = Accessor.MainCamera;
        if (cmr == null)
        {
            return;
        }

        Ray ray = cmr.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        // The brush moves only when the ray hits terrain, FlashInput.TopmostObject is null and the
        // pointer lies strictly inside the screen; otherwise it keeps its last position.
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, mask.value) && FlashInput.TopmostObject == null)
        {
            if (Input.mousePosition.x > 0 && Input.mousePosition.x < Screen.width)
            {
                if (Input.mousePosition.y > 0 && Input.mousePosition.y < Screen.height)
                {
                    _currentBrush.MoveTo(hit.point);
                }
            }
        }
    }

    private void OnSingleClick(Vector3 position)
    {
        if (_currentBrush == null || _currentBrush.IsActive == false)
        { return; }

        if (Time.realtimeSinceStartup < _initBlockTime)
        {
            return;
        }

        // Placement is checked at the brush's own Position, not at the position passed to the
        // handler.
        if (_currentBrush.Unit.CanBePlaced(_currentBrush.Position))
        {
            _currentBrush.Realese();
        }
    }
}
