/*
 * A component that holds only an AbleMove value, enable or disable; Scenes adds it to the card
 * template.
 */
using UnityEngine;

public class Draggable : MonoBehaviour
{
    public enum AbleMove
    {
        enable,
        disable
    }

    public AbleMove ableMove;
}
