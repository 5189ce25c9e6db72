using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; the player data itself is kept in PlayerDataManager.
/// </summary>
public class PlayerData : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
