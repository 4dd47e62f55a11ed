/*
 * Base class for settings toggles. Subclasses supply the starting state and the action run on each
 * click. The base class flips IsOn and redraws an icon and a text found among the children.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour {

	protected UnityEngine.UI.Image m_Icon;
	protected UnityEngine.UI.Text m_Text;

	public string TextON;
	public string TextOFF;

    public bool IsOn = true;
    
	void Awake()
	{
		m_Icon = GetComponentInChildren<UnityEngine.UI.Image>();
		m_Text = GetComponentInChildren<UnityEngine.UI.Text>();
	}
	
	// Use this for initialization
	void Start () {
		IsOn = GetStartingValue();
		DisplayState(IsOn);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	protected void DisplayState(bool isOn)
	{
		if (isOn)
		{
			// On shows a half-transparent white icon with TextON; off shows a grey icon with
			// TextOFF.
			m_Icon.color = new Color(1f,1f,1f,.5f);
			m_Text.text = TextON;
		}
		else
		{
			m_Icon.color = Color.grey;
			m_Text.text = TextOFF;
		}
	}

	public void OnClick()
	{
		// The flag is flipped before Action runs, so subclasses receive the new state.
		IsOn = !IsOn;
		
		Action(IsOn);

		DisplayState(IsOn);
	}

	/// <summary>
	/// Without an override, the Inspector value of IsOn is kept as the starting state.
	/// </summary>
	protected virtual bool GetStartingValue()
	{
		Debug.LogWarning("[ToggleButton] Make sure to override the Action function");
		return IsOn;
	}

	protected virtual void Action(bool isOn)
	{
		Debug.LogWarning("[ToggleButton] Make sure to override the Action function");
	}

}
