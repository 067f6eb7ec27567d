/*
 * Shows an on-screen button that swaps the object tagged ReplacerTargetTag for a new instance of
 * transform1 or transform2, in turn, at the same position and rotation. Right Control shows or
 * hides the button.
 */
using UnityEngine;

public class TransformReplacer : MonoBehaviour {

	public Transform transform1;
	public Transform transform2;
	
	
	public string ReplacerTargetTag = "Replacer_1";
	
	private bool _cntr;
	private Transform _currentTransform;
	
	private bool _enabled = true;
	private void Start() {
		// An object with this tag must exist when Start runs. Otherwise FindGameObjectWithTag
		// returns null and reading .transform throws.
		_currentTransform = GameObject.FindGameObjectWithTag(ReplacerTargetTag).transform;
	}
	
	private void Update() {
		if (Input.GetKeyDown(KeyCode.RightControl)) {
			_enabled = !_enabled;
		}
		
	}
	
	private void OnGUI() {
		if (!_enabled)
			return;
		GUILayout.Space(20);
		
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Replace Transforms")) {
			// _cntr starts false, so the first click creates transform1, the second transform2,
			// and so on.
			if (_cntr) {
				Transform newTransform = Instantiate(transform2, _currentTransform.position, _currentTransform.rotation) as Transform;
				Destroy(_currentTransform.gameObject);
				_currentTransform = newTransform;
				// The new instance gets the tag, just as the object it replaced had it.
				_currentTransform.tag = ReplacerTargetTag;
			} else {
				Transform newTransform = Instantiate(transform1, _currentTransform.position, _currentTransform.rotation) as Transform;
				Destroy(_currentTransform.gameObject);
				_currentTransform = newTransform;
				_currentTransform.tag = ReplacerTargetTag;
			}
			_cntr = !_cntr;
		}
		GUILayout.EndHorizontal();
	}
	
}
