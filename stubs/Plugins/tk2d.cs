// A small replacement for the 2D Toolkit plug-in (tk2d), written from the scripts' calls: UI items,
// toggles and buttons driven by the start's input, sprites without images, text meshes and
// animators that record what they show.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour {
	public event System.Action OnClick;

	/// <summary>
	/// A click counts only while the item is enabled, its object active and not scaled to nothing,
	/// since an item is hit through its collider.
	/// </summary>
	public void Click() {
		Vector3 scale = transform.lossyScale;
		if (scale.x == 0 || scale.y == 0) return;
		if (enabled && gameObject.activeInHierarchy && OnClick != null) OnClick();
	}
}

public class tk2dUIToggleButton : MonoBehaviour {
	public GameObject onStateGO;
	public GameObject offStateGO;
	bool isOn;
	public event System.Action<tk2dUIToggleButton> OnToggle;

	public bool IsOn {
		get { return isOn; }
		set {
			if (value == isOn) return;
			isOn = value;
			onStateGO.active = isOn;
			offStateGO.active = !isOn;
			if (OnToggle != null) OnToggle(this);
		}
	}

	void OnEnable() {
		GetComponent<tk2dUIItem>().OnClick += Flip;
	}

	void OnDisable() {
		GetComponent<tk2dUIItem>().OnClick -= Flip;
	}

	void Flip() {
		IsOn = !IsOn;
	}
}

public class tk2dButton : MonoBehaviour {
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;

	public void Press() {
		if (ButtonDownEvent != null) ButtonDownEvent(this);
	}

	public void Lift() {
		if (ButtonUpEvent != null) ButtonUpEvent(this);
	}
}

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
	public int spriteId;
	/// <summary>
	/// The sprite names of the sprite's collection, given by its scene.
	/// </summary>
	public string[] spriteNames = new string[0];

	public int GetSpriteIdByName(string name) {
		return System.Array.IndexOf(spriteNames, name);
	}
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public string committedText = "";

	public void Commit() {
		committedText = text;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	/// <summary>
	/// The clip names of the animator's library, given by its scene.
	/// </summary>
	public string[] clipNames = new string[0];
	public string currentClip = "";
	public bool isPlaying;

	public void Play(string name) {
		if (System.Array.IndexOf(clipNames, name) < 0) {
			Debug.LogError("Unable to find clip named '" + name + "' in library");
			return;
		}
		currentClip = name;
		isPlaying = true;
	}

	public void Stop() {
		isPlaying = false;
	}
}

public class tk2dUIManager : MonoBehaviour {
}

public class tk2dUIAudioManager {
	public static readonly tk2dUIAudioManager Instance = new tk2dUIAudioManager();
	public bool soundOn = true;

	public void SetSound(bool isOn) {
		soundOn = isOn;
	}
}
