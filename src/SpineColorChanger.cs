using Spine.Unity;
using UnityEngine;

/// <summary>
/// Sets the skeleton alpha each frame, so changes to alpha show right away.
/// </summary>
public class SpineColorChanger : MonoBehaviour
{
  public float alpha;
  
  private Spine.Skeleton skeleton;

  // Start is called before the first frame update
  void Start()
  {
    // Needs a SkeletonAnimation on the same object.
    skeleton = GetComponent<SkeletonAnimation>().skeleton;
  }

  // Update is called once per frame
  void Update()
  {
    skeleton.A = alpha;
  }
}
