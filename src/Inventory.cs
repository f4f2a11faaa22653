/*
 * Keeps a count per resource name in one shared instance. Resource pickups add to it. The rocket
 * reads counts from it and spends them by adding negative amounts.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    private Dictionary<string, int> resources = new Dictionary<string, int>();

    public static Inventory instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A later Inventory destroys its whole GameObject, so the first one to wake stays the
            // shared instance.
            Destroy(gameObject);
        }
    }

    public void AddResource(string resourceName, int amount)
    {
        if (resources.ContainsKey(resourceName))
        {
            // Negative amounts subtract here, which is how upgrades spend resources: for example,
            // 5 minus 5 leaves 0.
            resources[resourceName] += amount;
        }
        else
        {
            resources[resourceName] = amount;
        }
        Debug.Log($"Collected {amount} of {resourceName}. Total: {resources[resourceName]}");
    }

    public int GetResourceAmount(string resourceName)
    {
        if (resources.ContainsKey(resourceName))
        {
            return resources[resourceName];
        }
        // A name never collected reads as zero, so it fails any positive requirement.
        return 0;
    }
}
