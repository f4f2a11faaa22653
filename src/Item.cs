/*
 * A data asset holding an item's name, icon and description, which can be created from the
 * editor's asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewItem", menuName = "Inventory/Item")]
public class Item : ScriptableObject
{
    public string itemName;
    public Sprite icon;
    public string description;
}
