using UnityEngine;

/// <summary>
/// UIPanel allow to display and hide their current gameObject and can animate themselves if possible.
/// </summary>
public class UIPanel : MonoBehaviour
{

    /// <summary>
    /// Shows the screen.
    /// </summary>
    public virtual void ShowScreen()
    {
        // Activated before the Animator trigger is set.
        gameObject.SetActive(true);
        // Recentred on every show. Vector2.zero becomes a Vector3 with z = 0.
        transform.localPosition = Vector2.zero;

        // try to retrieve an animator attached to that gameObject
        // And activate Trigger parameter of Animator if possible.
        if (GetComponent<Animator>() != null)
            GetComponent<Animator>().SetTrigger("Trigger");
    }

    /// <summary>
    /// Hides the screen.
    /// </summary>
    public virtual void HideScreen()
    {
        // Only deactivates; nothing is animated on hide.
        gameObject.SetActive(false);
    }
}
