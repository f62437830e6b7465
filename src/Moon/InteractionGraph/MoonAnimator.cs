/*
 * A MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace Moon.InteractionGraph
{
    public class MoonAnimator : MonoBehaviour
    {
    }
}
