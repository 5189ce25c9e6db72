/*
 * Holds a sprite array assigned in the Inspector; it has no behaviour.
 */
using UnityEngine;

public class SpriteAtlas : MonoBehaviour
{
    public Sprite[] spriteList;
}
