/*
 * Singleton menu navigator for the main, pack select, level select, settings and warning panels,
 * starting on the main panel. ShowMainPanel, ShowWarningFacebookPanel and ShowSettingsPanel hide
 * every assigned panel before activating their target. The pack and level selectors only switch
 * the panels involved, and do nothing unless MainPanel and LevelSelectPanel are assigned.
 * Navigation forward plays ButtonSound, and returning to the main panel plays BackSound.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    public static UIController Instance;

    public GameObject MainPanel;
    public GameObject LevelSelectPanel;
    public GameObject PackSelectPanel;
    public GameObject SettingsPanel;
    public GameObject WarningFacebookPanel;

    public AudioClip ButtonSound;
    public AudioClip BackSound;


    void Awake()
    {
        // Whichever controller wakes last becomes Instance.
        Instance = this;

        if (MainPanel == null)
        {
            Debug.LogError("[UIController] Can't find Main Panel. Make sure the panel with game title is named 'Main Panel'");
        }
    }

    void Start()
    {
        ShowMainPanel();
    }

    /// <summary>
    /// An unassigned panel is skipped, so optional panels can be left empty.
    /// </summary>
    private void HideAllPanels()
    {
        if(MainPanel != null)
        MainPanel.SetActive(false);

        if (LevelSelectPanel != null)
            LevelSelectPanel.SetActive(false);

        if (PackSelectPanel != null)
            PackSelectPanel.SetActive(false);

        if (SettingsPanel != null)
        {
            SettingsPanel.SetActive(false);
        }

        if (WarningFacebookPanel != null)
            WarningFacebookPanel.SetActive(false);
    }

    public void ShowPackSelector()
    {
        if (MainPanel != null && LevelSelectPanel != null)
        {
            MainPanel.SetActive(false);
            LevelSelectPanel.SetActive(false);
            PackSelectPanel.SetActive(true);
            SoundManager.Instance.Play(ButtonSound);
        }
    }
    
    public void ShowLevelSelect(int PackId, int LevelCount)
    {
        if (MainPanel != null && LevelSelectPanel != null)
        {
            MainPanel.SetActive(false);
            LevelSelectPanel.SetActive(true);
            // LevelSelector rebuilds its entries for PackId with LevelCount levels each time this
            // panel opens.
            LevelSelector.Instance.FillSelectorWithPack(PackId, LevelCount);
            PackSelectPanel.SetActive(false);
            SoundManager.Instance.Play(ButtonSound);
        }
    }

    public void ShowMainPanel()
    {

        HideAllPanels();

        MainPanel.SetActive(true);

        // BackSound also plays at startup, because Start routes through this method.
        SoundManager.Instance.Play(BackSound);
    }

    public void ShowWarningFacebookPanel()
    {
        HideAllPanels();

        WarningFacebookPanel.SetActive(true);
    }

    public void ShowSettingsPanel()
    {
        // Without a settings panel the call does nothing and the current panel stays shown.
        if (SettingsPanel != null)
        {
            HideAllPanels();
            SettingsPanel.SetActive(true);
        }
    }
}
