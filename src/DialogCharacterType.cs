/// <summary>
/// Speaker types; NoChange is -2, making None -1 and Grandma 0.
/// </summary>
public enum DialogCharacterType
{
    NoChange = -2,
    None,
    Grandma,
    Maddie,
    Roddy
}
