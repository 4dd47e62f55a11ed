/*
 * Declares Singleton<T>, an empty MonoBehaviour base whose T must itself be a MonoBehaviour.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
