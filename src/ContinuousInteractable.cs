/*
 * Held-button target: InputManager calls Action on it each frame the button stays down.
 */
using UnityEngine;

public class ContinuousInteractable : Interactable {


}
