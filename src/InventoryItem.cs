using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An item the player can pick up by clicking it. ClickControl calls addObj.
/// </summary>
public class InventoryItem : MonoBehaviour
{
    /// <summary>
    /// The picked items, in the order they were picked.
    /// </summary>
    public static List<InventoryItem> PickedItems = new List<InventoryItem>();

    public void addObj()
    {
        PickedItems.Add(this);
    }
}
