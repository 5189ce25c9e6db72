/*
 * Holds the skeleton bone names that dialog characters follow on each side.
 */
using Spine.Unity;
using UnityEngine;

public class GenericDialogSlotsAndBones : MonoBehaviour
{
    [SpineBone]
	public string leftCharacterSlot;
	[SpineBone]
	public string rightCharacterSlot;
    void Start()
    {
    }
}
