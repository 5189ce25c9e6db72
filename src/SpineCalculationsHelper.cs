using UnityEngine;
using Spine;

public static class SpineCalculationsHelper
{
  public static Vector2 GetScaledPosition(Bone bone)
  {
    // Local position multiplied by the bone's own scale only.
    return new Vector2(bone.X * bone.ScaleX, bone.Y * bone.ScaleY);
  }

  // Bone initial scale will not propagate through game-object transformations - like rotation.
  // If you're calculating the real scale, you'll have to get the parent's scale yourself.
  public static Vector2 GetScale(Bone boneToTrack, Vector2 initialScale)
  {
    var scaledPosition = new Vector2(initialScale.x, initialScale.y);
    while (boneToTrack.Parent != null)
    { 
      scaledPosition.x *= boneToTrack.ScaleX;
      scaledPosition.y *= boneToTrack.ScaleY;
      boneToTrack = boneToTrack.Parent;
    } 
    return scaledPosition;
  }
}
