/*
 * Drives a Projector as a hover marker. Awake caches the Projector and hides it. Hover switches to
 * hoverMaterial and shows the projector, and UnHover hides it again. _isHovered stops repeated
 * calls from redoing the work.
 */
using UnityEngine;

[RequireComponent(typeof(Projector))]
public class MarkerController : MonoBehaviour
{
    public Material hoverMaterial;
    public Material idleMaterial;

    private Projector _projector;
    private bool _isHovered = false;

    /// <summary>
    /// Reads through GetComponent rather than the cached field, so it works even before Awake has
    /// run.
    /// </summary>
    public float Fov { get { return GetComponent<Projector>().fieldOfView; } }

    public bool IsHovered { get { return _isHovered; } }

    public void Awake()
    {
        _projector = this.GetComponent<Projector>();
        if (_projector == null)
        {
            Debug.LogWarning("Can't access Projector on Marker. Commiting suicide.");
            // Once the Projector is missing, _projector stays null, and SetFov, Hover and UnHover
            // skip all projector work.
            Destroy(this);
            return;
        }
        // The marker stays invisible until Hover is called.
        _projector.enabled = false;
    }

    public void SetFov(float fov)
    {
		if(_projector != null)
		{
        	_projector.fieldOfView = fov;
		}
    }

    private void ChangeMaterial(Material m)
    {
		if(_projector != null)
		{
        	_projector.material = m;
		}
    }

    public void Hover()
    {
        if (_isHovered == false)
        {
            ChangeMaterial(hoverMaterial);
			
			if(_projector != null)
			{
				_projector.enabled = true;
			}
            
           _isHovered = true;
        }
    }

    public void UnHover()
    {
        if (_isHovered == true)
        {
			if(_projector != null)
			{
            	_projector.enabled = false;
			}
            _isHovered = false;
        }
    }
}
