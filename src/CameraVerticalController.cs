/// <summary>
/// The overhead camera.
/// </summary>
public class CameraVerticalController : CameraPlaneController
{
	public void SetParameters(CameraVerticalParameters parameters, CameraModeSwitcher switcher)
	{
		SetPlaneParameters(parameters, switcher);
	}

	public CameraVerticalParameters GetParameters()
	{
		// Casts the base's stored parameters back; parameters of any other type make this throw
		// InvalidCastException.
		return (CameraVerticalParameters)_parameters;
	}
}
