/*
 * Builds one shared lookup table that maps each DialogId to a DialogueDefinition describing one
 * dialogue step: the dialogue mode, which character stands on the left or right and in what state,
 * the layout events to play, the localized text, and flags for waiting on confirmation, camera
 * scrolling or zoom, animations to trigger and hotspots to activate. The table is filled by a
 * single collection initializer, grouped by scene, with separator comments between scenes. An
 * entry that opens a scene usually sets dialogMode and the characters, while most follow-on
 * entries set only layoutEvents, text and the flags that differ for that step. Every value is
 * fixed when the static field is initialized, including the text strings fetched through
 * LocMan.Get.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no members other than the single static dictionary, so it holds data only and has no
/// behaviour of its own. Because it is a static class, it cannot be instantiated, and the table is
/// reached through the type name.
/// </summary>
public static class DialogueDefinitions
{
    /// <summary>
    /// The collection initializer calls Add for each pair, so two entries with the same DialogId
    /// make initialization throw, and the class then fails on first access. Each LocMan.Get call
    /// runs once, during that initialization, rather than each time an entry is read. The position
    /// of an entry here has no effect on lookup. For example, RoddyAndMaddieFirstConversation_04
    /// appears after _08 and is still found by its key. Each triggerAnimation value is a
    /// four-element tuple made of a GameObjectNames member and three strings. Fields an entry
    /// leaves unset keep whatever default DialogueDefinition gives them.
    /// </summary>
    public static Dictionary<DialogId, DialogueDefinition> definitions = new()
    {
        // Maddie and Grandma first conversation
        {
            DialogId.MapGrandmasHouse_01,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleDisappearLeft,
                    DialogLayoutEvent.LeftCharacterDisappear
                }
            }
        },
        {
            DialogId.MaddieGrandma_01_01,
            new DialogueDefinition
            {
                dialogMode = DialogMode.GenericDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                rightCharacter = DialogCharacterType.Grandma,
                rightCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.RightCharacterAppearListening
                },
                moveToCameraTarget = CameraTargetName.GrandmasHouse
            }
        },
        {
            DialogId.MaddieGrandma_01_02,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleAppearLeft },
                text = LocMan.Get("DialogText_Maddie1_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGrandma_01_03,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearLeft
                }
            }
        },
        {
            DialogId.MaddieGrandma_01_04,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearRight
                },
                text = LocMan.Get("DialogText_Grandma1_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGrandma_01_05,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleNext },
                text = LocMan.Get("DialogText_Grandma1_1"),
                needsTransition = true,
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGrandma_01_06,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.MaddieGrandma_01_07,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Surprised,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie1_1"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGrandma_01_08,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleNext },
                text = LocMan.Get("DialogText_Maddie1_2"),
                needsTransition = true,
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGrandma_01_09,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleDisappearLeft,
                    DialogLayoutEvent.LeftCharacterDisappear,
                    DialogLayoutEvent.RightCharacterDisappear
                }
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie at driveway gate
        {
            DialogId.MapGateOpen_01,
            new DialogueDefinition
            {
                dialogMode = DialogMode.GenericDialog,
                triggerAnimation = (
                    GameObjectNames.drivewayGate,
                    "Maddie",
                    "MaddieAppear",
                    "MaddieVisible"
                ),
                scrollToCameraTarget = CameraTargetName.Gate,
                waitForEndOfScrolling = true
            }
        },

        {
            DialogId.MaddieGate_02_02,
            new DialogueDefinition
            {
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Worried,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie2_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGate_02_03,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleNext },
                text = LocMan.Get("DialogText_Maddie2_1"),
                needsTransition = true,
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGate_02_04,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Default,
                triggerAnimation = (
                    GameObjectNames.drivewayGate,
                    "Default",
                    "OpenGate",
                    "GateOpen"
                ),
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie2_2"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGate_02_05,
            new DialogueDefinition
            {
                triggerAnimation = (
                    GameObjectNames.drivewayGate,
                    "Maddie",
                    "MaddieDisappear",
                    "MaddieHidden"
                ),
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleDisappearLeft
                },
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie at garage entrance
        {
            DialogId.MapFromMansionToGarage_01,
            new DialogueDefinition
            {
                dialogMode = DialogMode.GenericDialog,
                scrollToCameraTarget = CameraTargetName.MansionOverview,
                waitForEndOfScrolling = true,
                zoomTarget = CameraZoomTarget.Wide
            }
        },
        {
            DialogId.MaddieGarage_03_02,
            new DialogueDefinition
            {
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Surprised,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleAppearLeft },
                text = LocMan.Get("DialogText_Maddie3_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_03_03,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Thinking,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleNext },
                text = LocMan.Get("DialogText_Maddie3_1"),
                needsTransition = true,
                waitForConfirmation = true
            }
        },
        {
            DialogId.MapFromGarageToMergeGrid_04,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleDisappearLeft },
                scrollToCameraTarget = CameraTargetName.Garage,
                waitForEndOfScrolling = true,
                zoomTarget = CameraZoomTarget.Garage
            }
        },
        {
            DialogId.MaddieGarage_04_02,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleAppearLeft },
                text = LocMan.Get("DialogText_Maddie3_2"),
                waitForConfirmation = true,
                activateHotspot = HotspotId.GarageMergeGrid
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie's tutorial
        {
            DialogId.MaddieGarage_05_01,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_02,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_1"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_03,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_2"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_04,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_3"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_05,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_4"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_06,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_5"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_07,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                activateHotspot = HotspotId.DrivewayRemoveTrash1,
                text = LocMan.Get("DialogText_Maddie4_6"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_08,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie4_7"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_09,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                scrollToCameraTarget = CameraTargetName.DrivewayTrash1,
                text = LocMan.Get("DialogText_Maddie5_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_05_10,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie5_1"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_06_02,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie6_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_06_02_sli1,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie6_1"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_06_02_sli2,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie6_2"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_06_02_sli3,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie6_3"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_06_02_sli4,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie6_4"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_06_02_sli5,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie6_5"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_07_03,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie7_0"),
                waitForConfirmation = true,
                waitForEndOfScrolling = false
            }
        },
        {
            DialogId.MaddieGarage_07_07,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie7_1"),
                waitForConfirmation = true,
                waitForEndOfScrolling = false
            }
        },
        {
            DialogId.MaddieGarage_07_08,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie7_2"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieGarage_09_01,
            new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_MansionDoorHotspotOpened"),
                waitForConfirmation = true
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie and Roddy first conversation
        {
            DialogId.RoddyAndMaddieFirstConversation_05,
            new DialogueDefinition
            {
                dialogMode = DialogMode.GenericDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Worried,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.LeftCharacterAppearSpeaking }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_07,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleAppearLeft },
                text = LocMan.Get("DialogText_Roddy8_00"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_08,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleDisappearLeft }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_04,
            new DialogueDefinition
            {
                scrollToCameraTarget = CameraTargetName.RoddyFirstAppearance,
                waitForEndOfScrolling = true,
                triggerAnimation = (
                    GameObjectNames.roddyEvent,
                    "Default",
                    "RoddyAndMaddieAppear",
                    "RoddyAndMaddieVisible"
                )
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_10,
            new DialogueDefinition
            {
                rightCharacter = DialogCharacterType.Roddy,
                rightCharacterState = DialogCharacterState.Worried,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterListening,
                    DialogLayoutEvent.RightCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearRight
                },
                text = LocMan.Get("DialogText_Roddy8_0"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_11,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleNext },
                text = LocMan.Get("DialogText_Roddy8_1"),
                needsTransition = true,
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_12,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_13,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Frustrated,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Maddie8_2"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_14,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleDisappearLeft,
                    DialogLayoutEvent.LeftCharacterListening
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_16,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Worried,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearRight,
                    DialogLayoutEvent.RightCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Roddy8_3"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_18,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_20,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Maddie8_4"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_21,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleDisappearLeft,
                    DialogLayoutEvent.LeftCharacterListening
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_23,
            new DialogueDefinition
            {
                rightCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearRight,
                    DialogLayoutEvent.RightCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Roddy8_5"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_24,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleNext },
                text = LocMan.Get("DialogText_Roddy8_6"),
                needsTransition = true,
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_25,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_26,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Thinking,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Maddie8_7"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_27,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleDisappearLeft,
                    DialogLayoutEvent.LeftCharacterListening
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_29,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearRight,
                    DialogLayoutEvent.RightCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Roddy8_8"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_30,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_31,
            new DialogueDefinition
            {
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_Maddie8_9"),
                waitForConfirmation = true,
                activateHotspot = HotspotId.DrivewayGateRemoveLongGrass
            }
        },
        {
            DialogId.RoddyAndMaddieFirstConversation_32,
            new DialogueDefinition
            {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterDisappear,
                    DialogLayoutEvent.LeftCharacterDisappear,
                    DialogLayoutEvent.SpeechBubbleDisappearLeft
                },
                triggerAnimation = (
                    GameObjectNames.roddyEvent,
                    "Default",
                    "RoddyAndMaddieDisappear",
                    "RoddyAndMaddieHidden"
                )
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie - Driveway Gate Removed - Flowerbed Statue Hotspot available
        {
            DialogId.MaddieReader_DrivewayGateRemoveLongGrass,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayGateRemoveLongGrass"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateRemoveFallenTree,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayGateRemoveFallenTree"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateRemoveGroundDirt,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayGateRemoveGroundDirt"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearMansionSign,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayGateClearMansionSign"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_17,
            new DialogueDefinition {
                dialogMode = DialogMode.GenericDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Surprised,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.LeftCharacterAppearSpeaking }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_18,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleAppearLeft },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Maddie_01"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_19,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleDisappearLeft }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_21,
            new DialogueDefinition {
                rightCharacter = DialogCharacterType.Grandma,
                rightCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.RightCharacterAppearListening }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_22,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterListening,
                    DialogLayoutEvent.RightCharacterSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearRight
                },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Grandma_01"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_23,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_24,
            new DialogueDefinition {
                leftCharacterState = DialogCharacterState.Thinking,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Maddie_02"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_25,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleDisappearLeft }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_26,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterListening,
                    DialogLayoutEvent.RightCharacterSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearRight
                },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Grandma_02"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_27,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterListening,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_28,
            new DialogueDefinition {
                leftCharacterState = DialogCharacterState.Frustrated,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Maddie_03"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_29,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[] { DialogLayoutEvent.SpeechBubbleDisappearLeft }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_30,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterListening,
                    DialogLayoutEvent.RightCharacterSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearRight
                },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Grandma_03"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_32,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.RightCharacterDisappear,
                    DialogLayoutEvent.SpeechBubbleDisappearRight
                }
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_33,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
            }
        },
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_34,
            new DialogueDefinition {
                leftCharacterState = DialogCharacterState.Thinking,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.SpeechBubbleAppearLeft,
                    DialogLayoutEvent.LeftCharacterSpeaking
                },
                text = LocMan.Get("DialogText_DrivewayGateClearedMansionSign_Maddie_04"),
                waitForConfirmation = true
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie - Driveway Gate Flowerbed Cleared and Statue Hotspot active
        {
            DialogId.DrivewayGateClearedMansionSign_17,
            new DialogueDefinition {
                scrollToCameraTarget = CameraTargetName.DrivewayRemoveGrass,
                waitForEndOfScrolling = true
            }
        },

        {
            DialogId.DrivewayGateClearedMansionSign_18,
            new DialogueDefinition {
                activateHotspot = HotspotId.DrivewayRemoveGrass
            }
        },

        {
            DialogId.DrivewayGateClearedMansionSign_20,
            new DialogueDefinition {
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterDisappear,
                    DialogLayoutEvent.SpeechBubbleDisappearLeft,
                }
            }
        },

        // ---------------------------------------------------------------------------------------

        // Maddie - Flowerbed Statue Picked Up and Hotspot active
        {
            DialogId.MaddieReader_DrivewayStatuePicked,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayRemoveGrass"),
                waitForConfirmation = true
            }
        },

        {
            DialogId.MaddieReader_DrivewayRemoveLeaves2,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayRemoveLeaves2"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayStatueRemoveWoodClutter,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayStatueRemoveWoodClutter"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayStatueRemoveBranches,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayStatueRemoveBranches"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayStatueRemoveTarpaulin,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayStatueRemoveTarpaulin"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayPrepareFlowerbed1,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayPrepareFlowerbed1"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayPlantFlower1,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayPlantFlower1"),
                waitForConfirmation = true
            }
        },
        {
            DialogId.MaddieReader_DrivewayStatueHotspotOpened,
            new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_DrivewayStatueHotspotOpened"),
                waitForConfirmation = true
            }
        },

        // ---------------------------------------------------------------------------------------

        //CanSellItems
        {
            DialogId.MaddieReader_CanSellItems, new DialogueDefinition {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_CanSellItems"),
                waitForConfirmation = true
            }
        },

        {
            DialogId.MaddieReader_GardenRightFountainRemoveOvergrownBushes, new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_GardenRightFountainRemoveOvergrownBushes"), waitForConfirmation = true
            }
        },

        {
            DialogId.MaddieReader_GardenRightFountainFixBase, new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_GardenRightFountainFixBase"), waitForConfirmation = true
            }
        },

        {
            DialogId.MaddieReader_GardenRightFountainFixFountain, new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_GardenRightFountainFixFountain"), waitForConfirmation = true
            }
        },

        {
            DialogId.MaddieReader_GardenRightFountainPlaceTop, new DialogueDefinition
            {
                dialogMode = DialogMode.CompactDialog,
                leftCharacter = DialogCharacterType.Maddie,
                leftCharacterState = DialogCharacterState.Default,
                layoutEvents = new DialogLayoutEvent[]
                {
                    DialogLayoutEvent.LeftCharacterAppearSpeaking,
                    DialogLayoutEvent.SpeechBubbleAppearLeft
                },
                text = LocMan.Get("DialogText_Maddie_GardenRightFountainPlaceTop"), waitForConfirmation = true
            }
        }
    };
}
