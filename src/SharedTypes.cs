/// <summary>
/// Declares the game's shared types as plain enums, interfaces and delegates, with no executable
/// logic. Item kinds carry explicit numbers, grouped in blocks of thirty per family. Most other
/// enums take their values from declaration order, so the first member is what an unassigned field
/// holds. The skeletal-animation interfaces connect only through the types they expose:
/// ISkeletonComponent and ISkeletonAnimation both offer a Skeleton, IHasSkeletonComponent leads to
/// ISkeletonComponent, and the delegates hand handlers either the animation that raised them or a
/// struct of mesh buffers.
/// </summary>
public enum ItemType
{
    /// <summary>
    /// None = 0 is what any unassigned ItemType field holds, and it sits below the first family
    /// block, so it never shares a number with an item.
    /// </summary>
    None                   =   0,
    /// <summary>
    /// Each family starts at a multiple of 30 and counts its levels up by one, e.g. Bottle_08 = 30
    /// + 7 = 37 and Drawer_03 = 60 + 2 = 62, so a block fits at most thirty levels before reaching
    /// the next family.
    /// </summary>
    Bottle_01              =  30,
    Bottle_02              =  31,
    Bottle_03              =  32,
    Bottle_04              =  33,
    Bottle_05              =  34,
    Bottle_06              =  35,
    Bottle_07              =  36,
    Bottle_08              =  37,
    Drawer_01              =  60,
    Drawer_02              =  61,
    Drawer_03              =  62,
    Drawer_04              =  63,
    Drawer_05              =  64,
    Drawer_06              =  65,
    Drawer_07              =  66,
    Flower_01              =  90,
    Flower_02              =  91,
    Flower_03              =  92,
    Flower_04              =  93,
    Flower_05              =  94,
    Flower_06              =  95,
    Flowerpot_01           = 120,
    Flowerpot_02           = 121,
    Flowerpot_03           = 122,
    Flowerpot_04           = 123,
    Flowerpot_05           = 124,
    Flowerpot_06           = 125,
    Flowerpot_07           = 126,
    Flowerpot_08           = 127,
    Flowerpot_09           = 128,
    Flowerpot_10           = 129,
    GardenGloves_01        = 150,
    GardenGloves_02        = 151,
    GardenGloves_03        = 152,
    GardenToolBarrel_01    = 180,
    GardenToolBarrel_02    = 181,
    GardenToolBarrel_03    = 182,
    GardenToolBarrel_04    = 183,
    GardenToolBarrel_05    = 184,
    GardenToolBarrel_06    = 185,
    GardenToolBarrel_07    = 186,
    GardenTools_01         = 210,
    GardenTools_02         = 211,
    GardenTools_03         = 212,
    GardenTools_04         = 213,
    GardenTools_05         = 214,
    GardenTools_06         = 215,
    GardenTools_07         = 216,
    GardenTools_08         = 217,
    Lamp_01                = 240,
    Lamp_02                = 241,
    Lamp_03                = 242,
    Lamp_04                = 243,
    Lamp_05                = 244,
    Lamp_06                = 245,
    Locket_01              = 270,
    Locket_02              = 271,
    Locket_03              = 272,
    Locket_04              = 273,
    Locket_05              = 274,
    Moth_01                = 300,
    Moth_02                = 301,
    Moth_03                = 302,
    Moth_04                = 303,
    Moth_05                = 304,
    Moth_06                = 305,
    OrangeFlower_01        = 330,
    OrangeFlower_02        = 331,
    OrangeFlower_03        = 332,
    OrangeFlower_04        = 333,
    OrangeFlower_05        = 334,
    OrangeFlower_06        = 335,
    Radio_01               = 360,
    Radio_02               = 361,
    Radio_03               = 362,
    Radio_04               = 363,
    Radio_05               = 364,
    Radio_06               = 365,
    Radio_07               = 366,
    ScarabBox_01           = 390,
    ScarabBox_02           = 391,
    ScarabBox_03           = 392,
    ScarabBox_04           = 393,
    ScarabBox_05           = 394,
    SeedBag_01             = 420,
    SeedBag_02             = 421,
    SeedBag_03             = 422,
    SeedBag_04             = 423,
    Ship_01                = 450,
    Ship_02                = 451,
    Ship_03                = 452,
    Ship_04                = 453,
    ShippingContainer_01   = 480,
    ShippingContainer_02   = 481,
    ShippingContainer_03   = 482,
    ShippingContainer_04   = 483,
    ShippingContainer_05   = 484,
    Song_01                = 510,
    Song_02                = 511,
    Song_03                = 512,
    Song_04                = 513,
    Song_05                = 514,
    Song_06                = 515,
    Song_07                = 516,
    Song_08                = 517,
    Song_09                = 518,
    Toolbox_01             = 540,
    Toolbox_02             = 541,
    Toolbox_03             = 542,
    Toolbox_04             = 543,
    Toolbox_05             = 544,
    ToyCar_01              = 570,
    ToyCar_02              = 571,
    ToyCar_03              = 572,
    ToyCar_04              = 573,
    ToyCar_05              = 574,
    ToyCar_06              = 575,
    ToyCar_07              = 576,
    ToyCar_08              = 577,
    ToyCar_09              = 578,
    ToyCar_10              = 579,
    Vase_01                = 600,
    Vase_02                = 601,
    Vase_03                = 602,
    Vase_04                = 603,
    Vase_05                = 604,
    Vase_06                = 605,
    Vase_07                = 606,
    Vase_08                = 607,
    Vase_09                = 608,
    Vase_10                = 609,
    Vase_11                = 610,    
    Wood_01                = 630,
    Wood_02                = 631,
    Wood_03                = 632,
    Wood_04                = 633,
    Tools_01               = 660,
    Tools_02               = 661,
    Tools_03               = 662,
    Tools_04               = 663,
    Tools_05               = 664,
    Tools_06               = 665,
    Tools_07               = 666,
    Scarab_01              = 690,
    Scarab_02              = 691,
    Scarab_03              = 692,
    Scarab_04              = 693,
    Scarab_05              = 694,
    Scarab_06              = 695,
    GardenBench_01         = 720,
    GardenBench_02         = 721,
    GardenBench_03         = 722,
    GardenBench_04         = 723,
    GardenBench_05         = 724,
    Screws_01              = 750,
    Screws_02              = 751,
    Screws_03              = 752,
    Screws_04              = 753,
    Screws_05              = 754,
    Threadball_01          = 780,
    Threadball_02          = 781,
    Threadball_03          = 782,
    Threadball_04          = 783,
    Threadball_05          = 784,
    /// <summary>
    /// Single-member families such as this one, ChestBasic_01 and Silk_01 still occupy a full block
    /// of thirty numbers.
    /// </summary>
    Shrapnel_01            = 810,
    Experience_01          = 840,
    Experience_02          = 841,
    Experience_03          = 842,
    Experience_04          = 843,
    Experience_05          = 844,
    ChestBasic_01          = 870,
    SeedBagEmpty_01        = 900,
    SeedBagEmpty_02        = 901,
    SeedBagEmpty_03        = 902,
    SeedBagEmpty_04        = 903,
    Tree_01                = 930,
    Tree_02                = 931,
    Tree_03                = 932,
    Tree_04                = 933,
    Tree_05                = 934,
    Tree_06                = 935,
    Silk_01                = 960,
    /// <summary>
    /// The twelve levels run from 990 to 1001, crossing one thousand while staying inside the block
    /// 990 to 1019, so the block number, not the digit count, marks a family.
    /// </summary>
    LoveStory_01           = 990,
    LoveStory_02           = 991,
    LoveStory_03           = 992,
    LoveStory_04           = 993,
    LoveStory_05           = 994,
    LoveStory_06           = 995,
    LoveStory_07           = 996,
    LoveStory_08           = 997,
    LoveStory_09           = 998,
    LoveStory_10           = 999,
    LoveStory_11           = 1000,
    LoveStory_12           = 1001,
    Butterfly_01           = 1020,
    Butterfly_02           = 1021,
    Butterfly_03           = 1022,
    Butterfly_04           = 1023,
    Butterfly_05           = 1024,
    Butterfly_06           = 1025,
    Mosaic_01              = 1050,
    Mosaic_02              = 1051,
    Mosaic_03              = 1052,
    Mosaic_04              = 1053,
    /// <summary>
    /// Because every value is explicit, a member's number does not depend on its position in the
    /// list; the next unused block after Mosaic is 1080.
    /// </summary>
    Mosaic_05              = 1054,    
}

/// <summary>
/// The implicit values 0, 1 and 2 rank Hidden below PartiallyVisible below Visible, and Hidden is
/// what an unset field holds.
/// </summary>
public enum ItemVisibility
{
    Hidden,
    PartiallyVisible,
    Visible,
}
/// <summary>
/// English is the only member and has value 0, so every LocalizationLanguage variable, including an
/// unassigned one, reads as English.
/// </summary>
public enum LocalizationLanguage
{
    English,
}

/// <summary>
/// Initializing is 0 and so is the state of any field before assignment; InTransition is a fourth,
/// separate value rather than a mix of Visible and Hidden.
/// </summary>
public enum MenuStatus
{
    Initializing,
    Visible,
    Hidden,
    InTransition,
}

/// <summary>
/// Garage is fixed at 1, so default(MergeBoardIdentifier), which is 0, matches no named member and
/// prints as "0".
/// </summary>
public enum MergeBoardIdentifier
{
    Garage  = 1,
}

/// <summary>
/// Nothing is 0 and is the default result; InvalidPosition is kept apart from the three outcomes
/// Move, MergeHappens and Swap.
/// </summary>
public enum MergeResult
{
    Nothing,
    InvalidPosition,
    Move,
    MergeHappens,
    Swap,
}

/// <summary>
/// The values 0 to 2 follow declaration order, so BothMustBeVisible is what an unset field holds.
/// </summary>
public enum PartialLevel
{
    BothMustBeVisible,
    OneMustBePartial,
    PrioritizePartials,
}

/// <summary>
/// CanLevelUp is 0, so a field that was never assigned reads as able to level up, not as blocked.
/// </summary>
public enum PlayerLevelUpState
{
    CanLevelUp,
    CanNotLevelUp,
}

/// <summary>
/// The values are fixed at 0 to 4, so Nothing stays 0 and stays the default even if the members are
/// reordered.
/// </summary>
public enum ProcessClickActionType
{
    Nothing     =   0,
    Activation  =   1,
    Chest       =   2,
    Collectable =   3,
    Bubble      =   4,
}

public enum SearchType
{
    Random,
    MatchPartiallyVisible,
    FindCertainItem
}

/// <summary>
/// NoSpawn is 0, so an unset style spawns nothing; the other members are plain values 1 to 5, not
/// flags that can be combined.
/// </summary>
public enum SpawnStyle
{
    NoSpawn,
    NearHorizontalAndVertical,
    Near3x3,
    Near3x3Bigger,
    Near5x5,
    RandomSpot,
}

/// <summary>
/// This enum is not marked Flags, yet SpawnOnActivation | SpawnOnTime evaluates to 1 | 2 = 3, which
/// is the value of SpawnOnTimeAndActivation, so a bitwise combination lands on that member.
/// </summary>
public enum SpawnTrigger
{
    NoSpawn,
    SpawnOnActivation,
    SpawnOnTime,
    SpawnOnTimeAndActivation
}

/// <summary>
/// ItemAddedAndChestRemoved is a value of its own (2), not ItemAdded plus a flag, so a test for
/// ItemAdded alone does not match it.
/// </summary>
public enum TakeItemFromChestResult
{
    Nothing,
    ItemAdded,
    ItemAddedAndChestRemoved,
}

public enum ToggleButtonType
{
    SoundEffects,
    Music,
}

/// <summary>
/// Values come from declaration order, as the trailing comments record (0 to 43). Inserting a step
/// mid-list shifts every later value by one and leaves those comments stale, and any ordinal
/// comparison between steps follows this order.
/// </summary>
public enum TutorialStep
{
    NotStarted,                             //   0
    MapFirstView,                           //   1
    MapGateOpen,                            //   2
    MapFromMansionToGarage,                 //   3
    MergeIntroFirstMerge,                   //   4
    MergeIntroSecondMerge,                  //   5
    MergeIntroThirdMerge,                   //   6
    MergeIntroFirstTap,                     //   7
    MergeIntroTapSpawnMore,                 //   8
    MergeIntroGlovesLevel1Merge,            //   9
    MergeIntroGlovesLevel2Merge,            //  10
    MergeIntroGlovesMaxLevel,               //  11
    FirstMergeGoalInMapVisible,             //  12
    FirstMergeGoalMenuOpen,                 //  13
    GetSaw,                                 //  14
    GetSawSpawnMoreItems,                   //  15
    GetSawMergeTools1,                      //  16
    GetSawMergeTools2,                      //  17
    GetSawMergeTools3,                      //  18
    GetRidOfTheLog,                         //  19
    AnotherPairOfGlovesNeeded,              //  20
    AnotherPairOfGlovesNeeded_02,           //  21
    AnotherPairOfGlovesFound,               //  22
    RoddyAppearsFirstTime,                  //  23
    DrivewayGateRemoveLongGrass,            //  24
    DrivewayGateRemoveFallenTree,           //  25
    DrivewayGateRemoveGroundDirt,           //  26
    DrivewayGateClearMansionSign,           //  27
    DrivewayGateClearedMansionSign,         //  28
    DrivewayRemoveGrass,                    //  29
    DrivewayRemoveLeaves2,                  //  30
    DrivewayStatueRemoveWoodClutter,        //  31
    DrivewayStatueRemoveBranches,           //  32
    DrivewayStatueRemoveTarpaulin,          //  33
    DrivewayPrepareFlowerbed1,              //  34
    DrivewayPlantFlower1,                   //  35
    MansionDoorHotspotOpened,               //  36
    DrivewayStatueHotspotOpened,            //  37
    GardenRightFountainRemoveOvergrownBushes, //  38
    GardenRightFountainFixBase,             //  39
    GardenRightFountainFixFountain,         //  40
    GardenRightFountainPlaceTop,            //  41
    CanSellItems,                           //  42
    /// <summary>
    /// Finished is the last value, 43; adding a step before it raises Finished to 44.
    /// </summary>
    Finished,                               //  43
}
namespace GameAnalyticsSDK
{
    /// <summary>
    /// Undefined = 0 leads each analytics enum here, so an unset severity, gender, progression
    /// status or flow type reads as Undefined; severities then rise from Debug (1) to Critical (5).
    /// </summary>
    public enum GAErrorSeverity
    {
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    public enum GAGender
    {
        Undefined,
        /// <summary>
        /// The lowercase member names mean ToString returns "male" and "female" exactly as written.
        /// </summary>
        male,
        female
    }

    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink
    }
}
namespace Spine
{
	/// <summary>Controls the alpha blending mode for rendering a slot. Normal and Multiply draw over the destination while Additive does not, allowing it to light up the destination.</summary>
	public enum BlendMode {
		Normal,
		Additive,
		Multiply,
		Screen
	}

	/// <summary>
	/// Implementers supply a read-only int; nothing in this interface checks its range.
	/// </summary>
	public interface IBoneTimeline {
		int BoneIndex { get; }
	}

	/// <summary>
	/// Extending IUpdatable makes every constraint callable through Update alone; Order is just an
	/// int and sets no sequence until a caller sorts by it.
	/// </summary>
	public interface IConstraint : IUpdatable {
		int Order { get; }
	}

	/// <summary>
	/// RendererObject is typed as object and has a setter, so any renderer-specific value can be
	/// attached, and readers must cast it back to the type they expect.
	/// </summary>
	public interface IHasRendererObject {
		object RendererObject { get; set; }
	}

	public interface ISlotTimeline {
		int SlotIndex { get; }
	}

	/// <summary>
	/// Update takes no arguments and returns nothing, so any result must be written into the
	/// implementer's own state.
	/// </summary>
	public interface IUpdatable {
		void Update();
	}

	/// <summary>Determines how a setup pose or current pose value is used while playing timelines which do not have values for every property.</summary>
	public enum MixBlend {
		/// <summary>In the first frame for an animation, when other animations have not been applied use the setup pose. In later frames use the current pose.</summary>
		Setup,
		/// <summary>In the first frame for an animation, when other animations have not been applied use the current pose. In later frames use the current pose.</summary>
		First,
		/// <summary>Do not use the setup pose. Use the current pose.</summary>
		Replace,

		/// <summary>
		/// Adds the timeline's value to the current pose instead of replacing it, which lets
		/// several animations stack; it has value 3, after Replace.
		/// </summary>
		Add
	}

	public enum MixDirection { In, Out }

	/// <summary>
	/// PositionMode and SpacingMode both have members named Fixed and Percent, so references must
	/// name the enum, for example PositionMode.Fixed rather than SpacingMode.Fixed.
	/// </summary>
	public enum PositionMode { Fixed, Percent }

	public enum RotateMode { Tangent, Chain, ChainScale }

	public enum SpacingMode { Length, Fixed, Percent }

	/// <summary>
	/// Load returns nothing, so a loaded texture can only leave through the AtlasPage it receives
	/// or through other side effects; Unload takes an object, so it must cast back to whatever type
	/// Load stored.
	/// </summary>
	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}

	/// <summary>Determines the texture wrapping modes for S and T directions of a <see cref="TextureAtlasPage"/> </summary>
	public enum TextureWrap {
		/// <summary>
		/// MirroredRepeat is 0, so it, not Repeat, is what an unset wrap field holds.
		/// </summary>
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}

	/// <summary>Determines how <see cref="Bone.worldY"/> is calculated when <see cref="Bone.rotation"/>, <see cref="Bone.scaleX"/>,
	/// or <see cref="Bone.scaleY"/> are changed.</summary>
	/// <see cref="Bone.UpdateWorldTransformWith"/>
	[System.Flags]
	public enum TransformMode : int {
		/// <summary>Unchanged from Spine 3.1.</summary>
		Normal			= 0,
		/// <summary>Bones do not inherit rotation or scale.</summary>
		OnlyTranslation = 7,
		/// <summary><para><c>world.m10</c> is set to zero. 
		/// The bone does not rotate if the parent bone has local scale with opposite signs, causing reflection.</para>
		/// <para>If <c>local.scaleX * local.scaleY &lt; 0</c>, the bone does not rotate <c>relative</c> to the parent and its rotation <c>relative</c> to the skeleton's space is the negation of <see cref="Bone.rotation"/>.</para></summary>
		NoRotationOrReflection = 1,
		/// <summary>World scale is affected by <see cref="Bone.scaleX"/> and <see cref="Bone.scaleY"/> but not the parent bone.
		/// Child bones may be skewed.</summary>
		/// <remarks>Scaling and shearing are combined (via addition) into world shear, to approximate the parent's scale having
		/// no effect on itself or its children.
		/// <para>If a parent has non-1 scale the opposite local scale is used, along X if world scale X is positive otherwise along Y.</para>
		/// <para><c>world.m10</c> is set to zero.</para>
		/// <para>In relation to the parent bone, negative world X scale causes rotation <c>relative</c> to the parent to increase.
		/// Negative world Y scale causes rotation <c>relative</c> to the parent to decrease.</para>
		/// </remarks>
		NoScale = 2,
		/// <summary>Same as <see cref="NoScale"/>, but <see cref="Bone.worldY"/> is calculated the same as when <c>Normal</c> is used and
		/// <see cref="Bone.scaleX"/> and <see cref="Bone.rotation"/> are not set (effectively <c>Normal</c> mode), which affects child bones.</summary>
		NoScaleOrReflection = 6
	}
}
namespace Spine.Unity
{
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState { get; }
    }

    /// <summary>
    /// The property returns another interface, so a caller reaches the SkeletonDataAsset or the
    /// Skeleton in two steps through ISkeletonComponent.
    /// </summary>
    public interface IHasSkeletonComponent
    {
        ISkeletonComponent SkeletonComponent { get; }
    }

    public interface IHasSkeletonDataAsset
    {
        SkeletonDataAsset SkeletonDataAsset { get; }
    }

    public interface IHasSkeletonRenderer
    {
        SkeletonRenderer SkeletonRenderer { get; }
    }

    public interface ISkeletonAnimation
    {
        /// <summary>
        /// All three events use UpdateBonesDelegate, whose argument is the ISkeletonAnimation that
        /// raised the event, so one handler can serve several skeletons and tell them apart.
        /// </summary>
        event UpdateBonesDelegate UpdateLocal;
        event UpdateBonesDelegate UpdateWorld;
        event UpdateBonesDelegate UpdateComplete;

        Skeleton Skeleton { get; }
    }

    /// <summary>
    /// ISkeletonComponent and IHasSkeletonDataAsset declare the same SkeletonDataAsset property, so
    /// a class implementing both satisfies them with one member.
    /// </summary>
    public interface ISkeletonComponent
    {
        SkeletonDataAsset SkeletonDataAsset { get; }
        Skeleton Skeleton { get; }
    }

    /// <summary>
    /// The struct reaches MeshGeneratorDelegate by value. A handler can edit the contents of the
    /// three arrays, which are shared references, but reassigning an array field or changing
    /// vertexCount changes only the handler's own copy.
    /// </summary>
    public struct MeshGeneratorBuffers
    {
        public int vertexCount;
        public UnityEngine.Vector3[] vertexBuffer;
        public UnityEngine.Vector2[] uvBuffer;
        public UnityEngine.Color32[] colorBuffer;

        public MeshGenerator meshGenerator;
    }
    /// <summary>Triggers BEFORE and AFTER events after mesh generation. This is thread-safe and can be used for generating or modifying
    /// meshes via
    ///  <see cref="MeshGeneratorDelegate"/> delegates.
    /// <para/> BEFORE can be used for resetting buffers, AFTER can be used for any edits to buffers.</summary>
    /// <seealso cref="MeshGeneratorDelegate"/>
    /// <seealso cref="SkeletonRenderer.OnMeshAndMaterialsUpdated"/>
    public delegate void MeshGeneratorDelegate(MeshGeneratorBuffers buffers);


	// Note: This interface was created in this form due to the convention of 
	// OnUpdateBones UnityActions, such as in SkeletonAnimation and 
	// MeshGenerator.OnPostProcessVertices
	public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}
namespace Spine.Unity.Playables
{
	/// <summary>
	/// Handlers receive a single Event and return nothing, so they cannot pass a result back to the
	/// caller that raised it.
	/// </summary>
	public delegate void SpineEventDelegate (Event e);
}
