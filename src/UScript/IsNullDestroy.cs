using UnityEngine;

/// <summary>
/// Nested graph of the build effects: passes on while the checked object is still there; once it
/// is gone, destroys the objects it was given and stops the chain.
/// </summary>
[NodePath("Graphs")]
[FriendlyName("Is Null Destroy", "Passes on if the GameObject exists, else destroys the Destroy objects.")]
public class IsNullDestroy : uScriptLogic
{
	private bool _out;

	/// <summary>
	/// True after In when the checked object still exists.
	/// </summary>
	public bool Out
	{
		get { return _out; }
	}

	public void Awake()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnDestroy()
	{
	}

	public void In([FriendlyName("GameObject")] GameObject GameObject, [FriendlyName("Destroy")] GameObject[] Destroy)
	{
		_out = GameObject != null;
		if (_out)
		{
			return;
		}
		foreach (GameObject target in Destroy)
		{
			if (target != null)
			{
				Object.Destroy(target);
			}
		}
	}
}
