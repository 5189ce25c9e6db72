/*
 * Editor graph node that models one item as a growing list of level sections. Appending a section
 * numbers it one above the current count and adds three dynamic ports named by that number: an
 * input LevelN and the outputs OnSpawnN and OnDecayN. Removing drops the last section and its
 * three ports. Sections must therefore be added and removed at the end, so each section's level
 * stays equal to its position plus one and keeps matching its port names.
 */
using System.Collections.Generic;
using UnityEngine;
using XNode;

[NodeWidth(400)]
public class ItemNode : Node {
  [System.Serializable]
  public class ItemNodeSection
  {
    public int level;
    
    public bool spawns = false;
    
    public bool decays = false;
   
    public int storageCapacity;
    
    public int decayTimeInSeconds;
  }
  
  public string itemName;
  [NodeEnum]
  public SpawnStyle spawnStyle;
  public List<ItemNodeSection> sections { get; set; } = new List<ItemNodeSection>();
  protected override void Init()
  {
    base.Init();
  }

  public override object GetValue(NodePort port)
  { 
    // Every port yields null.
    return null; 
  }

  public void AppendNewSection()
  {
    ItemNodeSection newSection = new ItemNodeSection();
    // Levels are one-based, so with two sections the new one gets level 3 and the ports Level3,
    // OnSpawn3 and OnDecay3.
    newSection.level = sections.Count + 1;
    sections.Add(newSection);
    
    // Each HasPort check keeps the method from adding a port that already exists with that name.
    if(!HasPort($"Level{newSection.level}")) { 
      AddDynamicInput(typeof(ItemNode), Node.ConnectionType.Multiple, Node.TypeConstraint.None, $"Level{newSection.level}"); }
    
    if(!HasPort($"OnSpawn{newSection.level}")) { 
      AddDynamicOutput(typeof(ItemNode), Node.ConnectionType.Multiple, Node.TypeConstraint.None, $"OnSpawn{newSection.level}"); }
    
    if(!HasPort($"OnDecay{newSection.level}")) { 
      AddDynamicOutput(typeof(ItemNode), Node.ConnectionType.Multiple, Node.TypeConstraint.None, $"OnDecay{newSection.level}"); }
  }
  
  public void RemoveLastSection()
  {
    // The count before removal equals the last section's level, which names its ports; with three
    // sections, Level3, OnSpawn3 and OnDecay3 go away. An empty list makes RemoveAt(-1) throw.
    var lastIndex = sections.Count;
    sections.RemoveAt(lastIndex - 1);

    if(HasPort($"Level{lastIndex}")) { 
      RemoveDynamicPort($"Level{lastIndex}"); }
    
    if(HasPort($"OnSpawn{lastIndex}")) { 
      RemoveDynamicPort($"OnSpawn{lastIndex}"); }
    
    if(HasPort($"OnDecay{lastIndex}")) { 
      RemoveDynamicPort($"OnDecay{lastIndex}"); }
  }
  
  public NodePort GetDynamicPortByIndex(string id, int index){
    
    // Builds the port name by appending the index to the id, so ("OnDecay", 2) looks up
    // "OnDecay2".
    return GetPort($"{id}{index}");
  }
}
