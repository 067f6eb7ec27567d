/*
 * Switches the camera between viewing modes and keeps one controller component on the camera
 * object at a time. Wheel and UI requests go through SwitchCameraMode, which uses NextMode to walk
 * a ladder of modes gated by the map's LastGrade and then raises the mode-changed and limit
 * events. ChangeMode is the single place a controller is replaced. It saves the outgoing
 * controller's parameters, records its type and target, destroys it, adds the new one with its
 * parameter set and limit corners, and adapts it to where the old one looked. Shake mode is
 * entered through ActivateShakeMode and left through ReloadLastMode.
 */
using System;
using Lobby.Configs;
using Lobby.Tools;
using UnityEngine;

/// <summary>
/// Two corner transforms that InitializeLimitRects and ChangeMode fill from the children of the
/// CameraNodes object; the offset fields are hidden from the inspector.
/// </summary>
[System.Serializable]
public class RectanglePoints
{
	public Transform pointLL;
	public Transform pointRU;
	[HideInInspector ]
	public Vector3 OffsetLL;
	[HideInInspector ]
	public Vector3 OffsetRU;
}

[RequireComponent(typeof(Camera))]
public class CameraModeSwitcher : MonoBehaviour
{
	public event System.Action<CameraModes> OnCameraModeChanged;
	public event System.Action<int> OnCameraModeLimitReached;
    /// <summary>
    /// Chooses the SaveParameters branch: when true, live controller parameters are copied back
    /// into these fields; when false, only the beautiful and shake sets are reset and re-aimed.
    /// </summary>
    public bool            AutoSave    = false;
    public Vector3          StartPoint = Vector3.zero;
    public CameraModes      i_currentMode;
    public CameraBeautifulParameters   i_beautifulBaseMode;
    public CameraBeautifulParameters   i_beautifulNearMode;
    public CameraBeautifulParameters   i_beautifulExtendedMode;
    public CameraHorizontalParameters  i_horizontalNearMode;
    public CameraHorizontalParameters  i_horizontalMode;
    public CameraVerticalParameters    i_verticalMode;
    public CameraShakeParameters       i_shakeMode;
    /// <summary>
    /// When true, Start first moves the camera and its field of view into the horizontal pose over
    /// SLerpTime seconds, and only then enters i_currentMode.
    /// </summary>
    public bool  SLerpPositioningOnStart = false;
    public float SLerpTime            = 2f;
    
    /// <summary>
    /// Mode to return to after shaking; it stays NONE until ActivateShakeMode is first called from
    /// a non-shake mode.
    /// </summary>
    private CameraModes       _lastMode = CameraModes.NONE;
	/// <summary>
	/// ChangeMode ignores a request equal to this value, so ActivateCamera sets it to NONE to force
	/// the controller to be rebuilt.
	/// </summary>
	private CameraModes      _activeMode = CameraModes.NONE;
    private CameraController _currentController;
    /// <summary>
    /// True picks the screen centre and false picks the mouse position as the anchor when entering
    /// horizontal modes from vertical; ChangeMode clears it after every switch.
    /// </summary>
    private bool  _switchFromUI;
    private bool  _jumpToTarget = true;
	
	public bool JumpToTarget
	{
		get {return _jumpToTarget;}
		set {_jumpToTarget = value;}
	}
	
    public CameraModes ActiveMode
    {
        get {return _activeMode;}
    }
	
	/// <summary>
	/// True until the first ChangeMode completes; while set, entering vertical skips AdaptToTarget
	/// and entering horizontal skips the adaptation from vertical.
	/// </summary>
	bool   _isLaunch = true;
	bool   _active = true;
	
    // Переключение режима камеры из UI.
    public int SwitchController(int i)
    {
        // Marks the request as UI-driven so horizontal modes centre on the screen, and passes back
        // SwitchCameraMode's limit code.
        _switchFromUI = true;
        return SwitchCameraMode(i);
    }
	
	/// <summary>
	/// Type of the controller most recently replaced; ChangeMode picks how the new horizontal
	/// controller adapts from it, and null means no previous controller.
	/// </summary>
	Type lastControllerType;
	Vector3 lastTarget = Vector3.zero;
	
	void Start() {
		i_beautifulBaseMode.Reset();
		i_beautifulNearMode.Reset();
		i_beautifulExtendedMode.Reset();
		i_horizontalNearMode.Reset();
		i_horizontalMode.Reset();
		i_verticalMode.Reset();
		i_shakeMode.Reset();
		
		InitializeLimitRects();
		
		
		// Seeding with the vertical type while _isLaunch is true means the first horizontal entry
		// runs none of its adaptation branches.
		lastControllerType = typeof(CameraVerticalController);
		_isLaunch = true;
		
		if(SLerpPositioningOnStart == true) {
			var t  = CameraHorizontalController.CalculatePoint(i_horizontalMode);
			CameraFOVMover.StartMoving(this.camera,i_horizontalMode.FOV, SLerpTime, true);
			// The controller only exists after ChangeMode runs in this callback, so
			// JumpToChangingTarget is set there rather than before the move.
			TransformMover.StartMoving(this.gameObject,t.position, t.rotation, SLerpTime, true, (mover)=>{
				ChangeMode(i_currentMode);
				_currentController.JumpToChangingTarget = JumpToTarget;
			});

		}
		else {
			ChangeMode(i_currentMode);
			_currentController.JumpToChangingTarget = JumpToTarget;
		}
	}
	
	/// <summary>
	/// Fetches the corner transforms for each limited mode; GetLimitPoints leaves them as this
	/// camera's own transform when the CameraNodes object is missing.
	/// </summary>
	void InitializeLimitRects() {
		Transform LL = null; 
		Transform RU = null;
			
		//Сначала вертикальный камера
		LL = null; 
		RU = null;
		
		GetLimitPoints(CameraModes.VERTICAL, out LL, out RU);
		
		i_verticalMode.LimitRect.pointLL = LL;
		i_verticalMode.LimitRect.pointRU = RU;
		
		//Потом горизонтальный
		
		LL = null; 
		RU = null;
		
		GetLimitPoints(CameraModes.HORIZONTAL, out LL, out RU);
		
		i_horizontalMode.LimitRect.pointLL = LL;
		i_horizontalMode.LimitRect.pointRU = RU;
				
		//И горизонтальный близкий
		LL = null; 
		RU = null;
		
		GetLimitPoints(CameraModes.HORIZONTAL_NEAR, out LL, out RU);
		
		// The HORIZONTAL_NEAR corners are written to both horizontal sets, so i_horizontalMode
		// holds them until ChangeMode(HORIZONTAL) fetches its own.
		i_horizontalMode.LimitRect.pointLL = LL;
		i_horizontalMode.LimitRect.pointRU = RU;
        i_horizontalNearMode.LimitRect.pointLL = LL;
        i_horizontalNearMode.LimitRect.pointRU = RU;
	}

    /// <summary>
    /// Rebuilds the controller for i_currentMode from fresh parameters; the null lastControllerType
    /// makes HORIZONTAL adapt to the current position and HORIZONTAL_NEAR to lastTarget.
    /// </summary>
    public void ActivateCamera()
    {
        _active = true;
        _activeMode = CameraModes.NONE;

        i_beautifulBaseMode.Reset();
        i_beautifulNearMode.Reset();
        i_beautifulExtendedMode.Reset();
        i_horizontalMode.Reset();
        i_horizontalNearMode.Reset();
        i_verticalMode.Reset();
        i_shakeMode.Reset();

        InitializeLimitRects();

        lastControllerType = null;
	    ChangeMode(i_currentMode);
    }

    /// <summary>
    /// Leaves _activeMode unchanged; only _active blocks further switching, until ActivateCamera.
    /// </summary>
    public void DeactivateCamera()
    {
        _active = false;
        if (_currentController != null)
        {
            Destroy(_currentController);
        }
        
    }
	
	/// <summary>
	/// Returns 1 when the requested neighbour is BEAUTIFUL_NEAR, -1 when it is VERTICAL and 0
	/// otherwise. Example: scrolling up while already in BEAUTIFUL_NEAR gives NextMode =
	/// BEAUTIFUL_NEAR, which equals the active mode, so 1 comes back without a switch or events.
	/// </summary>
	int SwitchCameraMode(int i) {
        // Если камера выключена, то просто не переключаем режим.
        if (!_active)
            return 0;

		var mod = 0;

		if (NextMode(i) == CameraModes.BEAUTIFUL_NEAR)
			mod = 1;
		
		if (NextMode(i) == CameraModes.VERTICAL)
			mod = -1;

        if (_activeMode == NextMode(i))
            return mod;
		
        ChangeMode(NextMode(i));

        // After the switch the scene-wide listeners are notified first, then this component's own
        // subscribers; the limit code is raised the same way.
        if (Accessor.SceneEvents!=null)
            Accessor.SceneEvents.CallOnCameraModeChanged(_activeMode);
		
		if (OnCameraModeChanged!=null)
			OnCameraModeChanged(_activeMode);
		
		if (Accessor.SceneEvents!=null)
			Accessor.SceneEvents.CallOnCameraModeLimitReached(mod);
		
		if (OnCameraModeLimitReached!=null)
			OnCameraModeLimitReached(mod);
		
		return mod;
    }
	
	int SwitchControllerByWheel(int i) {
        _switchFromUI = false;
		return SwitchCameraMode ( i );
    }
	
    /// <summary>
    /// Ignored while the Flash window is open; a positive value steps up, while zero or negative
    /// steps down.
    /// </summary>
    void OnSwitchCommandReceived(float v) {
        if (Flash.UniFlashPlayer.IsWindowOpened)
			return;

        if (v > 0)
            SwitchControllerByWheel(1);
        else
            SwitchControllerByWheel(-1);
    }
	
	/// <summary>
	/// Ladder from bottom to top: VERTICAL, HORIZONTAL, HORIZONTAL_NEAR (LastGrade at least 1),
	/// BEAUTIFUL_EXTENDED (LastGrade at least 2), BEAUTIFUL_BASE, BEAUTIFUL_NEAR. At grade 0,
	/// HORIZONTAL steps up straight to BEAUTIFUL_BASE and BEAUTIFUL_BASE steps down to HORIZONTAL.
	/// </summary>
	CameraModes NextMode(int i) {
		
		// Both neighbours default to the current mode, so the top and bottom rungs, and modes
		// without a case such as NONE or SHAKE, map to themselves.
		CameraModes up   = _activeMode;
		CameraModes down = _activeMode;
		
		switch (_activeMode)
        {
			case CameraModes.VERTICAL:
                up = CameraModes.HORIZONTAL;
				break;
			
			case CameraModes.HORIZONTAL: {
				if (Accessor.MapController.LastGrade >= 1)
				    up = CameraModes.HORIZONTAL_NEAR;
				else
				    up = CameraModes.BEAUTIFUL_BASE;
								
				down = CameraModes.VERTICAL;
				break;
			}
			
			case CameraModes.HORIZONTAL_NEAR: {
				if (Accessor.MapController.LastGrade >= 2)
				    up = CameraModes.BEAUTIFUL_EXTENDED;
				else
				    up = CameraModes.BEAUTIFUL_BASE;				
				
				down = CameraModes.HORIZONTAL;
				break;
			}

			case CameraModes.BEAUTIFUL_EXTENDED:
                down = CameraModes.HORIZONTAL_NEAR;
                up = CameraModes.BEAUTIFUL_BASE;
				break;

			case CameraModes.BEAUTIFUL_BASE: {
				if (Accessor.MapController.LastGrade >= 2)
				    down = CameraModes.BEAUTIFUL_EXTENDED;
				else
				if (Accessor.MapController.LastGrade >= 1)
				    down = CameraModes.HORIZONTAL_NEAR;
				else
				    down = CameraModes.HORIZONTAL;
				
				up = CameraModes.BEAUTIFUL_NEAR;		
                break;
			}
	
			case CameraModes.BEAUTIFUL_NEAR:
                down = CameraModes.BEAUTIFUL_BASE;
                break;
		}
		
		if (i > 0)
			return up;
		
		if (i < 0)
			return down;
		
		// A zero step keeps the current mode.
		return _activeMode;
    }
	
	/// <summary>
	/// Wheel switching only works after this subscription is made.
	/// </summary>
	public void ConnectWithInput()
	{
		Accessor.CInput.MouseWheelScrolledEvent += OnSwitchCommandReceived;
	}
	
    /// <summary>
    /// Removes the controller without touching _activeMode, so a later ChangeMode to the same mode
    /// is ignored.
    /// </summary>
    public void DisableCurrentMode()
    {
        if (_currentController!=null)
            Destroy(_currentController);
    }
    
    /// <summary>
    /// Runs before a controller is replaced. Without AutoSave it resets the beautiful and shake
    /// sets and re-aims them at the outgoing target with the current rotation, leaving vertical and
    /// horizontal untouched.
    /// </summary>
    void SaveParameters()
    {
        if(_currentController == null)
            return;
        
        if (!AutoSave)
        {
            var vtt = _currentController.GetOriginalParameters()._target;
            i_beautifulBaseMode.Reset();
            i_beautifulExtendedMode.Reset();
            i_beautifulNearMode.Reset();
            i_shakeMode.Reset();
            i_beautifulBaseMode.Adapt(vtt, transform.rotation);
            i_beautifulExtendedMode.Adapt(vtt, transform.rotation);
            i_beautifulNearMode.Adapt(vtt, transform.rotation);
            i_shakeMode.Adapt(vtt);
        }
        else
        {
            // These are exact type comparisons, so a subclass of a controller matches none of the
            // branches.
            if (_currentController.GetType() == typeof(CameraBeautifulController))
            {
                if (_activeMode == CameraModes.BEAUTIFUL_BASE)
                {
                    i_beautifulBaseMode = (_currentController as CameraBeautifulController).GetParameters();
                }
                if (_activeMode == CameraModes.BEAUTIFUL_NEAR)
                {
                    i_beautifulNearMode = (_currentController as CameraBeautifulController).GetParameters();
                }
                if (_activeMode == CameraModes.BEAUTIFUL_EXTENDED)
                {
                    i_beautifulExtendedMode = (_currentController as CameraBeautifulController).GetParameters();
                }
            }
            if (_currentController.GetType() == typeof(CameraVerticalController))
            {
                i_verticalMode = (_currentController as CameraVerticalController).GetParameters();
            }
            if (_currentController.GetType() == typeof(CameraHorizontalController))
            {
                if (_activeMode == CameraModes.HORIZONTAL_NEAR)
                    i_horizontalNearMode = (_currentController as CameraHorizontalController).GetParameters();
                else
                    i_horizontalMode = (_currentController as CameraHorizontalController).GetParameters();
            }
        }
    }
    /// <summary>
    /// Both outputs start as this transform and are replaced by named children of the CameraNodes
    /// object for the three limited modes.
    /// </summary>
    private void GetLimitPoints(CameraModes mode, out Transform ll, out Transform ru)
    {
        ll = transform;
        ru = transform;
        // Находим в сцене объект - ограничитель камеры
        var nodes = GameObject.FindGameObjectWithTag("CameraNodes");
        if (nodes != null)
        {
	        switch(mode) {
		        case CameraModes.VERTICAL: 
			        ll = nodes.transform.FindChild("VLL");
			        ru = nodes.transform.FindChild("VRU");
			        break;
		        case CameraModes.HORIZONTAL_NEAR: 
			        ll = nodes.transform.FindChild("HnLL");
			        ru = nodes.transform.FindChild("HnRU");
			        break;
		        case CameraModes.HORIZONTAL: 
			        ll = nodes.transform.FindChild("HLL");
			        ru = nodes.transform.FindChild("HRU");
                    break;	
	        }
	
	        // Still equal to this transform means no corner was assigned for the mode.
	        if (ll == transform) CydeRa.CLI.DataAssert("GameObject with tag 'CameraNodes' doesnt contains HLL named point object.");
	        if (ru == transform) CydeRa.CLI.DataAssert("GameObject with tag 'CameraNodes' doesnt contains HRU named point object.");
        }
        else
	        CydeRa.CLI.DataAssert("GameObject with tag 'CameraNodes' not found on stage. Can't find camera support points.");
        
        // this - если не нашли
    }
	
	/// <summary>
	/// Does nothing when the mode is already active. The order matters: parameters are saved and
	/// the old type and target are recorded before the old controller is destroyed, because the
	/// adaptation below reads them.
	/// </summary>
	void ChangeMode(CameraModes m)
	{
        if (m == _activeMode)
            return;
        
        SaveParameters();
		
		if (_currentController!=null){
			lastControllerType = _currentController.GetType();
			lastTarget = _currentController.GetOriginalParameters()._target;
		}
		
        // Unity defers Destroy to the end of the frame, so the old and new components briefly
        // coexist on the object.
        Destroy(_currentController);
        // Получаем ограничиватли камеры.
        // Все очень плохо, но переделывать это времени нет.
        Transform LL = null;
        Transform RU = null;

		switch (m)
        {
			case CameraModes.NONE:
				CydeRa.CLI.Debug("Camera's controller disabled.");
				break;

			case CameraModes.VERTICAL: {
				_currentController = gameObject.AddComponent<CameraVerticalController>();
				LL = null;
				RU = null;
                GetLimitPoints(m, out LL, out RU);
				i_verticalMode.LimitRect.pointLL = LL;
				i_verticalMode.LimitRect.pointRU = RU;
                (_currentController as CameraVerticalController).SetParameters(i_verticalMode, this);
                if (!_isLaunch) // если это не первый запуск камеры
                    (_currentController as CameraVerticalController).AdaptToTarget(lastTarget);
                CydeRa.CLI.Debug("Vertical camera mode activated");
				break;
			}
			
			case CameraModes.HORIZONTAL: {
				_currentController = gameObject.AddComponent<CameraHorizontalController>();
				LL = null;
				RU = null;
                GetLimitPoints(m, out LL, out RU);
				i_horizontalMode.LimitRect.pointLL = LL;
				i_horizontalMode.LimitRect.pointRU = RU;
                (_currentController as CameraHorizontalController).SetParameters(i_horizontalMode, this);
                
                // если перешли с верт.
                if ((lastControllerType == typeof(CameraVerticalController)) && (!_isLaunch))
                {
	                if (_switchFromUI)
		                (_currentController as CameraHorizontalController).AdaptToScreenPoint(new Vector2(Screen.width / 2, Screen.height / 2));
	                else
		                (_currentController as CameraHorizontalController).AdaptToScreenPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
				if (lastControllerType == typeof(CameraBeautifulController)) {
					(_currentController as CameraHorizontalController).AdaptToTarget(lastTarget + transform.forward * 100);
				}
				if (lastControllerType == typeof(CameraHorizontalController)) {
					(_currentController as CameraHorizontalController).AdaptToScreenPoint(new Vector2(Screen.width / 2, Screen.height / 2));
				}
				// No previous controller, for example after ActivateCamera, so the current camera
				// position is kept.
				if (lastControllerType == null) {
					(_currentController as CameraHorizontalController).AdaptToPosition(transform.position);
				}

                CydeRa.CLI.Debug("Horizontal camera mode activated");
				break;	
			}	
		
			case CameraModes.HORIZONTAL_NEAR: {
				_currentController = gameObject.AddComponent<CameraHorizontalController>();
                // получаем прямоугольник горизонт близкий
                LL = null; RU = null;
                GetLimitPoints(m, out LL, out RU);
                i_horizontalMode.LimitRect.pointLL = LL;
                i_horizontalMode.LimitRect.pointRU = RU;
                i_horizontalNearMode.LimitRect.pointLL = LL;
                i_horizontalNearMode.LimitRect.pointRU = RU;

                
                // даем скрипту параметры горизонт близкий

                (_currentController as CameraHorizontalController).SetParameters(i_horizontalNearMode, this);
                
                // если перешли с верт. или горизонт.
                if ((lastControllerType == typeof(CameraVerticalController)) || (lastControllerType == typeof(CameraHorizontalController)))
                {
	                if (_switchFromUI)
		                (_currentController as CameraHorizontalController).AdaptToScreenPoint(new Vector2(Screen.width / 2, Screen.height / 2));
	                else
		                (_currentController as CameraHorizontalController).AdaptToScreenPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
				if (lastControllerType == typeof(CameraBeautifulController)) {
					(_currentController as CameraHorizontalController).AdaptToTarget(lastTarget + transform.forward * 100);
				}
				// lastTarget holds the last replaced controller's target, or zero if none was ever
				// replaced.
				if(lastControllerType == null) {
					(_currentController as CameraHorizontalController).AdaptToTarget(lastTarget);
				}

                CydeRa.CLI.Debug("Horizontal-near camera mode activated");
				break;	
			}
		
			case CameraModes.BEAUTIFUL_BASE: {
                _currentController = gameObject.AddComponent<CameraBeautifulController>();
                (_currentController as CameraBeautifulController).SetParameters(i_beautifulBaseMode, this);
                CydeRa.CLI.Debug("Beautiful-base camera mode activated");
				break;
			}
		
			case CameraModes.BEAUTIFUL_NEAR: {
				_currentController = gameObject.AddComponent<CameraBeautifulController>();
				(_currentController as CameraBeautifulController).SetParameters(i_beautifulNearMode, this);
                CydeRa.CLI.Debug("Beautiful-near camera mode activated");
				break;
			}
			
			case CameraModes.BEAUTIFUL_EXTENDED: {
				_currentController = gameObject.AddComponent<CameraBeautifulController>();
				(_currentController as CameraBeautifulController).SetParameters(i_beautifulExtendedMode, this);
                CydeRa.CLI.Debug("Beautiful-extended camera mode activated");
                break;
			}
			
			case CameraModes.SHAKE: {
				_currentController = gameObject.AddComponent<CameraShakeController>();
				(_currentController as CameraShakeController).SetParameters(i_shakeMode, this);
				break;
			}
		}
		
        // Flags are cleared only after the new controller is configured, because the adaptation
        // above reads them.
        _switchFromUI = false;
		_isLaunch = false;
        _activeMode = m;
        i_currentMode = m;
		
		return; //success
	}
	
	/// <summary>
	/// ChangeMode ignores a repeated SHAKE, so while shaking, the existing shake controller is
	/// reset to pick up the new look point and _lastMode is kept.
	/// </summary>
	public void ActivateShakeMode(Vector3 t) {
        i_shakeMode.LookPoint = t;
		if(i_currentMode != CameraModes.SHAKE) {
        	_lastMode = i_currentMode;
        } else {
            GetComponent<CameraShakeController>().Reset();
        }
		ChangeMode(CameraModes.SHAKE);
	}
	
	/// <summary>
	/// Before any shake _lastMode is NONE, so this call removes the controller and leaves the
	/// camera without a mode.
	/// </summary>
	public void ReloadLastMode() {
		ChangeMode(_lastMode);
	}
}

/// <summary>
/// Parameters for the beautiful modes: a distance and horizontal and vertical angles around Target.
/// </summary>
[System.Serializable]
public class CameraBeautifulParameters : CameraParameters {
	public float minVAngle;

    /// <summary>
    /// <para>Transform defines origin of coordinate system.</para>
    /// </summary>
    public Transform Target;

	[HideInInspector]
	public float _distance;    
    [HideInInspector]
	public float maxDistance = 500f;
    [HideInInspector]
	public float minDistance = 100f;
	
	public float defaultDistance = 480;
	
	public float maxVAngle = 75;
	public float defaultVAngle = 32;
	public float minHAngle = -20;
	public float maxHAngle =  80;
	public float defaultHAngle = 20;
	
	public float FOGDensity = 0.001f;

    /// <summary>
    /// Narrows the fog and distance ranges to just below the defaults, which pins them in place.
    /// Example: defaultDistance 480 gives minDistance 479 and maxDistance 480.
    /// </summary>
    [HideInInspector]
    public override void Reset()
    {
        maxFOGDensity = defaultFOGDensity;
        minFOGDensity = defaultFOGDensity - 0.00001f;
        minDistance = defaultDistance - 1;
        maxDistance = defaultDistance;
        _x = defaultHAngle;
        _y = defaultVAngle;
        _distance = defaultDistance;
    }

    /// <summary>
    /// Sets only the horizontal angle: the angle from Target.right to the target offset, minus 90.
    /// An offset along Target.forward gives 0, along right gives -90 and along left gives 90, so _x
    /// stays within -90..90.
    /// </summary>
    public void Adapt(Vector3 target, Quaternion rotation)
    {
        var pos = target - Target.position;
        var f = Target.right;
        _x = Vector3.Angle(pos, f)-90;
    }
}
